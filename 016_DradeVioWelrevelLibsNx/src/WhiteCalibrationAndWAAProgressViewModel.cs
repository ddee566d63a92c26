/*
 * Runs white calibration on a worker task while a separate thread advances two progress values on
 * a fixed timetable, then closes the dialog. Operate is the entry point: it offloads Op, which
 * starts the timed progress thread and then runs the calibration command synchronously. When the
 * command returns, both progress values are forced to 1. A sensor exception from the command comes
 * back through the await, is logged and kept, and the caller can read it after closing through
 * TryGetException.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 白色校正状態画面ViewMOdel
    /// </summary>
    public class WhiteCalibrationAndWAAProgressViewModel : ViewModelBase
    {
        private WhiteCalibrationAndWAAProgressModel _model;
        private CalibrationMeasurementConditionCollection _calibrationMeasurementConditionCollection;
        private WelrevelSensorException _sensorException;
        private ICommand _whiteCalibrationCommand;
        private string _calibrationLabelText;
        /// <summary>
        /// Progress fractions from 0 to 1 that the dialog binds to.
        /// </summary>
        private double _calibrationValue;
        private double _wavelengthCorrectionValue;
        /// <summary>
        /// Total durations in milliseconds, which ExecuteLoop splits into five timed steps.
        /// </summary>
        private int _whiteCalibrationMsec;
        private int _wavelengthAAMsec;

        /// <summary>
        /// 白色校正状態画面ViewMOdel生成
        /// </summary>

        public WhiteCalibrationAndWAAProgressViewModel(Action whiteCalibrationAction, CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection, int whiteCalibrationMsec, int wavelengthAAMsec)
        {
            _model = new WhiteCalibrationAndWAAProgressModel();
            _whiteCalibrationCommand = new DelegateCommand(whiteCalibrationAction);
            _calibrationMeasurementConditionCollection = calibrationMeasurementConditionCollection;
            _whiteCalibrationMsec = whiteCalibrationMsec;
            _wavelengthAAMsec = wavelengthAAMsec;
            OperateCommand = new DelegateCommand(Operate);
            CalibrationLabelText = _model.CreateCalibrationLabel(calibrationMeasurementConditionCollection);
        }

        /// <summary>
        /// 閉じるボタン押下後の処理
        /// </summary>
        public event EventHandler CloseEventHandler;

        /// <summary>
        /// ボタン押下時の処理
        /// </summary>
        public ICommand OperateCommand { get; private set; }

        /// <summary>
        /// 説明ラベル表示テキスト
        /// </summary>
        public string CalibrationLabelText
        {
            get { return _calibrationLabelText; }
            set
            {
                SetProperty(ref _calibrationLabelText, value);
            }
        }

        /// <summary>
        /// 白色校正の実行状態
        /// </summary>
        public double CalibrationValue
        {
            get { return _calibrationValue; }
            set
            {
                SetProperty(ref _calibrationValue, value);
            }
        }

        /// <summary>
        /// 波長校正の実行状態
        /// </summary>
        public double WavelengthCorrectionValue
        {
            get { return _wavelengthCorrectionValue; }
            set
            {
                SetProperty(ref _wavelengthCorrectionValue, value);
            }
        }

        /// <summary>
        /// 実行状態をセットするスレッド開始
        /// </summary>
        public async void Operate()
        {
            try
            {
                // Op runs on a thread-pool task so the calibration command does not block the
                // calling thread. An exception thrown inside it surfaces at this await.
                await Task.Factory.StartNew(() => Op());
                // The timed progress thread is neither joined nor awaited, so these assignments
                // are what mark both steps complete once the command returns, even if the timed
                // steps are still counting.
                CalibrationValue = 1;
                WavelengthCorrectionValue = 1;
            }
            catch (WelrevelSensorException sensorException)
            {
                TheLogger.Error(sensorException.Message, "NXWhiteCalibration", "WhiteCalibrationAndWAAProgressViewModel.cs", 85);
                // Kept for TryGetException. Other exception types are not caught here.
                _sensorException = sensorException;
            }
            finally
            {
                // Runs on success and on failure, so subscribers get the close event either way.
                Close();
            }
        }

        /// <summary>
        /// エラー判定用
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public bool TryGetException(out WelrevelSensorException exception)
        {
            exception = _sensorException;
            // True only when Operate caught a sensor exception.
            return exception != null;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
        }

        /// <summary>
        /// 実行状態をセットするスレッド開始
        /// </summary>
        private void StartThread()
        {
            // A plain thread, started without being joined, so the progress animation runs
            // alongside the calibration command.
            var thread = new System.Threading.Thread(Execution);
            thread.Start();
        }

        private void Execution()
        {
            // White calibration progress runs first and wavelength correction second, so the
            // second bar only starts moving after the first one's full time has passed.
            double whiteCalibraionCount = 5;
            ExecuteLoop(_whiteCalibrationMsec, whiteCalibraionCount, cnt => CalibrationValue = cnt / whiteCalibraionCount);
            int waaCount = 5;
            ExecuteLoop(_wavelengthAAMsec, waaCount, cnt => WavelengthCorrectionValue = cnt / waaCount);
        }

        /// <summary>
        /// 実行状態をセットする
        /// </summary>
        /// <param name="msec"></param>
        /// <param name="count"></param>
        /// <param name="func"></param>
        private void ExecuteLoop(int msec, double count, Action<double> func)
        {
            // The step length is always msec / 5 rounded up, whatever count is. For example, 13200
            // ms gives 2640 ms per step and 20000 ms gives 4000 ms.
            decimal interval = Math.Ceiling(msec / (decimal)5);
            for (int i = 0; i < count; i++)
            {
                System.Threading.Thread.Sleep((int)interval);
                // Passes 1 through count, so with count 5 the callbacks set 0.2, 0.4, 0.6, 0.8 and
                // 1.0.
                func(i + 1);
            }
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        private void Close()
        {
            // Does nothing when no handler is subscribed.
            CloseEventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 白校・波長校正の実行
        /// </summary>
        private void Op()
        {
            StartThread();
            try
            {
                // Runs synchronously on the task thread that Operate started. The rethrow lets the
                // exception reach Operate's catch.
                _whiteCalibrationCommand.Execute(null);
            }
            catch (WelrevelSensorException)
            {
                //メイン処理側にエラー情報を伝える
                throw;
            }
        }
    }
}
