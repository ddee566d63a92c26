/*
 * Lets a component read and change whether its measurement area is chosen automatically.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface IAutoMeasurementAreaFunction
  {
    bool IsAutoMeasurementArea { get; set; }
  }
}
