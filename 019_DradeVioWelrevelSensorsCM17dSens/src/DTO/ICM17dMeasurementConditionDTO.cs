using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO
{
    /// <summary>
    /// Common interface of the versioned CM-17d MeasurementCondition DTOs.
    /// </summary>
    public interface ICM17dMeasurementConditionDTO : IMeasurementConditionDTO
    {
    }
}
