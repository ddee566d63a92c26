/*
 * Observer choices. Unknown is 0, which makes it the default value.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum ObserverEnum
  {
    Unknown,
    Deg2,
    Deg10,
  }
}
