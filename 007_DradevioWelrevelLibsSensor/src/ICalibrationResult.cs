using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using static DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 校正実行後の結果
    /// </summary>
    public interface ICalibrationResult
    {
        /// <summary>
        /// 校正の成否
        /// </summary>
        bool IsSuccess { get; set; }

        /// <summary>
        /// エラー原因
        /// </summary>
        WelrevelSensorException Exception { get; set; }

        /// <summary>
        /// 校正項目
        /// </summary>
        ICalibrationStep CalibrationStep { get; }
    }
}
