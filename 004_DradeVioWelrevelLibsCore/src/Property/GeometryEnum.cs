namespace DradeVio.Welrevel.Libs.Core.Property
{
  /// <summary>
  /// Codes are not sorted: di0 is 56, di0_de0 is 57 and 45_a0 is 58. The multi-angle groups use 20s
  /// for the base set, 30s for DP, 40s for Left and 50s for Right, with the same angle order in
  /// each, from m15 (x0) to 110 (x5).
  /// </summary>
  public enum GeometryEnum
  {
    Geo_Unknown = 0,
    Geo_d0 = 2,
    Geo_45_0 = 3,
    Geo_45_a0 = 58, // 0x0000003A
    Geo_di0 = 56, // 0x00000038
    Geo_di0_de0 = 57, // 0x00000039
    Geo_di8 = 8,
    Geo_de8 = 9,
    Geo_ma25 = 10, // 0x0000000A
    Geo_ma45 = 11, // 0x0000000B
    Geo_ma75 = 12, // 0x0000000C
    Geo_45_m15as = 20, // 0x00000014
    Geo_45_15as = 21, // 0x00000015
    Geo_45_25as = 22, // 0x00000016
    Geo_45_45as = 23, // 0x00000017
    Geo_45_75as = 24, // 0x00000018
    Geo_45_110as = 25, // 0x00000019
    Geo_45_m15as_DP = 30, // 0x0000001E
    Geo_45_15as_DP = 31, // 0x0000001F
    Geo_45_25as_DP = 32, // 0x00000020
    Geo_45_45as_DP = 33, // 0x00000021
    Geo_45_75as_DP = 34, // 0x00000022
    Geo_45_110as_DP = 35, // 0x00000023
    Geo_45_m15as_Left = 40, // 0x00000028
    Geo_45_15as_Left = 41, // 0x00000029
    Geo_45_25as_Left = 42, // 0x0000002A
    Geo_45_45as_Left = 43, // 0x0000002B
    Geo_45_75as_Left = 44, // 0x0000002C
    Geo_45_110as_Left = 45, // 0x0000002D
    Geo_45_m15as_Right = 50, // 0x00000032
    Geo_45_15as_Right = 51, // 0x00000033
    Geo_45_25as_Right = 52, // 0x00000034
    Geo_45_45as_Right = 53, // 0x00000035
    Geo_45_75as_Right = 54, // 0x00000036
    Geo_45_110as_Right = 55, // 0x00000037
  }
}
