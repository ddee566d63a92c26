/*
 * Contract for data that can produce a CalculableDataInfo through CreateDataInfo.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface ICalculableData
  {
    CalculableDataInfo CreateDataInfo();
  }
}
