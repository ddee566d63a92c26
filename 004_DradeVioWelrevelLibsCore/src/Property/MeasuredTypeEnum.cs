/*
 * Measured type. Reflectance is 0 and is the default, and Unknown is -1.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum MeasuredTypeEnum
  {
    Unknown = -1, // 0xFFFFFFFF
    Reflectance = 0,
    Transmittance = 1,
    PetriDish = 2,
    Liquid = 3,
  }
}
