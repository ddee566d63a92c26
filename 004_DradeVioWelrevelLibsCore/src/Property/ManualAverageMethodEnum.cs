/*
 * Manual averaging method. Manual is 0, the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum ManualAverageMethodEnum
  {
    Manual,
    SMC,
  }
}
