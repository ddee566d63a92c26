/*
 * Codes 1 to 4 for a comparison's specular-component setting, where SCI_SCE is both together and
 * NOTAVAILABLE marks none.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareSpecularComponentEnum
  {
    SCI = 1,
    SCE = 2,
    SCI_SCE = 3,
    NOTAVAILABLE = 4,
  }
}
