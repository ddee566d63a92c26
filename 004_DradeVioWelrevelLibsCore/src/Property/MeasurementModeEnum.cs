/*
 * Measurement mode. COLOR_AND_GLOSS is 0 and is the default, and Unknown is -1.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum MeasurementModeEnum
  {
    Unknown = -1,
    COLOR_AND_GLOSS = 0,
    COLOR_ONLY = 1,
    GLOSS_ONLY = 2,
    OPACITY = 3,
    HAZE = 4,
  }
}
