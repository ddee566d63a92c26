/*
 * Something that can render its group trait as a display string.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public interface IGroupTraitable
  {
    string DispGroupTraitString();
  }
}
