/*
 * Backs a view where the user enters a target number and opens that target's information as read
 * from a sensor. Each new number is rechecked in OnPropertyChanged: values below MinTargetNumber
 * are cleared, and CanOpen follows whether a number is present, which the open command observes to
 * enable itself. SetSensor must supply the sensor before the command runs. Open reads the target,
 * shows a warning through MessageWindowRequest when no data or unsupported data comes back, and
 * otherwise hands the number to OpenTargetInformation.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public class TargetNumberWriteDestinationControlViewModel : BindableBase
    {
        public TargetNumberWriteDestinationControlViewModel()
        {
            // _targetNumber already starts null, so this raises no change notification and CanOpen
            // keeps its false default.
            TargetNumber = null;
            _targetNumberMask = "";
            // A minimum of -1 lets -1 and every larger number through until a caller sets
            // MinTargetNumber.
            _minTargetNumber = -1;
            _isEnabledTargetNumber = true;
            _isCheckedOverWrite = true;
            _isEnabledOverWrite = true;
            _targetNumberToolTip = string.Empty;
            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // ObservesProperty re-queries CanOpenTargetView whenever CanOpen raises
            // PropertyChanged, so the command's enabled state follows CanOpen.
            _openTargetViewCommand =
                new DelegateCommand(Open, CanOpenTargetView).ObservesProperty(() => CanOpen);
        }

        public event EventHandler LostFocusTargetNumber;

        public Action<WelrevelSensorException> WelrevelSensorExceptionAction { get; set; }

        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest => _messageWindowRequest;

        public string TargetNumberMask
        {
            get { return _targetNumberMask; }
            set { SetProperty(ref _targetNumberMask, value); }
        }

        public int? TargetNumber
        {
            get { return _targetNumber; }
            set { SetProperty(ref _targetNumber, value); }
        }

        public int MinTargetNumber
        {
            get { return _minTargetNumber; }
            set { SetProperty(ref _minTargetNumber, value); }
        }

        public int MaxTargetNumber
        {
            get { return _maxTargetNumber; }
            set { SetProperty(ref _maxTargetNumber, value); }
        }

        public string TargetNumberToolTip
        {
            get { return _targetNumberToolTip; }
            set { SetProperty(ref _targetNumberToolTip, value); }
        }

        public bool IsEnabledTargetNumber
        {
            get { return _isEnabledTargetNumber; }
            set { SetProperty(ref _isEnabledTargetNumber, value); }
        }

        public bool IsVisibleOverWrite
        {
            get { return _isVisibleOverWrite; }
            set { SetProperty(ref _isVisibleOverWrite, value); }
        }

        public bool IsEnabledOverWrite
        {
            get { return _isEnabledOverWrite; }
            set { SetProperty(ref _isEnabledOverWrite, value); }
        }

        public bool IsCheckedOverWrite
        {
            get { return _isCheckedOverWrite; }
            set { SetProperty(ref _isCheckedOverWrite, value); }
        }

        public bool CanOpen
        {
            get { return _canOpen; }
            set { SetProperty(ref _canOpen, value); }
        }

        /// <summary>
        /// Set without change notification; it is read each time Open runs, and a null value just
        /// skips the call.
        /// </summary>
        public Action<int> OpenTargetInformation
        {
            get { return _openTargetInformation; }
            set { _openTargetInformation = value; }
        }



        public ICommand OpenTargetViewCommand => _openTargetViewCommand;

        /// <summary>
        /// Open calls ReadTarget on this sensor, so it must be set before the command runs.
        /// </summary>
        public void SetSensor(ISensor sensor)
        {
            _sensor = sensor;
        }

        public void SetEnableTargetNumber(bool isEnabled, string toolTipMessage = null)
        {
            IsEnabledTargetNumber = isEnabled;
            // A null tooltip becomes an empty string, so the bound text is never null.
            TargetNumberToolTip = toolTipMessage == null ? string.Empty : toolTipMessage;
        }

        /// <summary>
        /// Relays the view's lost-focus event to LostFocusTargetNumber subscribers, with this view
        /// model as the sender.
        /// </summary>
        public void LostFocus_TargetNumber(object sender, EventArgs eventArgs)
        {
            LostFocusTargetNumber?.Invoke(this, eventArgs);
        }


        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // Only MinTargetNumber is enforced here; with a minimum of 1, entering 0 sets
            // TargetNumber back to null, which re-enters this method and sets CanOpen to false.
            if (args.PropertyName == "TargetNumber")
            {
                if (TargetNumber != null)
                        if (TargetNumber < MinTargetNumber)
                        {
                            TargetNumber = null;
                        }

                CanOpen = TargetNumber != null;
            }
        }

        private void Open()
        {
            try
            {

                int[] pArrValue;
                SensorErrorCodeEnum pRetCode ;
                // TargetNumber has a value here because the command can run only while CanOpen is
                // true; two arguments are passed as null, and the out values are not used
                // afterwards.
                var readResult = _sensor.ReadTarget(TargetNumber.Value, null, null, out pArrValue, out pRetCode);
                // A null read result is treated like the no-data exception and shows the same
                // warning.
                if (readResult == null)
                {
                    RaiseNoTargetData();
                    return;
                }
                OpenTargetInformation?.Invoke(TargetNumber.Value);
            }
            catch (NoDataSensorException)
            {
                // The two specific sensor exceptions are caught ahead of the general
                // WelrevelSensorException handler, so each gets its own warning instead of
                // reaching the callback.
                RaiseNoTargetData();
            }
            catch (UnhandledMeasuredDataException)
            {
                RaiseUnhandledTargetData();
            }
            catch (WelrevelSensorException e)
            {
                // Other sensor errors are logged first, then passed to
                // WelrevelSensorExceptionAction when one is set, or rethrown out of the command
                // otherwise.
                TheLogger.Fatal(e.StackTrace);
                if (WelrevelSensorExceptionAction != null)
                {
                    WelrevelSensorExceptionAction?.Invoke(e);
                }
                else
                {
                    throw e;
                }
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown, so it leaves the command handler.
                TheLogger.Fatal(e.StackTrace);
                throw e;
            }
        }

        private void RaiseNoTargetData()
        {
            // Shows a low-level warning, passing OK for both button arguments; the
            // unsupported-data warning below is built the same way with another message.
            MessageWindowRequest.Raise(DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.Warning(MessageResources.JA_Sensor_SelectedTargetDoesNotIncludedReleventTargets,
                LabelResources.JA_Common_Question_Title, WelrevelStandardButton.OK, WelrevelStandardButton.OK, DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.MessageLevel.Low));
        }
        private void RaiseUnhandledTargetData()
        {
            MessageWindowRequest.Raise(DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.Warning(MessageResources.JA_Sensor_SelectedTargetIsNotSupported,
                LabelResources.JA_Common_Question_Title, WelrevelStandardButton.OK, WelrevelStandardButton.OK, DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.MessageLevel.Low));
        }

        #region CanCommand

        /// <summary>
        /// Mirrors CanOpen, and the command re-queries it whenever CanOpen changes.
        /// </summary>
        private bool CanOpenTargetView()
        {
            return CanOpen;
        }
        #endregion

        #region Privates
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;
        private string _targetNumberMask;
        private int? _targetNumber;
        private int _minTargetNumber;
        private int _maxTargetNumber;
        private string _targetNumberToolTip;
        private bool _isVisibleOverWrite;
        private bool _isCheckedOverWrite;
        private bool _isEnabledOverWrite;
        private bool _isEnabledTargetNumber;
        private bool _canOpen;
        private ISensor _sensor;
        private readonly ICommand _openTargetViewCommand;
        private Action<int> _openTargetInformation;

        #endregion
    }
}
