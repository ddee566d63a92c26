/*
 * Specular component setting. Unknown is 0, and SCI and SCE have the same numbers, 1 and 2, as in
 * CompareSpecularComponentEnum.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum SpecularComponentEnum
  {
    Unknown,
    SCI,
    SCE,
  }
}
