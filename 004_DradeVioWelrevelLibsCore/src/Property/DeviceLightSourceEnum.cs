/*
 * Device light source, numbered from 0, so Xenon is the default value.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum DeviceLightSourceEnum
  {
    Xenon,
    Led,
    M1,
    M2,
    M3,
  }
}
