/*
 * Whether a property belongs to one component or to the whole data.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum PropertyScope
  {
    Component,
    Data,
  }
}
