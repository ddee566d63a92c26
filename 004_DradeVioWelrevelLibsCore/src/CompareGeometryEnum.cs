/*
 * Codes 1 to 9 that name the measurement geometries, single or paired, that a comparison can
 * select.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareGeometryEnum
  {
    Di8 = 1,
    De8 = 2,
    Di8_De8 = 3,
    C_0_45 = 4,
    A_0_45 = 5,
    Di0_De0 = 6,
    M3_3Bank = 7,
    M6_6Bank = 8,
    D0 = 9,
  }
}
