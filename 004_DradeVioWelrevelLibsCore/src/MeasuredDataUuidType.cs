/*
 * The kind of identifier that measured data carries. None is 0 and is the default.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum MeasuredDataUuidType
  {
    None,
    GUID,
    KmInstrument,
  }
}
