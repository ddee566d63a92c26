/*
 * States of an inspection step. NotYet is 0, which makes it the default value.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public enum InspectionState
  {
    NotYet,
    OK,
    Warning,
    NG,
  }
}
