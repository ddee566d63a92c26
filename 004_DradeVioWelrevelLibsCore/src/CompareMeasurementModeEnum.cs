/*
 * Codes 1 to 11 for the measurement mode a comparison uses. The numbers differ from
 * MeasurementModeEnum, so an integer cast between the two pairs the wrong members: COLOR_ONLY is 2
 * here but 1 there.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareMeasurementModeEnum
  {
    REFLECTANCE = 1,
    COLOR_ONLY = 2,
    GLOSS_ONLY = 3,
    COLOR_AND_GLOSS = 4,
    OPACITY = 5,
    TRANSMITTANCE = 6,
    HAZE = 7,
    REFLECTANCE_PLATE = 8,
    TRANSMITTANCE_LIQUID = 9,
    OPACITY_PLATE = 10, // 0x0000000A
    HAZE_LIQUID = 11, // 0x0000000B
  }
}
