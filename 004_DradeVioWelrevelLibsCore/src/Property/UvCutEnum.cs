/*
 * UV cut method. Unknown is -1, and Zero_Copy is 0 and is the default.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
  public enum UvCutEnum
  {
    Unknown = -1,
    Zero_Copy = 0,
    Wavelentgh_Copy = 1,
  }
}
