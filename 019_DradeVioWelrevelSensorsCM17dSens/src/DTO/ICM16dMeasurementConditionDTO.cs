using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO
{
    /// <summary>
    /// Common interface of the versioned CM-16d MeasurementCondition DTOs.
    /// </summary>
    public interface ICM16dMeasurementConditionDTO : IMeasurementConditionDTO
    {
    }
}
