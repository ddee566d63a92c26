/*
 * Three observation conditions, numbered 0 to 2 in declaration order.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum ObservationCondition
  {
    Primary,
    Secondary,
    Teritary,
  }
}
