using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    /// <summary>
    /// Common interface of the versioned CM-2500c MeasurementCondition DTOs.
    /// </summary>
    public interface ICM2500cMeasurementConditionDTO : IMeasurementConditionDTO
    {
    }
}
