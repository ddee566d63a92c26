/*
 * A user with a name and a role whose CanExecute governs the features they can run.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface IWelrevelUser
  {
    string Name { get; }

    IWelrevelUserRole Role { get; }
  }
}
