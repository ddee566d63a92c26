/*
 * View model for an interval measurement screen. Constructing it starts the model's run at once.
 * The model reports each step through IntervalMeasurementRunningHandler, which copies counts,
 * durations and progress into bindable properties. Cancel forwards to the model and sets
 * IsCanceled. Close raises CloseView for the hosting view to act on, and it also fires
 * automatically when an interval-mode run finishes.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Model;
using Prism.Commands;
using System;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    public class IntervalMeasurementViewModel : ViewModelBase
    {
        private IntervalMeasurementModel _model;

        private double _progress;

        private int _completedTimes;

        private int _intervalTimes;

        private string _intervalSpan;

        private string _remainIntervalSpan;

        private string _remainIntervalSpanColor;

        private string _message;

        private bool _isCanceled;

        /// <summary>
        /// Raised only through CloseCommand. With no subscriber the null-conditional call does
        /// nothing.
        /// </summary>
        public event EventHandler<EventArgs> CloseView;

        public ICommand RequestCancel { get; }

        public ICommand RequestRun { get; }

        public ICommand CloseCommand { get; private set; }

        public double Progress
        {
            get => _progress;
            set
            {
                SetProperty(ref _progress, value);
            }
        }

        public int CompletedTimes
        {
            get => _completedTimes;
            set
            {
                SetProperty(ref _completedTimes, value);
            }
        }

        public int IntervalTimes
        {
            get => _intervalTimes;
            set
            {
                SetProperty(ref _intervalTimes, value);
            }
        }

        public string IntervalSpan
        {
            get => _intervalSpan;
            set
            {
                SetProperty(ref _intervalSpan, value);
            }
        }

        public string RemainIntervalSpan
        {
            get => _remainIntervalSpan;
            set
            {
                SetProperty(ref _remainIntervalSpan, value);
            }
        }

        public string RemainIntervalSpanColor
        {
            get => _remainIntervalSpanColor;
            set
            {
                SetProperty(ref _remainIntervalSpanColor, value);
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                SetProperty(ref _message, value);
            }
        }

        /// <summary>
        /// The setter is private, and only RequestCancel sets it to true. Nothing resets it after
        /// construction.
        /// </summary>
        public bool IsCanceled
        {
            get => _isCanceled;
            private set
            {
                SetProperty(ref _isCanceled, value);
            }
        }

        public IntervalMeasurementViewModel(IntervalMeasurementModel model)
        {
            _model = model;

            RequestRun = new DelegateCommand(() =>
            {
                // The handler is given to the model as the callback that receives progress info
                // for each step.
                _model.RunAsync(IntervalMeasurementRunningHandler, 1000L);
            });

            RequestCancel = new DelegateCommand(() =>
            {
                _model.RequestCancel();
                IsCanceled = true;
            });

            CloseCommand = new DelegateCommand(() =>
            {
                CloseView?.Invoke(this, EventArgs.Empty);
            });

            // These are initialised before the run starts, so bindings begin at zero progress and
            // not canceled.
            Progress = 0.0d;

            IsCanceled = false;
            RequestRun.Execute(null);
        }

        public void IntervalMeasurementRunningHandler(object sender, EventArgs e)
        {
            // The model passes its info object as sender rather than in the EventArgs. The check
            // is an exact type match, so any other sender, including a subclass of the info type,
            // is ignored.
            if (sender.GetType() != typeof(IntervalMeasurementModel.IntervalMeasurementEventInfo))
            {
                return;
            }

            IntervalMeasurementModel.IntervalMeasurementEventInfo info = (IntervalMeasurementModel.IntervalMeasurementEventInfo)sender;

            PropertiesChange(info);
        }

        private void PropertiesChange(IntervalMeasurementModel.IntervalMeasurementEventInfo info)
        {
            CompletedTimes = info.CompleteTimes;
            IntervalTimes = info.IntervalTimes;
            // Formatted as hours, minutes and seconds; for example, 90,000 ms becomes "00:01:30".
            IntervalSpan = TimeSpan.FromMilliseconds(info.IntervalSpanMilliseconds).ToString(@"hh\:mm\:ss");
            RemainIntervalSpan = TimeSpan.FromMilliseconds(info.RemainIntervalSpanMilliseconds).ToString(@"hh\:mm\:ss");
            // Converting to double avoids integer division. For example, 3 of 4 gives 3 / 4.0 *
            // 100 = 75. If IntervalTimes is 0 and nothing is completed, the result is NaN.
            Progress = (info.CompleteTimes / Convert.ToDouble(info.IntervalTimes)) * 100.0d;

            // The run counts as finished when the completed count reaches the total.
            if (info.CompleteTimes == info.IntervalTimes)
            {
                // Interval mode closes the view itself; the other mode stays open and shows a
                // completion message.
                if (info.IntervalMode == true)
                {
                    CloseCommand.Execute(null);
                }
                else
                {
                    Message = TheGlobalization.Default.T((IDString)"IDS_LIBS_SENSOR_INTERVAL_MEASUREMENT_STATE_COMPLETE_BY_AS_SOON_AS_POSSIBLE");
                }
            }
            else
            {
                // While running, interval mode shows the remaining time in black with no message.
                // The as-soon-as-possible mode shows it in red with a running message.
                if (info.IntervalMode == true)
                {
                    RemainIntervalSpanColor = "#000000";
                    Message = string.Empty;
                }
                else
                {
                    RemainIntervalSpanColor = "#FF0000";
                    Message = TheGlobalization.Default.T((IDString)"IDS_LIBS_SENSOR_INTERVAL_MEASUREMENT_STATE_RUNNING_BY_AS_SOON_AS_POSSIBLE");
                }
            }
        }
    }
}
