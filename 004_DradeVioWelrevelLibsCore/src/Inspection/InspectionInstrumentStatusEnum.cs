/*
 * Instrument inspection status. Fail is 0, so a default value reads as Fail, and None is -1.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public enum InspectionInstrumentStatusEnum
  {
    Fail = 0,
    Warning = 1,
    Pass = 2,
    InspectionExpired = 3,
    None = -1, // -0x00000001
  }
}
