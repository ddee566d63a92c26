/*
 * Status of measured data. Unknown is 0 and is the default, although it is declared last.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum MeasuredDataStatusEnum
  {
    InWarrantRange = 1,
    OutofWarrantRange = 2,
    MeasurementError = 3,
    Unknown = 0,
  }
}
