/*
 * A measured-data component that can also convert itself into an IPhysicalPropertyMeasurementDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IPhysicalPropertyMeasurement : IMeasuredDataComponent
  {
    IPhysicalPropertyMeasurementDTO ToIPhysicalPropertyMeasurementDTO();
  }
}
