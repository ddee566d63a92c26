namespace DradeVio.Welrevel.Libs.Core
{
  /// <summary>
  /// Illuminant codes. 17 to 19 and 29 to 39 are unused, and USER is 40. NONE is 0, so an unset
  /// value reads as no illuminant.
  /// </summary>
  public enum IlluminantEnum
  {
    NONE = 0,
    A = 1,
    C = 2,
    D50 = 3,
    D65 = 4,
    F2 = 5,
    F6 = 6,
    F7 = 7,
    F8 = 8,
    F10 = 9,
    F11 = 10, // 0x0000000A
    F12 = 11, // 0x0000000B
    D55 = 12, // 0x0000000C
    D75 = 13, // 0x0000000D
    U50 = 14, // 0x0000000E
    ID50 = 15, // 0x0000000F
    ID65 = 16, // 0x00000010
    LEDB1 = 20, // 0x00000014
    LEDB2 = 21, // 0x00000015
    LEDB3 = 22, // 0x00000016
    LEDB4 = 23, // 0x00000017
    LEDB5 = 24, // 0x00000018
    LEDBH1 = 25, // 0x00000019
    LEDRGB1 = 26, // 0x0000001A
    LEDV1 = 27, // 0x0000001B
    LEDV2 = 28, // 0x0000001C
    USER = 40, // 0x00000028
  }
}
