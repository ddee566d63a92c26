/*
 * Bundles what a calibration run needs into one request: the step, its measurement conditions, two
 * integer timing values, the wavelength-correction flag and a result object. The constructor
 * derives both the Calibrate delegate and the initial CalibrationResult from the same step;
 * Calibrate and Step stay fixed while the other members can be replaced later.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public class CalibrationControlRequest : IWelrevelRequest
    {
        private readonly Action _calibrate;
        public Action Calibrate => _calibrate;

        private CalibrationMeasurementConditionCollection _calibrationMeasurementConditionCollection;

        public CalibrationMeasurementConditionCollection CalibrationMeasurementConditionCollection
        {
            get { return _calibrationMeasurementConditionCollection; }
            set { _calibrationMeasurementConditionCollection = value; }
        }

        private bool _isEnabledWavelengthCorrection;

        public bool IsEnabledWavelengthCorrection
        {
            get { return _isEnabledWavelengthCorrection; }
            set { _isEnabledWavelengthCorrection = value; }
        }

        private ICalibrationResult _calibrationResult;
        public ICalibrationResult CalibrationResult { get => _calibrationResult; set => _calibrationResult = value; }

        private int _whiteCalibrationMsec;
        public int WhiteCalibrationMsec
        {
            get => _whiteCalibrationMsec;
            set => _whiteCalibrationMsec = value;
        }

        private int _waveLengthAAMsec;
        public int WavelengthAAMsec
        {
            get => _waveLengthAAMsec;
            set => _waveLengthAAMsec = value;
        }

        /// <summary>
        /// Same object as the Calibrate delegate's target, kept so the step itself can be read
        /// directly.
        /// </summary>
        private readonly CalibrationControlViewModel.ICalibrationStep _step;
        public CalibrationControlViewModel.ICalibrationStep Step => _step;

        public CalibrationControlRequest(CalibrationControlViewModel.ICalibrationStep calibrate, CalibrationMeasurementConditionCollection calibrationMeasurementConditionCollection, int whiteCalibrationMsec, int wavelengthAAMsec, bool isEnabledWavelengthCorrection)
        {
            // The delegate is bound to this step instance, so invoking Calibrate runs its Execute;
            // a null step throws here.
            this._calibrate = calibrate.Execute;
            this._step = calibrate;
            this.CalibrationMeasurementConditionCollection = calibrationMeasurementConditionCollection;
            this.WhiteCalibrationMsec = whiteCalibrationMsec;
            this.WavelengthAAMsec = wavelengthAAMsec;
            this.IsEnabledWavelengthCorrection = isEnabledWavelengthCorrection;
            // Each request gets its own result object tied to the step, which the setter can later
            // replace.
            this.CalibrationResult = new CalibrationResult(calibrate);
        }
    }
}
