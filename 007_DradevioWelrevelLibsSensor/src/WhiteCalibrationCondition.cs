/*
 * Settable white calibration measurement conditions; unlike UserCalibrationCondition, the mode
 * uses SensorMeasModeEnumForWhiteCalibrationSetting instead of SensorMeasModeEnum.
 */
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Sensor 
{
    /// <summary>
    /// 白色校正測定条件
    /// </summary>
    public class WhiteCalibrationCondition
    {
        public SensorMeasModeEnumForWhiteCalibrationSetting MeasMode { get; set; }

        public SensorMeasAreaEnum MeasArea { get; set; }

        public SensorSpecularComponentEnum SpecularComponent { get; set; }
    }
}
