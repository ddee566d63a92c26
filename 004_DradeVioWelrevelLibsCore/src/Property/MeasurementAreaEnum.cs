namespace DradeVio.Welrevel.Libs.Core.Property
{
  /// <summary>
  /// Unknown is -1, and 0 is unused, so a default value matches no member. Values do not follow
  /// size.
  /// </summary>
  public enum MeasurementAreaEnum
  {
    Unknown = -1,
    _6mm = 1,
    _7mm = 2,
    _8mm = 3,
    _12mm = 4,
    _17mm = 5,
    About_17mm = 6,
    _20mm = 7,
    About_20mm = 8,
    _50mm = 9,
    XUSAV_075_1mm = 10, // 0x0000000A
    USAV_1_3mm = 11, // 0x0000000B
    USAV_24mm = 12, // 0x0000000C
    SAV_3mm = 13, // 0x0000000D
    SAV_4mm = 14, // 0x0000000E
    SAV_1_3mm = 15, // 0x0000000F
    SAV_3_5mm = 16, // 0x00000010
    MAV_8mm = 17, // 0x00000011
    MAV_10mm = 18, // 0x00000012
    MAV_10_7mm = 19, // 0x00000013
    MAV_10_8mm = 20, // 0x00000014
    LAV_254mm = 21, // 0x00000015
    LMAV_16mm = 22, // 0x00000016
    LAV_30mm = 23, // 0x00000017
    USAV = 24, // 0x00000018
    CT_LAV = 25, // 0x00000019
    CT_MAV = 26, // 0x0000001A
    CT_SAV = 27, // 0x0000001B
    CT_LMAV = 28, // 0x0000001C
    CT_USAV = 29, // 0x0000001D
    CT_XUSAV = 30, // 0x0000001E
  }
}
