/*
 * Mask detection setting. Auto is 0 and is therefore the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum MaskDetectionEnum
  {
    Auto,
    Nc,
    Mav,
    Usav,
  }
}
