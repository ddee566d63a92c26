using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO
{
    /// <summary>
    /// Common interface of the versioned CM-700d (U) MeasurementCondition DTOs.
    /// </summary>
    public interface ICM700dUMeasurementConditionDTO : IMeasurementConditionDTO
    {
    }
}
