/*
 * A named, described role whose CanExecute answers yes or no for an integer feature id.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface IWelrevelUserRole
  {
    string Name { get; }

    string Description { get; }

    bool CanExecute(int featureId);
  }
}
