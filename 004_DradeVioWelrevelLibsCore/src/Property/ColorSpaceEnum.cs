/*
 * Color spaces and index scales numbered 0 to 15 in declaration order. None is the default value.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum ColorSpaceEnum
  {
    None,
    Lab,
    LCh,
    Hunter_Lab,
    Yxy,
    XYZ,
    Munsell_C,
    Munsell_D65,
    Gardner,
    Iodine,
    Hazen_APHA,
    Phama_EU,
    US_Phama,
    Luv,
    Lab99,
    LCh99,
  }
}
