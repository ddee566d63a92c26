/*
 * Whether band-pass correction is present. None is 0, the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum BandPassCorrectionEnum
  {
    None,
    Present,
  }
}
