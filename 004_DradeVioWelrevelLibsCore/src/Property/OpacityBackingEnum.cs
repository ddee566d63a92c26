/*
 * Backing used for opacity measurement. WhiteBack is 0, the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum OpacityBackingEnum
  {
    WhiteBack,
    BlackBack,
  }
}
