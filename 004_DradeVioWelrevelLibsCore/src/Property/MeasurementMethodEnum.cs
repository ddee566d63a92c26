/*
 * Contact or non-contact measurement. NON_CONTACT is 0, the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum MeasurementMethodEnum
  {
    NON_CONTACT,
    CONTACT,
  }
}
