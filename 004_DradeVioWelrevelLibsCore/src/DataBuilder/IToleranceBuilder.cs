/*
 * Contract for objects that produce an ITolerance through a single Build call.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
  public interface IToleranceBuilder
  {
    ITolerance Build();
  }
}
