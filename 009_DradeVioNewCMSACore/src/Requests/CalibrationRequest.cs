/*
 * Carries what a calibration needs: the sensor, its plugin, a callback for the irregular
 * disconnect case, and the calibration history and last-date records. It also holds result flags
 * that the code taking the request is left to set.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;


namespace DradeVio.NewCMSA.Core.Requests
{
    public class CalibrationRequest : IWelrevelRequest
    {
        public CalibrationRequest(ISensor sensor,
                                  ISensorPlugin sensorPlugin,
                                  Action disconnectIrregularCase,
                                  CalibrationHistories calibrationHistories,
                                  LastCalibrationDate lastCalibrationDate)
        {
            // Each of the five inputs is required. A null argument throws ArgumentNullException
            // naming it, in this order, so earlier properties may already be set when a later one
            // fails.
            Sensor = sensor ?? throw new ArgumentNullException(nameof(sensor));
            SensorPlugin = sensorPlugin ?? throw new ArgumentNullException(nameof(sensorPlugin));
            DisconnectIrregularCase = disconnectIrregularCase ?? throw new ArgumentNullException(nameof(disconnectIrregularCase));
            CalibrationHistories = calibrationHistories ?? throw new ArgumentNullException(nameof(calibrationHistories));
            LastCalibrationDate =  lastCalibrationDate ?? throw new ArgumentNullException(nameof(lastCalibrationDate));
            // All three result flags start false, so an unhandled request reads as not successful,
            // not cancelled and without the Km calibration error flag.
            IsSuccess = false;
            IsKmCalibrationError = false;
            IsCanceled = false;
        }
        /// <summary>分光測色計のインターフェイス</summary>
        public ISensor Sensor { get; }
        /// <summary>キャリブレーションを行うとき使用する<see cref="ISensor"/>のプラグインの状態変化通知処理</summary>
        public ISensorPlugin SensorPlugin { get; }
        /// <summary>分光測色計の回路異常発生時処理ファンクション</summary>
        public Action DisconnectIrregularCase { get; }
        /// <summary>キャリブレーション履歴情報</summary>
        public CalibrationHistories CalibrationHistories { get; }
        /// <summary>最後キャリブレーション実施日情報</summary>
        public LastCalibrationDate LastCalibrationDate { get; }
        /// <summary>
        /// キャリブレーションの完了後、結果がSuccessだったかを示すbool値
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// This flag is independent of IsSuccess and IsCanceled, so a caller reading the outcome
        /// has to look at all three.
        /// </summary>
        public bool IsKmCalibrationError { get; set; }

        public bool IsCanceled { get; set; }
    }
}
