/*
 * Drives a sensor dialog through an ordered list of calibration steps, exposing commands that a
 * view binds to and events that a host subscribes to. CalibrateCommand raises CalibratePrepare,
 * then raises a CalibrationControlRequest whose callback sends the result to success or failure
 * handling. Success advances an index into the step list; failure keeps the index and shows an
 * error dialog through MessageWindowRequest. Skips and message-only steps advance through
 * MessageOkCommand, which closes the view after the last step. The flags IsCompletedCalibration,
 * IsCanceled and IsKmCalibrationError record the outcome for the host to read, and certain
 * connection, interlock and timeout failures are rethrown instead of being shown.
 */
namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    using Prism.Commands;
    using Prism.Mvvm;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Drawing;
    using DradeVio.Welrevel.Libs.Sensor.Exceptions;
    using DradeVio.Welrevel.Libs.Infrastructure.Request;
    using DradeVio.Welrevel.Libs.Infrastructure;
    /// <summary>
    /// キャリブレーション　ViewModel
    /// </summary>
    public class CalibrationControlViewModel : BindableBase
    {
        /// <summary>
        /// Ordered copy of the constructor's steps; _currentStepNumber indexes into it, and every
        /// step change reads from this list.
        /// </summary>
        private List<ICalibrationStep> _calibrationSteps;
        private ICalibrationStep _currentStep;
        /// <summary>
        /// Zero-based index of CurrentStep in _calibrationSteps; only MessageOkCommand and a
        /// successful calibration advance it, so after a failure the next CalibrateCommand repeats
        /// the same step.
        /// </summary>
        private int _currentStepNumber;
        /// <summary>
        /// Optional source of a fresh condition collection, read only by
        /// ReCreateCalibrationMeasurementConditionCollection.
        /// </summary>
        private GetLatestCalibrationMeasurementConditionCollection _getLatestCalibrationMeasurementConditionCollection;
        /// <summary>
        /// Optional callback whose answer overwrites the current step's Skippable after each failed
        /// calibration.
        /// </summary>
        private IsSkipZeroCalibration _isSkipZeroCalibration;

        /// <summary>
        /// PostFailureCalibration compares exception.ErrorCode with these three codes; a match on
        /// any of them sets IsKmCalibrationError.
        /// </summary>
        private static readonly string _kmErCalibrationError = "KM-ER.CalibrationError";
        private static readonly string _kmErCalibrationErrorForLegacy = "KM-ER.TBA-2TSensor.10108"; //TS-10K以前のライセンスをキャリブレーションの警告として表示するので、新たに表示メッセージを設ける
        private static readonly string _kmErCalibrationErrorMeasurementAreaDisagree = "KM-ER.MeasurementAreaDisagree";
        /// <summary>
        /// シーケンスを登録するデリゲートを指定する
        /// </summary>
        public delegate CalibrationMeasurementConditionCollection GetLatestCalibrationMeasurementConditionCollection();

        /// <summary>
        /// Skip指定するデリゲートを指定する
        /// </summary>
        public delegate bool IsSkipZeroCalibration();
        /// <summary>
        /// キャリブレーションが選択された時のイベントです。
        /// </summary>
        public event EventHandler<EventArgs> CloseView;

        /// <summary>
        /// キャリブレーション開始直後のイベントです。
        /// </summary>
        public event EventHandler<ICalibrationStep> CalibratePrepare;

        /// <summary>
        /// キャリブレーションが終了したときのイベントです。
        /// </summary>
        public event EventHandler<ICalibrationResult> CalibrateSuccess;
        /// <summary>
        /// キャリブレーション失敗のイベントです。
        /// </summary>
        public event EventHandler<ICalibrationStep> CalibrateError;

        /// <summary>
        /// Raised by ShowMessageDialog and ShowWarningMessageDialog with the error or warning
        /// contents to display.
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> messageWindowRequest;

        /// <summary>
        /// Contract for one step: Execute and BitmapImage are supplied per step, CanRetry and
        /// IsMessageOnly are fixed by the concrete class, and Skippable can be rewritten after a
        /// failure.
        /// </summary>
        public interface ICalibrationStep
        {
            string Title { get; set; }
            string Description { get; set; }
            bool Skippable { get; set; }
            Action Execute { get; set; }
            Bitmap BitmapImage { get; set; }
            bool CanRetry { get; }
            bool IsVisibleCalibrationPlateId { get; set; }
            string CalibrationPlateIdLabel { get; set; }
            string CalibrationPlateId { get; set; }
            bool IsMessageOnly { get; }
            bool IsEnabledWavelengthCorrection { get; set; }
        }
        public class CalibrationStep : ICalibrationStep
        {
            /// <summary>
            /// The parameterless form leaves Execute and BitmapImage null; neither constructor sets
            /// IsEnabledWavelengthCorrection, so it starts false.
            /// </summary>
            public CalibrationStep() : this(null, null) { }
            public CalibrationStep(Action action, Bitmap bitmapImage)
            {
                Title = string.Empty;
                Description = string.Empty;
                Skippable = false;
                Execute = action;
                BitmapImage = bitmapImage;
                IsVisibleCalibrationPlateId = false;
                CalibrationPlateIdLabel = string.Empty;
                CalibrationPlateId = string.Empty;
            }
            public string Title { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Virtual so that a subclass can pin it; WhiteCalibrationStep overrides only the
            /// getter, so the inherited setter still stores a value but reads of that step always
            /// give false.
            /// </summary>
            public virtual bool Skippable { get; set; }
            public Action Execute { get; set; }
            public Bitmap BitmapImage { get; set; }
            public virtual bool CanRetry { get { return false; } }
            public bool IsVisibleCalibrationPlateId { get; set; }
            public string CalibrationPlateIdLabel { get; set; }
            public string CalibrationPlateId { get; set; }
            public virtual bool IsMessageOnly { get { return false; } }
            public bool IsEnabledWavelengthCorrection { get; set; }
        }
        public class ZeroCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class WhiteCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
            public override bool Skippable { get { return false; } }
        }
        public class WAACalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class GlossCalibrationStep : CalibrationStep
        {
            /// <summary>
            /// Of the step types here, GlossCalibrationStep is the only one whose CanRetry is true.
            /// </summary>
            public override bool CanRetry { get { return true; } }
        }
        public class UserCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class TransmittanceZeroCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class TransmittanceFullCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class HazeBlackCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        public class HazeWhiteCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
        }
        /// <summary>
        /// GetFailureMessage has no key for this type, nor for WAACalibrationStep or a plain
        /// CalibrationStep.
        /// </summary>
        public class MessageOnlyCalibrationStep : CalibrationStep
        {
            public override bool CanRetry { get { return false; } }
            public override bool IsMessageOnly { get { return true; } }
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest { get { return messageWindowRequest;} }

        public ICommand CalibrateCommand {get;private set;}
        public ICommand SkipCommand { get;private set; }
        public ICommand CancelCommand { get;private set; }
        public ICommand IrregularCloseCommand { get; private set; }
        public ICommand MessageOkCommand { get; private set; }

        /// <summary>
        /// IsCompletedCalibration is set when the index passes the last step and cleared on a
        /// connection failure; IsCanceled is set by CancelCommand or from outside;
        /// IsKmCalibrationError is recomputed on each failure.
        /// </summary>
        private bool _isCompletedCalibration;
        private bool _isKmCalibrationError;
        private bool _isCanceled;

        /// <summary>
        /// ShowMessageDialog invokes this before closing the view on a connection, range or
        /// interlock failure; when it is null, nothing runs.
        /// </summary>
        private Action _irregularSensorDisconnectProcess;

        /// <summary>
        /// CalibrationMeasurementConditionCollection
        /// </summary>
        private CalibrationMeasurementConditionCollection _measurementConditionCollection;

        /// <summary>
        /// 最終ステップまで完了したか
        /// </summary>
        public bool IsCompletedCalibration
        {
            get
            {
                return _isCompletedCalibration;
            }

            private set
            {
                _isCompletedCalibration = value;
            }
        }
        /// <summary>
        /// KMエラーかどうか
        /// </summary>
        public bool IsKmCalibrationError
        {
            get
            {
                return _isKmCalibrationError;
            }

            private set
            {
                _isKmCalibrationError = value;
            }
        }
        /// <summary>
        /// キャンセルしたかどうか
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return _isCanceled;
            }

            set
            {
                _isCanceled = value;
            }
        }

        /// <summary>
        /// ステップ順序に対するアクションのコレクション
        /// </summary>
        public List<ICalibrationStep> CalibrationSteps
        {
            // ToList builds a new list on each read, so callers that change it do not alter the
            // sequence this view model walks.
            get { return _calibrationSteps.ToList(); }
        }

        /// <summary>
        /// KM異常時のセンサ切断処理
        /// </summary>
        public Action IrregularSensorDisconnectProcess
        {
            get
            {
                return _irregularSensorDisconnectProcess;
            }

            set
            {
                _irregularSensorDisconnectProcess = value;
            }
        }

        public CalibrationMeasurementConditionCollection MeasurementConditionCollection
        {
            get { return _measurementConditionCollection; }
            private set { _measurementConditionCollection = value; }
        }

        /// <summary>
        /// 現在行われているステップのアクション
        /// </summary>
        public ICalibrationStep CurrentStep
        {
            get { return _currentStep; }
            // SetProperty raises PropertyChanged only when a different step instance is assigned,
            // so bindings on the step's fields refresh.
            set { SetProperty(ref _currentStep, value); }
        }

        /// <summary>
        /// Raised once per CalibrateCommand; its handler is expected to set CalibrationResult,
        /// which PostCalibrationRequest reads back.
        /// </summary>
        private readonly WelrevelInteractionRequest<CalibrationControlRequest> calibrationRequest;

        /// <summary>
        /// キャリブレーションリクエストのI/F
        /// </summary>
        public WelrevelInteractionRequest<CalibrationControlRequest> CalibrationControlRequest { get { return calibrationRequest; } }

        /// <summary>
        /// Pattern等の設定により変更される可能性のある測定条件を再生成する
        /// </summary>
        public void ReCreateCalibrationMeasurementConditionCollection()
        {
            // The delegate is invoked twice, once for the null test and once for the stored value;
            // a null delegate or a null result keeps the previous collection.
            if(_getLatestCalibrationMeasurementConditionCollection != null &&
               _getLatestCalibrationMeasurementConditionCollection() != null)
            {
                MeasurementConditionCollection = _getLatestCalibrationMeasurementConditionCollection();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalibrationControlViewModel(IEnumerable<ICalibrationStep> steps, CalibrationMeasurementConditionCollection collection, int whiteCalibrationMsec, int wavelengthAAMsec, IsSkipZeroCalibration isSkipZeroCalibration)
            : this(steps, collection, whiteCalibrationMsec, wavelengthAAMsec, null, isSkipZeroCalibration)
        {

        }

        /// <summary>
        /// コンストラクタ (the calibration dialog's form: no condition collection and no waits)
        /// </summary>
        public CalibrationControlViewModel(IEnumerable<ICalibrationStep> steps, IsSkipZeroCalibration isSkipZeroCalibration)
            : this(steps, null, 0, 0, null, isSkipZeroCalibration)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalibrationControlViewModel(IEnumerable<ICalibrationStep> steps, CalibrationMeasurementConditionCollection collection, int whiteCalibrationMsec, int wavelengthAAMsec, GetLatestCalibrationMeasurementConditionCollection getLatestCalibrationMeasurementConditionCollection, CalibrationControlViewModel.IsSkipZeroCalibration isSkipZeroCalibration = null)
        {
            // steps is enumerated twice, by ToList and by First; First throws on an empty
            // sequence, so at least one step is required.
            _calibrationSteps = steps.ToList();
            CurrentStep = steps.First();
            _currentStepNumber = 0;
            IsCompletedCalibration = false;
            IsKmCalibrationError = false;
            IsCanceled = false;
            // Both wait values are captured here and passed unchanged into every
            // CalibrationControlRequest.
            CalibrateCommand = new DelegateCommand(() =>
            {
                ExecuteCurrentCalibration(whiteCalibrationMsec, wavelengthAAMsec);
            });
            MeasurementConditionCollection = collection;

            // Moves to the next step as the OK of a message-only step does, so skipping the last
            // step finishes the run: IsCompletedCalibration is set and CloseView is raised.
            SkipCommand = new DelegateCommand(() => MessageOkCommand.Execute(null));

            // Closes without setting IsCanceled, so a host can tell an abnormal close from a
            // cancel; ShowMessageDialog executes it after a connection failure.
            IrregularCloseCommand = new DelegateCommand(() =>
            {
                if (CloseView != null)
                {
                    CloseView(this, EventArgs.Empty);
                }
            });

            // IsCanceled is set only when a CloseView handler is attached; with no listener the
            // command does nothing.
            CancelCommand = new DelegateCommand(() =>
            {
                if (CloseView != null)
                {
                    IsCanceled = true;
                    CloseView(this, EventArgs.Empty);
                }
            });
            // Advances one step without calibrating. With three steps, from index 1 it moves to
            // index 2; from index 2 the index becomes 3, which is not less than Count, so the run
            // is marked complete before CloseView and handlers already read true.
            MessageOkCommand = new DelegateCommand(() =>
            {
                _currentStepNumber++;
                if (_calibrationSteps.Count() > _currentStepNumber)
                {
                    CurrentStep = _calibrationSteps[_currentStepNumber];
                }
                else
                {
                    IsCompletedCalibration = true;
                    if (CloseView != null)
                    {
                        CloseView(this, EventArgs.Empty);
                    }
                    IsCompletedCalibration = true;
                }
            });
            _getLatestCalibrationMeasurementConditionCollection = getLatestCalibrationMeasurementConditionCollection;
            _isSkipZeroCalibration = isSkipZeroCalibration;
            messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            calibrationRequest = new WelrevelInteractionRequest<CalibrationControlRequest>();
        }
        /// <summary>
        /// 現在のステップの実行を呼び出す
        /// </summary>
        private void ExecuteCurrentCalibration(int whiteCalibrationMsec, int wavelengthAAMsec)
        {
            // A WelrevelSensorException from a CalibratePrepare handler shows the failure dialog
            // and returns, so no request is raised and the index stays put; other exception types
            // propagate.
            try
            {
                if (CalibratePrepare != null)
                {
                    CalibratePrepare(this, CurrentStep);
                }
            }
            catch (WelrevelSensorException ex)
            {
                ShowMessageDialog(ex);
                return;
            }

            // Each request carries the current step, the condition collection (null when the
            // two-argument constructor was used), both waits and the step's wavelength-correction
            // flag, with PostCalibrationRequest as the completion callback.
            CalibrationControlRequest.Raise(new CalibrationControlRequest(CurrentStep, MeasurementConditionCollection, whiteCalibrationMsec, wavelengthAAMsec, CurrentStep.IsEnabledWavelengthCorrection), PostCalibrationRequest);
        }

        void PostCalibrationRequest(CalibrationControlRequest request)
        {
            // IsSuccess picks the branch; on failure, the result's Exception is handed on and its
            // ErrorCode is read there.
            var calibrationResult = request.CalibrationResult;
            if (calibrationResult.IsSuccess)
            {
                PostSuccessCalibration(calibrationResult);
            }
            else
            {
                PostFailureCalibration(request.CalibrationResult.Exception);
            }
        }

        void PostSuccessCalibration(ICalibrationResult result)
        {
            // With three steps, success at index 2 makes the index 3, so IsCompletedCalibration
            // becomes true; unlike MessageOkCommand, CloseView is not raised and CurrentStep stays
            // on the last step.
            _currentStepNumber++;
            if (_calibrationSteps.Count > _currentStepNumber)
            {
                CurrentStep = _calibrationSteps[_currentStepNumber];
            }
            else
            {
                IsCompletedCalibration = true;
            }

            // Raised after the index moves, so handlers already see the next step as CurrentStep.
            if (CalibrateSuccess != null)
            {
                CalibrateSuccess(this, result);
            }

            // A successful result can still carry an exception, which is shown as a warning after
            // the success event.
            if(result.Exception != null)
            {
                ShowWarningMessageDialog(result.Exception);
            }
        }

        void PostFailureCalibration(WelrevelSensorException exception)
        {
            var step = CurrentStep;
            // The answer is applied to whichever step failed, whatever its type; without a
            // callback, Skippable keeps its value.
            if (_isSkipZeroCalibration != null)
            {
                step.Skippable = _isSkipZeroCalibration.Invoke();
            }

            // Recomputed on every failure, so it reflects only the latest error code.
            IsKmCalibrationError = (exception.ErrorCode == _kmErCalibrationError || exception.ErrorCode == _kmErCalibrationErrorForLegacy || exception.ErrorCode == _kmErCalibrationErrorMeasurementAreaDisagree);
            if (CalibrateError != null)
            {
                // The step is read through the index; it is the same object as CurrentStep unless
                // CurrentStep was assigned from outside through its public setter.
                CalibrateError(this, _calibrationSteps[_currentStepNumber]);
            }
            // ShowMessageDialog may throw for connection, interlock and timeout failures, so the
            // flag and the event above are already set when that happens.
            ShowMessageDialog(exception);
        }

        /// <summary>
        /// キャリブレーション失敗時のメッセージ取得
        /// </summary>
        /// <param name="step">カレントステップ</param>
        /// <returns>メッセージ</returns>
        string GetFailureMessage(ICalibrationStep step)
        {
            // Maps the step's concrete type to a localization key; the checks are exclusive
            // because none of these subclasses derives from another, and unmatched types keep the
            // empty string.
            string message = "";
            if (step is ZeroCalibrationStep)
            {
                message = "I.CalibrationFailure.Zero";
            }
            else if (step is WhiteCalibrationStep)
            {
                message = "I.CalibrationFailure.White";
            }
            else if (step is GlossCalibrationStep)
            {
                message = "I.CalibrationFailure.Gloss";
            }
            else if (step is UserCalibrationStep)
            {
                message = "I.CalibrationFailure.User";
            }
            else if (step is TransmittanceZeroCalibrationStep)
            {
                message = "I.CalibrationFailure.TransmittanceZero";
            }
            else if (step is TransmittanceFullCalibrationStep)
            {
                message = "I.CalibrationFailure.TransmittanceFull";
            }
            else if (step is HazeBlackCalibrationStep)
            {
                message = "I.CalibrationFailure.HazeBlack";
            }
            else if (step is HazeWhiteCalibrationStep)
            {
                message = "I.CalibrationFailure.HazeWhite";
            }
            return message;
        }

        /// <summary>
        /// キャリブレーション失敗時のメッセージ表示
        /// </summary>
        void ShowMessageDialog(WelrevelSensorException exception)
        {
            // The step-type text is the default; the branches below replace it with text tied to
            // the exception, or throw instead of showing a dialog.
            string message = TheGlobalization.Default.T(GetFailureMessage(_currentStep));
            //特定の例外はその例外のメッセージに
            if (exception.MessageId.Value == "KM-ER.MeasurementValidation") //測定値に問題がある
            {
                message = TheGlobalization.Default.T(exception.MessageId.Value);
            }
            else if (exception.MessageId.Value == "KM-ER.NoCalibrationSetting" && exception.Message != TheGlobalization.Default.T("I.NoUserCalibration") && exception.Message != TheGlobalization.Default.T("I.NoHazeCalibration"))   //クラスDXの"[I.Measurement.NoCalibrationSetting]"だけは上書きしない
            {
                // Used only when the exception text matches neither translated no-calibration
                // text; those two cases fall through to the next two branches, which translate the
                // exception text itself.
                message = TheGlobalization.Default.T(exception.MessageId.Value);
            }
            else if (exception.MessageId.Value == "GS-CA0555D")//キャリブレーションプレートが"HN-WH-S1-J/HNCCG1-WH-S1-J"ではない
            {
                message = TheGlobalization.Default.T(exception.MessageId.Value);
            }
            else if (exception.Message == TheGlobalization.Default.T("I.NoUserCalibration"))
            {
                message = TheGlobalization.Default.T(exception.Message);
            }
            else if (exception.Message == TheGlobalization.Default.T("I.NoHazeCalibration"))
            {
                message = TheGlobalization.Default.T(exception.Message);
            }
            else if ((exception.MessageId.Value == "KM-ER.Module.Measurement.RetryCheckType" &&
                    (exception is NoConnectSensorException || exception is SerialPortSensorException || exception is CommunicationSensorException || exception is WelrevelArgumentOutOfRangeSensorException)) ||
                    exception.MessageId.Value == "KM-ER.Measurement.InterlockError")
            {
                //新規メッセージで上書き
                message = TheGlobalization.Default.T("I.CalibrationFailure");
                IsCompletedCalibration = false;
                if (IrregularSensorDisconnectProcess != null)
                {
                    IrregularSensorDisconnectProcess();
                }
                // After closing, a new exception carrying the generic failure text with the
                // original MessageId and ErrorCode goes to the caller instead of a dialog; a
                // timeout, matched next by its exact text, is likewise rethrown as
                // TimeoutSensorException without a dialog.
                IrregularCloseCommand.Execute(null);
                //呼び出し側へ通知
                throw new WelrevelSensorException(message, exception.MessageId, exception.ErrorCode);
            }
            else if (exception.Message == "System.Net.WebExceptionStatus.Timeout")
            {
                //呼び出し側へ通知
                throw new TimeoutSensorException(TheGlobalization.Default.T(exception.Message));
            }

            // Falls back to the exception's own text when its MessageId has no value, using the
            // implicit conversion from string to IDString.
            IDString messageId = (exception.MessageId.Value != null) ? exception.MessageId : exception.Message;      //メッセージがない場合はシステムメッセージを取得してしまうのでシステムメッセージを文言にして表示
            // Every path that does not throw ends in one high-level error dialog with only an OK
            // button, carrying the chosen text, the error code and the translated message id.
            SensorMessageWindowRequest request = SensorMessageWindowRequest.Error(message, exception.ErrorCode, TheGlobalization.Default.T(messageId), "LB.OK",WelrevelStandardButton.OK, WelrevelStandardButton.OK,
                Infrastructure.Request.MessageWindowRequest.MessageLevel.High );

            MessageWindowRequest.Raise(request);
        }

        void ShowWarningMessageDialog(WelrevelSensorException exception)
        {
            //ポインタ位置検査警告の時は警告メッセージを表示
            string message = TheGlobalization.Default.T(exception.MessageId.Value);
            // For PointerPositionException, the specific text is replaced by the generic
            // calibration warning key; the warning leaves the step index and the flags unchanged.
            if (exception is PointerPositionException)
            {
                message = TheGlobalization.Default.T("I.CalibrationWarningMessage");
            }
            MessageWindowRequest.Raise(Infrastructure.Request.MessageWindowRequest.Warning(message, "LB.OK"));
        }
    }
}
