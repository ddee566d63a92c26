using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO
{
    /// <summary>
    /// Common interface of the versioned CM-600d MeasurementCondition DTOs.
    /// </summary>
    public interface ICM600dMeasurementConditionDTO : IMeasurementConditionDTO
    {
    }
}
