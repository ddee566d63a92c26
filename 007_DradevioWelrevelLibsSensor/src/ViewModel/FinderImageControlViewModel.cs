/*
 * Drives a sensor finder (live preview) panel. A Prism view model wraps a FinderImageModel, passes
 * each preview Bitmap the model raises on to its own subscribers, and turns model failures into
 * message-window requests or a close event. Brightness and Scale are bound properties whose
 * changes flow through OnPropertyChanged back into the model, with brightness mapped between ten
 * UI levels and the sensor's minimum-to-maximum range. A private IFinderImage strategy, picked
 * once in the constructor from whether the model uses a pointer LED, decides which controls are
 * enabled and whether the measurement-position command and Terminate raise a ProcessingRequest.
 * Callers start with StartPreview and end with Dispose, which stops the preview before disposing
 * the model.
 */
namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    using DradeVio.Welrevel.Libs.Camera;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Infrastructure.Request;
    using DradeVio.Welrevel.Libs.Sensor.Exceptions;
    using Prism.Commands;
    using Prism.Mvvm;
    using System;
    using System.Drawing;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Finder image control ViewModel.
    /// </summary>
    public class FinderImageControlViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Select the brightness value
        /// In response to the selection within the combo box
        /// </summary>
        public enum BrightnessEnum
        {
            /// <summary>
            /// Level 0
            /// </summary>
            Zero,
            /// <summary>
            /// Level 1
            /// </summary>
            First,
            /// <summary>
            /// Level 2
            /// </summary>
            Second,
            /// <summary>
            /// Level 3
            /// </summary>
            Third,
            /// <summary>
            /// Level 4
            /// </summary>
            Fourth,
            /// <summary>
            /// Level 5
            /// </summary>
            Fifth,
            /// <summary>
            /// Level 6
            /// </summary>
            Sixth,
            /// <summary>
            /// Level 7
            /// </summary>
            Seventh,
            /// <summary>
            /// Level 8
            /// </summary>
            Eighth,
            /// <summary>
            /// Level 9
            /// </summary>
            Ninth
        }
        /// <summary>
        /// Assign the the enlargement / reduction factor value
        /// to be used in the combo box
        /// </summary>
        public enum ScaleEnum
        {
            /// <summary>
            /// 1 times
            /// </summary>
            X1 = 1,
            /// <summary>
            /// 2 times
            /// </summary>
            X2 = 2,
            /// <summary>
            /// 4 times
            /// </summary>
            X4 = 4,
            /// <summary>
            /// 8 times
            /// </summary>
            X8 = 8
        }
        private bool _canExecuteCaptureImage;
        private bool _visiblitySlider;
        private int _brightness;
        private int _scale;
        private string _measurementPositionLabel;
        /// <summary>
        /// Finder strategy, assigned only in the constructor by CreateFinderImage, so the
        /// pointer-LED or normal behaviour holds for the life of this view model.
        /// </summary>
        private IFinderImage _fi;
        /// <summary>
        /// Backing delegate lists for the four public events. The custom add/remove accessors
        /// update them, and the class raises them through a null-conditional invoke, so raising
        /// with no subscribers does nothing.
        /// </summary>
        private EventHandler<MessageWindowRequest> _messageWindowRequestHandler;
        private EventHandler<Bitmap> _updatePreviewImageHandler;
        private EventHandler<WelrevelSensorException> _closeEventHandler;
        private EventHandler<Exception> _exceptionEventHandler;
        /// <summary>
        /// Created in the constructor from the sensor and camera SDK, which are both null through
        /// the parameterless constructor, and disposed by Dispose.
        /// </summary>
        private readonly FinderImageModel _model;
        private FinderControlSettings _settings;
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        private readonly WelrevelInteractionRequest<WelrevelProcessingRequest> _processingRequest;
        private bool _isEnabledSlider;
        /// <summary>
        /// Backing field for IsShowMeasurementPositionButton, filled from the model in the
        /// constructor.
        /// </summary>
        private bool _showMeasurementPositionButton;
        /// <summary>
        /// DelegateCommand built with no can-execute delegate, so the command always reports itself
        /// executable; ExecuteMeasurementPosition decides itself whether there is anything to do.
        /// </summary>
        private readonly ICommand _measurementPositionCommand;
        private bool _visiblitySimulatedPointer;
        private bool _isSimulatedPointer;
        private SolidColorBrush _simulatedPointerTextColor;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FinderImageControlViewModel() : this(null, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sensor">Sensor interface.</param>
        /// <param name="cameraSdk">Camera sdk interface.</param>
        public FinderImageControlViewModel(ISensor sensor, ICameraSdk cameraSdk)
        {
            // Settings is assigned first so StartPreview finds defaults (100 ms interval,
            // unlimited acquisitions) even if the caller never replaces it.
            Settings = new FinderControlSettings();
            _model = new FinderImageModel(sensor, cameraSdk);
            // Subscribing here lets PreviewFinderImageEvent re-raise each model frame with this
            // view model as the sender.
            _model.PreviewFinderImageEventHandler += PreviewFinderImageEvent;
            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            _processingRequest = new WelrevelInteractionRequest<WelrevelProcessingRequest>();
            // The strategy must exist before InitializeComponentEnabled reads its initial enabled
            // states on the next line.
            _fi = CreateFinderImage(_model);
            InitializeComponentEnabled(_fi);
            // The brightness and scale sliders are shown only when a camera SDK is given.
            // StartPreview also uses this flag to decide whether to read brightness and scale.
            VisiblitySlider = cameraSdk != null;
            IsShowMeasurementPositionButton = _model.IsShowMeasurementPosition();
            MeasurementPositionLabel = _model.GetMeasurementPositionLabel();
            _measurementPositionCommand = new DelegateCommand(ExecuteMeasurementPosition);
            // The simulated-pointer toggle is shown only for a real sensor whose capability
            // reports it, so the parameterless constructor hides it.
            VisiblitySimulatedPointer = sensor != null && sensor.Capability.SimulatedPointer;
            // The colour constant is parsed as an HTML colour string into a System.Drawing colour,
            // then copied channel by channel into a WPF brush, because the two Color types are
            // distinct.
            System.Drawing.Color col
                = ColorTranslator.FromHtml(UIConstants.FINDER_SIMULATED_TEXT_COLOR);
            SimulatedPointerTextColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(col.A, col.R, col.G, col.B));
        }

        /// <summary>
        /// Call the window to display a message to the user.
        /// </summary>
        public event EventHandler<MessageWindowRequest> MessageWindowRequestHandler
        {
            // Lock-free add: read the current delegate list, build the combined list, and publish
            // it with CompareExchange only if the field still holds what was read. If another
            // thread changed it in between, the loop retries with the new value, so no subscriber
            // is lost.
            add
            {
                EventHandler<MessageWindowRequest> prev;
                EventHandler<MessageWindowRequest> curr = _messageWindowRequestHandler;
                do
                {
                    prev = curr;
                    EventHandler<MessageWindowRequest> next = (EventHandler<MessageWindowRequest>)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _messageWindowRequestHandler, next, prev);

                } while (curr != prev);
            }

            // Same compare-and-swap loop using Delegate.Remove. Removing a handler that was never
            // added returns the list unchanged, so the swap succeeds on the first pass.
            remove
            {
                EventHandler<MessageWindowRequest> prev;
                EventHandler<MessageWindowRequest> curr = _messageWindowRequestHandler;
                do
                {
                    prev = curr;
                    EventHandler<MessageWindowRequest> next = (EventHandler<MessageWindowRequest>)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _messageWindowRequestHandler, next, prev);

                } while (curr != prev);
            }
        }

        /// <summary>
        /// Event to update the finderimage displayed on the image control of the subscriber.
        /// </summary>
        public event EventHandler<Bitmap> PreviewFinderImageEventHandler
        {
            // Same retry loop as MessageWindowRequestHandler's add, applied to the preview image
            // subscribers.
            add
            {
                EventHandler<Bitmap> prev;
                EventHandler<Bitmap> curr = _updatePreviewImageHandler;
                do
                {
                    prev = curr;
                    EventHandler<Bitmap> next = (EventHandler<Bitmap>)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _updatePreviewImageHandler, next, prev);

                } while (curr != prev);
            }

            remove
            {
                EventHandler<Bitmap> prev;
                EventHandler<Bitmap> curr = _updatePreviewImageHandler;
                do
                {
                    prev = curr;
                    EventHandler<Bitmap> next = (EventHandler<Bitmap>)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _updatePreviewImageHandler, next, prev);
                } while (curr != prev);
            }
        }

        /// <summary>
        /// Call the prepared event to close the window.
        /// </summary>
        public event EventHandler<WelrevelSensorException> CloseEventHandler
        {
            // Same retry loop as the other events, applied to the close subscribers.
            add
            {
                EventHandler<WelrevelSensorException> prev;
                EventHandler<WelrevelSensorException> curr = _closeEventHandler;
                do
                {
                    prev = curr;
                    EventHandler<WelrevelSensorException> next =
                        (EventHandler<WelrevelSensorException>)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _closeEventHandler, next, prev);
                } while (curr != prev);
            }

            remove
            {
                EventHandler<WelrevelSensorException> prev;
                EventHandler<WelrevelSensorException> curr = _closeEventHandler;
                do
                {
                    prev = curr;
                    EventHandler<WelrevelSensorException> next =
                        (EventHandler<WelrevelSensorException>)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _closeEventHandler, next, prev);
                } while (curr != prev);
            }
        }

        /// <summary>
        /// Exception event.
        /// </summary>
        public event EventHandler<Exception> ExceptionEventHandler
        {
            // Same retry loop as the other events, applied to the exception subscribers.
            add
            {
                EventHandler<Exception> prev;
                EventHandler<Exception> curr = _exceptionEventHandler;
                do
                {
                    prev = curr;
                    EventHandler<Exception> next = (EventHandler<Exception>)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _exceptionEventHandler, next, prev);
                } while (curr != prev);
            }

            remove
            {
                EventHandler<Exception> prev;
                EventHandler<Exception> curr = _exceptionEventHandler;
                do
                {
                    prev = curr;
                    EventHandler<Exception> next = (EventHandler<Exception>)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref _exceptionEventHandler, next, prev);
                } while (curr != prev);
            }
        }

        /// <summary>
        /// Model to collect together the finder information.
        /// </summary>
        public FinderImageModel Model
        {
            get { return _model; }
        }

        /// <summary>
        /// Manage various settings.
        /// </summary>
        public FinderControlSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Requests the event of the message display window.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageWindowRequest; }
        }

        /// <summary>
        /// Request event for the processing window display.
        /// </summary>
        public WelrevelInteractionRequest<WelrevelProcessingRequest> ProcessingRequest
        {
            get { return _processingRequest; }
        }

        /// <summary>
        /// Property whether the acquisition of the image is possible (can I execute ?)
        /// </summary>
        public bool CanExecuteCaptureImage
        {
            get { return _canExecuteCaptureImage; }
            // SetProperty raises PropertyChanged only when the value differs, so assigning the
            // current value again notifies nobody.
            set { SetProperty(ref _canExecuteCaptureImage, value); }
        }

        /// <summary>
        /// Property whether visible slider
        /// </summary>
        public bool VisiblitySlider
        {
            get { return _visiblitySlider; }
            // Private setter: the value is fixed by the constructor from whether a camera SDK was
            // supplied.
            private set { SetProperty(ref _visiblitySlider, value); }
        }

        /// <summary>
        /// Property whether usable slider
        /// </summary>
        public bool IsEnabledSlider
        {
            get { return _isEnabledSlider; }
            set { SetProperty(ref _isEnabledSlider, value); }
        }

        /// <summary>
        /// Brightness
        /// </summary>
        public int Brightness
        {
            get { return _brightness; }
            // Holds a BrightnessEnum level from 0 to 9, not a raw sensor value. A real change
            // reaches OnPropertyChanged, which converts the level and pushes it to the model.
            set { SetProperty(ref _brightness, value); }
        }

        /// <summary>
        /// Scale
        /// </summary>
        public int Scale
        {
            get { return _scale; }
            // Holds the scale factor itself, because ScaleEnum members carry their factor as their
            // value (X4 = 4). OnPropertyChanged passes it to SetScale without conversion.
            set { SetProperty(ref _scale, value); }
        }

        /// <summary>
        /// Property whether display the button of measurement position
        /// </summary>
        public bool IsShowMeasurementPositionButton
        {
            get => _showMeasurementPositionButton;
            // Plain assignment with no change notification. The class assigns it only once, in the
            // constructor.
            set => _showMeasurementPositionButton = value;
        }

        /// <summary>
        /// Property of label for measurement position
        /// </summary>
        public string MeasurementPositionLabel
        {
            get => _measurementPositionLabel;
            set => SetProperty(ref _measurementPositionLabel, value);
        }

        /// <summary>
        /// Command of measurement position
        /// </summary>
        public ICommand MeasurementPositionCommand
        {
            get => _measurementPositionCommand;
        }

        /// <summary>
        /// Property whether visible SimulatedPointer
        /// </summary>
        public bool VisiblitySimulatedPointer
        {
            get => _visiblitySimulatedPointer;
            set => SetProperty(ref _visiblitySimulatedPointer, value);
        }

        /// <summary>
        /// Property whether is SimulatedPointer
        /// </summary>
        public bool IsSimulatedPointer
        {
            get => _isSimulatedPointer;
            // SetSimulatedPointer runs on every assignment, even one that repeats the current
            // value, because it sits outside SetProperty's change check.
            set
            {
                SetProperty(ref _isSimulatedPointer, value);
                SetSimulatedPointer();
            }
        }

        /// <summary>
        /// Property of color for SimulatedPointerText
        /// </summary>
        public SolidColorBrush SimulatedPointerTextColor
        {
            get => _simulatedPointerTextColor;
            set => SetProperty(ref _simulatedPointerTextColor, value);
        }

        /// <summary>
        /// Disposes of the resources held by this object.
        /// </summary>
        public void Dispose()
        {
            // The preview is stopped before the model is disposed, so the model's StopPreview runs
            // on a model that is still live.
            StopPreview();
            this.Model.Dispose();
        }

        /// <summary>
        /// Start preview.
        /// </summary>
        public async void StartPreview()
        {
            try
            {
                // Brightness and Scale are read only when the sliders are shown. Each assignment
                // that changes the value triggers OnPropertyChanged, which writes the converted
                // value back to the model before the preview starts.
                if (VisiblitySlider)
                {
                    // The sensor value is snapped to a level and then written back. For example,
                    // with range 0..100, a sensor value of 50 becomes Fifth, which is converted
                    // back and sent to the device as 55.
                    Brightness = (int)ConvertBrightness(Model.GetBrightness());
                    Scale = (int)Model.GetScale();
                }

                // StartPreview is async void, so any exception other than WelrevelRuntimeException
                // is not caught here and cannot be awaited by the caller.
                await Model.StartPreview(Settings.DrawingUpdateIntervalMsec, Settings.ImageAcquisitionsCount);
            }
            catch (WelrevelRuntimeException hre)
            {
                // Each runtime failure is shown to the user. A lost sensor connection also raises
                // the close event with the same exception.
                _messageWindowRequestHandler?.Invoke(this, CreateMessageWindowRequest(hre));
                if (hre is NoConnectSensorException)
                {
                    _closeEventHandler?.Invoke(this, hre as NoConnectSensorException);
                }
            }
        }

        /// <summary>
        /// Stop preview.
        /// </summary>
        public void StopPreview()
        {
            try
            {
                // Only WelrevelSensorException is shown; other exceptions reach the caller,
                // including from Dispose.
                this.Model.StopPreview();
            }
            catch (WelrevelSensorException hse)
            {
                // The sensor exception becomes a message request for MessageWindowRequestHandler
                // subscribers. Unlike StartPreview, no close event is raised here.
                _messageWindowRequestHandler?.Invoke(this, CreateMessageWindowRequest(hse));
            }
        }

        /// <summary>
        /// Call when you do not need measurement position display.
        /// </summary>
        public void Terminate()
        {
            // Only the pointer-LED strategy returns a request. For a normal finder, or when the
            // LED is on and the model reports that automatic LED off is needed, there is nothing
            // to do.
            WelrevelProcessingRequest ipr = _fi.CreateWelrevelProcessingRequest();
            if (ipr == null)
            {
                return;
            }

            // The measuring-position text means the LED is currently on, so the processing window
            // is raised. The reference-position case (LED off) is ignored here.
            if (ipr.Message == UIConstants.LED_MEASURING_POSITION_TEXT)
            {
                ProcessingRequest.Raise(ipr);
                // Unlike ExecuteMeasurementPosition, a failed response is rethrown to the caller
                // instead of being raised through ExceptionEventHandler.
                if (ipr.GetResponse().IsSuccess == false)
                {
                    throw ipr.GetResponse().Exception;
                }
            }
        }

        /// <summary>
        /// Called when the value of the property has changed.
        /// </summary>
        /// <param name="eventArgs">Event value</param>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // The base call raises PropertyChanged first. The switch then mirrors the two
            // hardware-backed properties into the model on each notified change.
            base.OnPropertyChanged(eventArgs);

            switch (eventArgs.PropertyName)
            {
                case "Brightness":
                    // The int level is cast back to BrightnessEnum and mapped into the sensor's
                    // range. For example, level 3 with range 0..100 becomes 33.
                    this.Model.SetBrightness(ConvertBrightness((BrightnessEnum)Brightness));
                    break;

                case "Scale":
                    // Scale already holds the factor, so no conversion is needed.
                    this.Model.SetScale(Scale);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Set simulated pointer
        /// </summary>
        private void SetSimulatedPointer()
        {
            try
            {
                // The model receives the inverted flag followed by the flag itself, so checking
                // the toggle passes (false, true).
                this.Model.SetSimulatedPointer(!IsSimulatedPointer, IsSimulatedPointer);
            }
            catch (WelrevelRuntimeException hre)
            {
                // Handled the same way as in StartPreview: show the message, and raise the close
                // event when the connection is lost.
                _messageWindowRequestHandler?.Invoke(this, CreateMessageWindowRequest(hre));
                if (hre is NoConnectSensorException)
                {
                    _closeEventHandler?.Invoke(this, hre as NoConnectSensorException);
                }
            }
        }

        /// <summary>
        /// Convert brightness from integer to brightnessEnum
        /// </summary>
        /// <param name="brightnessEnum">The BrightnessEnum value to convert into brightness</param>
        /// <returns>Brightness value that sensor(measuring_device_control) requires.</returns>
        private int ConvertBrightness(BrightnessEnum brightnessEnum)
        {
            int convertBrightness;
            // Maps a level linearly onto the sensor range. The step (max - min) / 9 uses integer
            // division, so it is truncated before it becomes a double. Ninth is pinned to the
            // maximum so the top level reaches it. For example, with range 0..100 the step is 11:
            // Eighth gives 88 and Ninth gives 100.
            int minimumBrightness = Model.GetMinimumBrightness();
            int maximumBrightness = Model.GetMaximumBrightness();
            if (brightnessEnum == BrightnessEnum.Ninth)
            {
                convertBrightness = maximumBrightness;
            }
            else
            {
                // Ten enum members give nine steps between the minimum and the maximum.
                int divideValue = Enum.GetValues(typeof(BrightnessEnum)).Length - 1;
                double coefficient = (maximumBrightness - minimumBrightness) / divideValue;
                convertBrightness = (int)((int)brightnessEnum * coefficient);
                // The result is offset from the minimum. For example, with range 10..110 the step
                // is 11, so Third gives 3 * 11 + 10 = 43.
                convertBrightness += minimumBrightness;
            }

            return convertBrightness;
        }

        /// <summary>
        /// Convert brightness from brightnessEnum to integer
        /// </summary>
        /// <param name="brightness">The brightness value to convert into BrightnessEnum</param>
        /// <returns>BrightnessEnum value that UI component requires.</returns>
        private BrightnessEnum ConvertBrightness(int brightness)
        {
            BrightnessEnum convertBrightness = BrightnessEnum.Zero;
            int minimumBrightness = Model.GetMinimumBrightness();
            int maximumBrightness = Model.GetMaximumBrightness();
            // Any value at or above the maximum is the top level. Below it, the first border
            // (minimum + i * step) that the value does not exceed picks the level, so values round
            // up to the next border.
            if (brightness >= maximumBrightness)
            {
                convertBrightness = BrightnessEnum.Ninth;
            }
            else
            {
                int divideValue = Enum.GetValues(typeof(BrightnessEnum)).Length - 1;
                double coefficient = (maximumBrightness - minimumBrightness) / divideValue;
                for (int i = 0; i < Enum.GetValues(typeof(BrightnessEnum)).Length; i++)
                {
                    double border = (double)minimumBrightness + ((double)i * coefficient);
                    // With range 0..100 (step 11), the borders are 0, 11, 22 and so on up to 99. A
                    // value of 50 passes 44 and stops at 55, giving Fifth. A value at or below the
                    // minimum gives Zero at i = 0.
                    if (brightness <= border)
                    {
                        convertBrightness = (BrightnessEnum)i;
                        break;
                    }
                }
            }

            return convertBrightness;
        }

        /// <summary>
        /// Event for finder image update, if you have a subscription.
        /// </summary>
        /// <param name="source">Event source</param>
        /// <param name="finderImage">Finder image</param>
        private void PreviewFinderImageEvent(object source, Bitmap finderImage)
        {
            // Re-raised with this view model as the sender, passing on the same Bitmap reference
            // the model raised.
            _updatePreviewImageHandler?.Invoke(this, finderImage);
        }

        /// <summary>
        /// Creation of  MessageWindowRequest
        /// </summary>
        /// <param name="exception">Exception to report</param>
        /// <returns>MessageWindowRequest</returns>
        private MessageWindowRequest CreateMessageWindowRequest(WelrevelRuntimeException exception)
        {
            // The title is the localized error label in every branch; only the body depends on the
            // exception.
            string titleString = TheGlobalization.Default.T(LabelTable.ID_ERROR);

            MessageWindowRequest window = null;
            string contentString = string.Empty;
            if (exception is WelrevelSensorException)
            {
                // Camera and no-connect failures get a fixed label chosen by whether the model
                // uses the camera SDK, not the exception's own text.
                if (exception is CameraSensorException || exception is NoConnectSensorException)
                {
                    if (Model.IsUseCameraSdk())
                    {
                        contentString = LabelTable.ID_CAMERA_SENSOR_EXCEPTION;
                    }
                    else
                    {
                        contentString = LabelTable.ID_NO_CONNECT_SENSOR_EXCEPTION;
                    }
                    window = MessageWindowRequest.Error(contentString, titleString);
                }
                else
                {
                    WelrevelSensorException se = exception as WelrevelSensorException;
                    // Without a message ID, the exception's own Message is shown. With one, a
                    // sensor message window combines the localized no-connect text, the error code
                    // and the localized text for that ID.
                    if (se.MessageId.Value == null)
                    {
                        window = MessageWindowRequest.Error(se.Message, titleString);
                    }
                    else
                    {
                        window = SensorMessageWindowRequest.Error(
                            TheGlobalization.Default.T(LabelTable.ID_NO_CONNECT_SENSOR_EXCEPTION),
                            se.ErrorCode,
                            TheGlobalization.Default.T(se.MessageId),
                            titleString);
                    }
                }
            }
            else if (exception != null)
            {
                // A runtime exception that is not a sensor exception is shown with the
                // camera-sensor label.
                window = MessageWindowRequest.Error(LabelTable.ID_CAMERA_SENSOR_EXCEPTION, titleString);
            }
            else
            {
                window = MessageWindowRequest.Error(exception.Message, titleString);
            }

            return window;
        }

        /// <summary>
        /// Execute measurement position.
        /// </summary>
        private void ExecuteMeasurementPosition()
        {
            // Returns early when there is no request: a normal finder, or an LED that is on while
            // automatic LED off applies.
            WelrevelProcessingRequest ipr = _fi.CreateWelrevelProcessingRequest();
            if (ipr == null)
            {
                return;
            }

            try
            {
                // Preview bitmaps are suspended while the processing window runs. The finally
                // block restores them whether the request succeeds, fails or throws.
                this.Model.SetAvailablePreviewBitmap(false);
                ProcessingRequest.Raise(ipr);
                if (ipr.GetResponse().IsSuccess == false)
                {
                    // A failed response is reported through ExceptionEventHandler. The return
                    // skips refreshing the label and enabled states, but the finally block still
                    // runs first.
                    _exceptionEventHandler?.Invoke(this, ipr.GetResponse().Exception);
                    return;
                }
            }
            finally
            {
                this.Model.SetAvailablePreviewBitmap(true);
            }

            // After success the label and both enabled states are re-read from the model's current
            // values, since the pointer LED state drives them.
            MeasurementPositionLabel = Model.GetMeasurementPositionLabel();
            CanExecuteCaptureImage = _fi.GetCaptureImageEnabledCurrentValue();
            IsEnabledSlider = _fi.GetSliderEnabledCurrentValue();
        }

        /// <summary>
        /// Create finder image.
        /// </summary>
        /// <param name="model">Finder image model</param>
        /// <returns>Finder image</returns>
        private IFinderImage CreateFinderImage(FinderImageModel model)
        {
            IFinderImage fi = null;

            // Chosen once. With a pointer LED, control states follow the LED. Otherwise every
            // control is enabled and no processing request is ever created.
            if (model.IsUsePointerLed())
            {
                fi = new PointerLedFinderImage(model);
            }
            else
            {
                fi = new NormalFinderImage(model);
            }

            return fi;
        }

        /// <summary>
        /// Initialize the components enabled.
        /// </summary>
        /// <param name="fi">Finder image</param>
        private void InitializeComponentEnabled(IFinderImage fi)
        {
            // Initial values come from the strategy: true for a normal finder, the current LED
            // state for a pointer-LED finder.
            CanExecuteCaptureImage = fi.GetCaptureImageEnabledInitialValue();
            IsEnabledSlider = fi.GetSliderEnabledInitialValue();
        }

        /// <summary>
        /// Refresh components enabled.
        /// </summary>
        public void RefreshComponentEnabled()
        {
            // Re-reads the initial values from the same strategy. For a pointer-LED finder this
            // reflects the LED state at the moment of the call.
            InitializeComponentEnabled(_fi);
        }

        /// <summary>
        /// Group object for managing finder setting value.
        /// </summary>
        public class FinderControlSettings
        {
            /// <summary>
            /// Value indicating unlimited number of times of fetching images.
            /// </summary>
            public static readonly int IMAGEACQUISITIONSCOUNT_UNLIMIT = -1;

            /// <summary>
            /// Constructor.
            /// </summary>
            public FinderControlSettings()
            {
                // Defaults are no capture button, a 100 ms drawing interval, a 480 x 480 image and
                // unlimited acquisitions (-1). The interval and the count are what StartPreview
                // passes to the model.
                this.IsUseCaptureButton = false;
                this.DrawingUpdateIntervalMsec = 100;
                this.ImageWidth = 480;
                this.ImageHeight = 480;
                this.ImageAcquisitionsCount = FinderControlSettings.IMAGEACQUISITIONSCOUNT_UNLIMIT;
            }

            /// <summary>
            /// Property whether to use take a portrait-button.
            /// </summary>
            public bool IsUseCaptureButton { get; set; }

            /// <summary>
            /// Property of update interval of finder image (millisecond).
            /// </summary>
            public int DrawingUpdateIntervalMsec { get; set; }

            /// <summary>
            /// Property of width of finder image.
            /// </summary>
            public int ImageWidth { get; set; }

            /// <summary>
            /// Property of height of finder image.
            /// </summary>
            public int ImageHeight { get; set; }

            /// <summary>
            /// Property of the number of times to get image.
            /// </summary>
            public int ImageAcquisitionsCount { get; set; }
        }

        /// <summary>
        /// Strategy for the two finder kinds. The Initial methods feed InitializeComponentEnabled,
        /// the Current methods feed the refresh after a measurement-position request, and
        /// CreateWelrevelProcessingRequest decides whether that request happens at all.
        /// </summary>
        private interface IFinderImage
        {
            /// <summary>
            /// 初期値キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            bool GetCaptureImageEnabledInitialValue();

            /// <summary>
            /// 初期値スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            bool GetSliderEnabledInitialValue();

            /// <summary>
            /// キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            bool GetCaptureImageEnabledCurrentValue();

            /// <summary>
            /// スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            bool GetSliderEnabledCurrentValue();

            /// <summary>
            /// プロセス要求作成
            /// </summary>
            /// <returns>プロセス要求</returns>
            WelrevelProcessingRequest CreateWelrevelProcessingRequest();
        }

        /// <summary>
        /// Finder without a pointer LED. All controls stay enabled and no processing request is
        /// produced, so the measurement-position command and Terminate return at once.
        /// </summary>
        private class NormalFinderImage : IFinderImage
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public NormalFinderImage(FinderImageModel model)
            {
            }

            /// <summary>
            /// 初期値キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetCaptureImageEnabledInitialValue()
            {
                return true;
            }

            /// <summary>
            /// 初期値スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetSliderEnabledInitialValue()
            {
                return true;
            }

            /// <summary>
            /// キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetCaptureImageEnabledCurrentValue()
            {
                return true;
            }

            /// <summary>
            /// スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetSliderEnabledCurrentValue()
            {
                return true;
            }

            /// <summary>
            /// プロセス要求作成
            /// </summary>
            /// <returns>プロセス要求</returns>
            public WelrevelProcessingRequest CreateWelrevelProcessingRequest()
            {
                return null;
            }
        }

        private class PointerLedFinderImage : IFinderImage
        {
            FinderImageModel _finderImageModel;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public PointerLedFinderImage(FinderImageModel model)
            {
                _finderImageModel = model;
            }

            /// <summary>
            /// 初期値キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetCaptureImageEnabledInitialValue()
            {
                // The initial value is the current LED state, so start-up and later refreshes
                // enable controls by the same rule.
                return GetCaptureImageEnabledCurrentValue();
            }

            /// <summary>
            /// 初期値スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetSliderEnabledInitialValue()
            {
                return GetSliderEnabledCurrentValue();
            }

            /// <summary>
            /// キャプチャ画像有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetCaptureImageEnabledCurrentValue()
            {
                // Capture and the slider are both enabled only while the pointer LED is on.
                return _finderImageModel.IsPointerLedOn();
            }

            /// <summary>
            /// スライダ有効取得
            /// </summary>
            /// <returns>有効無効</returns>
            public bool GetSliderEnabledCurrentValue()
            {
                return _finderImageModel.IsPointerLedOn();
            }

            /// <summary>
            /// プロセス要求作成
            /// </summary>
            /// <returns>プロセス要求</returns>
            public WelrevelProcessingRequest CreateWelrevelProcessingRequest()
            {
                string message = string.Empty;
                // LED on with automatic LED off needed yields no request. LED on otherwise asks
                // for the measuring-position confirmation, and LED off asks for the
                // reference-position one.
                if (_finderImageModel.IsPointerLedOn())
                {
                    if (_finderImageModel.IsNecessaryAutoLedOff())
                    {
                        return null;
                    }

                    message = UIConstants.LED_MEASURING_POSITION_TEXT;
                }
                else
                {
                    message = UIConstants.LED_REFERENCE_POSITION_TEXT;
                }

                // The attached command calls the model's ExecuteMeasurementPosition, so the raised
                // processing request can run that step.
                return new WelrevelProcessingRequest()
                {
                    Title = UIConstants.LED_CONFIRM_TITLE,
                    Message = message,
                    Command = new DelegateCommand(ExecuteMeasurementPosition)
                };
            }

            private void ExecuteMeasurementPosition()
            {
                _finderImageModel.ExecuteMeasurementPosition();
            }
        }
    }
}
