/*
 * Codes 1 to 3 for a comparison's measurement type. MeasuredTypeEnum numbers Reflectance 0 and
 * Transmittance 1 instead.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareMeasurementTypeEnum
  {
    REFLECTANCE = 1,
    OPACITY = 2,
    TRANSMITTANCE = 3,
  }
}
