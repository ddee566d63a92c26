/*
 * Runs a caller-supplied calibration action from the dialog's CalibrateCommand and reports the
 * outcome through two properties: Exception holds a caught WelrevelSensorException, and IsSuccess
 * turns true once the run ends. Title is translated text, while Message picks one of two string
 * resource key names by the wavelength-correction flag.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Commands;
using System;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public class CalibratingMessageDialogViewModel : ViewModelBase
    {
        public string Title
        {
            get
            {
                return TheGlobalization.Default.T(nameof(IDString.String56873));
            }
        }

        public string Message
        {
            get
            {
                if (_isEnabledWavelengthCorrection)
                {
                    return nameof(IDString.String56875);
                }
                return nameof(IDString.String57112);
            }
        }

        /// <summary>
        /// Null until the command first finishes, then true even when Exception holds an error, so
        /// callers must check Exception to tell a failed run from a good one.
        /// </summary>
        private bool? _isSuccess;
        public bool? IsSuccess
        {
            get
            {
                return _isSuccess;
            }
            private set
            {
                SetProperty(ref _isSuccess, value);
            }
        }

        private readonly ICommand _calibrateCommand;
        public ICommand CalibrateCommand
        {
            get
            {
                return _calibrateCommand;
            }
        }

        private WelrevelSensorException _exception;
        private readonly Action _calibrate;

        public WelrevelSensorException Exception
        {
            get
            {
                return _exception;
            }
            // Set without change notification; it is assigned before the finally block sets
            // IsSuccess, so it is already filled when that notification fires.
            private set
            {
                _exception = value;
            }
        }

        private bool _isEnabledWavelengthCorrection;

        public CalibratingMessageDialogViewModel(Action calibrate, bool isEnabledWavelengthCorrection)
        {
            this._calibrate = calibrate;
            this._isEnabledWavelengthCorrection = isEnabledWavelengthCorrection;
            // No can-execute check is given, so the command can always run.
            this._calibrateCommand = new DelegateCommand(Calibrate);
        }

        /// <summary>
        /// The dialog command. An WelrevelSensorException is kept in Exception instead of being
        /// thrown. Any other exception passes on to the caller.
        /// </summary>
        private void Calibrate()
        {
            try
            {
                // With a null action nothing runs, yet IsSuccess still becomes true.
                this._calibrate?.Invoke();
                return;
            }
            catch(WelrevelSensorException ex)
            {
                this.Exception = ex;
                return;
            }
            finally
            {
                IsSuccess = true;
            }
        }
    }
}
