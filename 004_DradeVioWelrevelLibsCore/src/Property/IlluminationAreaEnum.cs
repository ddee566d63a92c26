/*
 * Illumination-area sizes, with Unknown as 0. The numbers do not follow size order (for example,
 * _16mm is 10 and _8mm is 11), so compare members, not numbers.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum IlluminationAreaEnum
  {
    Unknown = 0,
    _7mm = 1,
    _11mm = 2,
    _20mm = 3,
    _28mm = 4,
    _30mm = 5,
    _34mm = 6,
    _3_5mm = 7,
    _5_7mm = 8,
    _254mm = 9,
    _16mm = 10, // 0x0000000A
    _8mm = 11, // 0x0000000B
    _4mm = 12, // 0x0000000C
    _24mm = 13, // 0x0000000D
  }
}
