/*
 * Plain settable holder of the mode, area and specular component for a user calibration
 * measurement; it raises no change notifications.
 */
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Sensor 
{
    /// <summary>
    /// ユーザーFTSP測定条件
    /// </summary>
    public class UserCalibrationCondition
    {
        public SensorMeasModeEnum MeasMode { get; set; }

        public SensorMeasAreaEnum MeasArea { get; set; }

        public SensorSpecularComponentEnum SpecularComponent { get; set; }
    }
}
