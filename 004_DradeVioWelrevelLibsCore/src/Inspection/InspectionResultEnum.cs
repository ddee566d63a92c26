/*
 * PASS is 0 by declaration order, so a default value reads as PASS. UNKNOWN is -1.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public enum InspectionResultEnum
  {
    PASS,
    WARNING,
    FAIL,
    SKIP,
    UNKNOWN = -1, // -0x00000001
  }
}
