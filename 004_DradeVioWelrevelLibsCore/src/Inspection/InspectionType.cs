/*
 * Inspection kinds numbered 0 to 2, with NONE as -1, so a default value is REPEATABILITY.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public enum InspectionType
  {
    NONE = -1, // 0xFFFFFFFF
    REPEATABILITY = 0,
    REPRODUCIBILITY = 1,
    LIGHTSOURCE = 2,
  }
}
