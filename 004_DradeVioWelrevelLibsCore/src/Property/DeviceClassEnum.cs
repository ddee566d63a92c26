/*
 * Device class, either spot or scanning. Spot is 0 and is therefore the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum DeviceClassEnum
  {
    Spot,
    Scanning,
  }
}
