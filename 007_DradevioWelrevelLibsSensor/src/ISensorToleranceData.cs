/*
 * Describes one tolerance entry: its data shape, tolerance type and ID, the observer and
 * illuminant it applies to, parametric L, C and H values and a warning level. Every property is
 * settable, and DeepCopy returns another ISensorToleranceData.
 */
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorToleranceData
    {
        ToleranceDataTypeEnum ToleranceDataType { get; set; }

        SensorToleranceTypeEnum ToleranceType { get; set; }
        SensorToleranceIdEnum ToleranceId { get; set; }

        SensorObserverEnum Observer { get; set; }
        SensorIlluminantEnum Illuminant { get; set; }

        double ParametricValueL { get; set; }
        double ParametricValueC { get; set; }
        double ParametricValueH { get; set; }

        int WarningLevel { get; set; }

        ISensorToleranceData DeepCopy();
    }
}
