/*
 * UV condition codes 0 to 15, with Unknown as the default. The N, L and Low variants are members
 * separate from the unsuffixed Cut400 and Cut420, with their own numbers.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum UvConditionEnum
  {
    Unknown = 0,
    Adjust = 1,
    Cut400N = 2,
    Cut400L = 3,
    Cut420N = 4,
    Cut420L = 5,
    XCutN = 6,
    XCutL = 7,
    Full = 8,
    FullN = 9,
    FullL = 10, // 0x0000000A
    Cut400 = 11, // 0x0000000B
    Cut420 = 12, // 0x0000000C
    Cut = 13, // 0x0000000D
    Cut400Low = 14, // 0x0000000E
    Cut420Low = 15, // 0x0000000F
  }
}
