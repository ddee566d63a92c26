/*
 * Codes starting at 1 that name which color parameter a calculation uses, including per-channel
 * block-size differences and a user wavelength.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CalcColorParameterEnum
  {
    L = 1,
    C = 2,
    H = 3,
    BlockSize_Diff_L = 4,
    BlockSize_Diff_a = 5,
    BlockSize_Diff_b = 6,
    UserWavelength = 7,
  }
}
