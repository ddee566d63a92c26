/*
 * The two wavelength ranges a comparison can choose. Neither is 0, so a default value names
 * neither.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareWavelengthRangeEnum
  {
    From360_To740 = 1,
    From400_To700 = 2,
  }
}
