/*
 * A measured-data component that can also convert itself into an IColorimetricMeasurementDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IColorimetricMeasurement : IMeasuredDataComponent
  {
    IColorimetricMeasurementDTO ToIColorimetricMeasurementDTO();
  }
}
