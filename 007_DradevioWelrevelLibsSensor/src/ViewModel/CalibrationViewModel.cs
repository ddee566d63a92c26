/*
 * Runs one sensor's calibration session by relaying events from a calibration control view model
 * into a calibration model. Assigning the control view model hooks its prepare, success and error
 * events and decides per zero calibration step whether it may be skipped. Prepare seeds default
 * histories until the first success. Success records histories, environment values and, for WAA
 * results, wavelength traceability, then raises CloseView once calibration is complete. Error
 * marks the in-progress history unavailable and closes when the step cannot be retried. The
 * instrument name and serial captured at construction key every model call.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Model;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public class CalibrationViewModel : BindableBase
    {
        /// <summary>
        /// Becomes true on the first successful step; from then on CalibratePrepare no longer
        /// recreates conditions or inserts default histories.
        /// </summary>
        private bool _isExecutedCalibration;
        private CalibrationControlViewModel _calibrationControlViewModel;
        private ISensor _sensor;
        private string _instrumentName;
        private string _serialNumber;

        /// <summary>
        /// CloseView's add and remove both route to this private field, so only this class can
        /// raise the event.
        /// </summary>
        private event EventHandler<EventArgs> CloseViewEvent;

        public event EventHandler<EventArgs> CloseView
        {
            add { CloseViewEvent += value; }
            remove { CloseViewEvent -= value; }
        }

        public CalibrationViewModel(IWelrevelUser user, ISensor sensor, LastCalibrationDate lastCalibrationDate)
        {
            _sensor = sensor;
            _instrumentName = sensor.Info.Name.DispString;
            _serialNumber = sensor.Info.Serial.DispString;
            // The model starts from the sensor's stored calibration histories and the sensor's own
            // skip-zero-calibration flag.
            Model = new CalibrationModel(_sensor.Status.CalibrationHistories, lastCalibrationDate, user, sensor.IsSkipZeroCalibration());
            _isExecutedCalibration = false;
            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
        }

        #region Property

        // Model
        public CalibrationModel Model { get; }

        public CalibrationControlViewModel CalibrationControlViewModel
        {
            get { return _calibrationControlViewModel; }
            set
            {
                _calibrationControlViewModel = value;
                if (_calibrationControlViewModel != null)
                {
                    // Each assignment starts with no in-progress calibrating history.
                    Model.ClearCalibratingHistory();
                    // Removing the handlers before adding them keeps each handler attached once
                    // when the same instance is assigned again.
                    _calibrationControlViewModel.CalibratePrepare -= CalibratePrepare;
                    _calibrationControlViewModel.CalibrateSuccess -= CalibrateSuccess;
                    _calibrationControlViewModel.CalibrateError -= CalibrateError;

                    _calibrationControlViewModel.CalibratePrepare += CalibratePrepare;
                    _calibrationControlViewModel.CalibrateSuccess += CalibrateSuccess;
                    _calibrationControlViewModel.CalibrateError += CalibrateError;

                    // Iterates over a list copy of the steps while their Skippable flags are set.
                    foreach (var calibrationStep in _calibrationControlViewModel.CalibrationSteps.ToList())
                    {
                        if (calibrationStep is CalibrationControlViewModel.ZeroCalibrationStep ||
                            calibrationStep is CalibrationControlViewModel.TransmittanceZeroCalibrationStep)
                        {
                            // A zero step ends skippable only if every condition allows it. With
                            // conditions A (skippable) and B (not), the loop sets true, then
                            // false, and stops. With no conditions, Skippable keeps its prior
                            // value.
                            foreach (var cond in _calibrationControlViewModel.MeasurementConditionCollection)
                            {
                                calibrationStep.Skippable = Model.IsSkipZeroCalibration(_instrumentName, _serialNumber,
                                    calibrationStep, cond);
                                if (!calibrationStep.Skippable)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        //Request
        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest { get; }

        #endregion

        #region Event Methods

        private void CalibratePrepare(object sender, CalibrationControlViewModel.ICalibrationStep calibrationStep)
        {
            if (!(sender is CalibrationControlViewModel view))
            {
                return;
            }

            // Before any success, this makes sure conditions exist and default histories are
            // inserted for all steps.
            if (!_isExecutedCalibration)
            {
                view.ReCreateCalibrationMeasurementConditionCollection();  // Measurement Condition Collection が作成されてなかった場合は作る
                Model.InsertDefaultCalibrationHistories(_instrumentName, _serialNumber
                    , view.CalibrationSteps, view.MeasurementConditionCollection);
            }
        }

        private void CalibrateSuccess(object sender, ICalibrationResult result)
        {
            // Set before the sender check, so even a success from another sender stops later
            // prepare seeding.
            _isExecutedCalibration = true;

            //校正結果のセット
            if (!(sender is CalibrationControlViewModel view))
            {
                return;
            }

            //MeasurementArea を更新する
            UpdateMeasurementConditionCollection(view.MeasurementConditionCollection);

            //今回実行した校正の Lightness、MeasurementCondition などを表す CalibrationHistory をInstrument として覚えておく
            Model.UpdateIsAvailableCalibrationHistoryData(_instrumentName, _serialNumber, result.CalibrationStep,
                view.MeasurementConditionCollection);

            #region 校正結果の履歴を更新
            //環境情報を取得
            string environmentTemperature = String.Empty;
            // Both values stay empty strings unless the sensor reports the calibration environment
            // capability; in that case the real sensor fills them through out parameters.
            string environmentHumidity = String.Empty;
            if (_sensor.Capability.CalibrationEnvironmentInformation)
            {
                _sensor.RealSensor.SetCalibEnvironmentInfomation(out environmentTemperature, out environmentHumidity);
            }
            //校正履歴を更新
            Model.UpdateCalibrationHistory(_instrumentName, _serialNumber, result.CalibrationStep,
                view.MeasurementConditionCollection, _sensor.Capability, environmentTemperature, environmentHumidity);
            #endregion

            #region WAA Calibration
            // WAA history is written only for WAA results whose real sensor supports wavelength
            // correction; otherwise this block does nothing.
            if (result is WAACalibrationResult)
            {
                if (_sensor.RealSensor is ISensorWavelengthCorrection wavelengthCorrection)
                {
                    // The sensor's traceability number is turned into a WAAHistory, which is
                    // stored with the current time.
                    int traceabilityForDiagnosis = wavelengthCorrection.GetTraceabilityForDiagnosis();

                    WAAHistory traceabilityForDiagnosisProp =
                        wavelengthCorrection.GetTraceabilityForDiagnosisProp(traceabilityForDiagnosis);
                    Model.InsertWaaCalibrationHistory(_instrumentName, _serialNumber, view.MeasurementConditionCollection,
                        DateTimeOffset.Now, traceabilityForDiagnosisProp);
                }
            }
            #endregion

            //校正完了ならば、ViewModelに通知する
            if (sender is CalibrationControlViewModel viewModel && viewModel.IsCompletedCalibration)
            {
                // The view closes only after the control view model reports the whole calibration
                // complete, not after each step.
                CloseViewEvent.Invoke(this, EventArgs.Empty);
            }
        }

        private void CalibrateError(object sender, CalibrationControlViewModel.ICalibrationStep calibrationStep)
        {
            if (!(sender is CalibrationControlViewModel view))
            {
                return;
            }

            // The measurement area is synced on error too, before the calibrating history is
            // marked unavailable.
            UpdateMeasurementConditionCollection(view.MeasurementConditionCollection);

            Model.UpdateCalibratingHistoryNotAvailable();

            // A retryable failed step leaves the view open for another attempt.
            if (!calibrationStep.CanRetry)
            {
                CloseViewEvent.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Applies only to sensors that detect their measurement area. Every condition whose area
        /// differs from the sensor's current one is overwritten; for other sensors nothing changes.
        /// </summary>
        private void UpdateMeasurementConditionCollection(CalibrationMeasurementConditionCollection measurementConditionCollection)
        {
            if (_sensor.RealSensor is IAutoDetectMeasurementArea autoDetect)
            {
                var currentMeasurementArea = autoDetect.GetCurrentMeasurementArea();
                foreach (var measurementCondition in measurementConditionCollection)
                {
                    if (measurementCondition.MeasurementArea != currentMeasurementArea)
                    {
                        measurementCondition.MeasurementArea = currentMeasurementArea;
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Calls to this method are compiled only in DEBUG builds, and its body is empty.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void OutputLogCalibrationStatus()
        {
        }

        /// <summary>
        /// Requires the control view model to be assigned, since its conditions are read directly.
        /// One condition queries the model's status with con[0], two conditions pass con[0] and
        /// con[1], and any other count returns an empty string.
        /// </summary>
        private string OutputStringCalibrationStatus()
        {

            string CalibStatusStr = null;
            var con = _calibrationControlViewModel.MeasurementConditionCollection;

            if (con.Count() == 1)
            {
                CalibStatusStr = Model.GetCalibrationStatus(_sensor.Status.CalibrationHistories, _instrumentName, _serialNumber, con[0]).ToString();
            }

            else if (con.Count() == 2)
            {
                CalibStatusStr = Model.GetCalibrationStatus(_sensor.Status.CalibrationHistories, _instrumentName, _serialNumber, con[0], con[1]).ToString();
            }

            else
            {
                CalibStatusStr = string.Empty;
            }
            return CalibStatusStr;
        }
        #endregion


    }
}
