/*
 * Filter for the instrument's form. All is 0 and is therefore the default.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum InstrumentTypeEnum
  {
    All = 0,
    Handy = 1,
    BenchTop = 2,
  }
}
