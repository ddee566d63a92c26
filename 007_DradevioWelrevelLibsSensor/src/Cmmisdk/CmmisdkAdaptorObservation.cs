/*
 * Wraps the sensor adaptor so the view finder switches itself off after a fixed idle time. Connect
 * opens the port and builds the adaptor. Every finder or measurement image request, and each
 * measurement that saves an image, turns the finder on if needed and restarts a one-shot timer.
 * When the timer elapses it calls SetFinderEnable with OFF, which also updates the shared
 * SensorStatus and stops the timer; explicit on/off calls keep that flag and the timer in step as
 * well.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using Dradevio.CMMISDK.API;
using Timer = System.Timers.Timer;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// ファインダーを一定時間後に自動でOFFにするアダプタ
    /// </summary>
    public class CmmisdkAdaptorObservation : CmmisdkAdaptor
    {
        private Timer _timer = null;
        private double _interval = 0;
        private Action _actionOnTimerEvent = null;
        private SensorStatus _sensorStatus = null;

        /// <summary>
        /// センサーのポートを接続します
        /// 最初に一度だけ実行してください。
        /// </summary>
        /// <param name="status">センサーの状態</param>
        /// <param name="portName">使用するポート番号。</param>
        /// <param name="interval">ファインダーを自動でOFFにするまでの時間[ms]</param>
        public static CmmisdkAdaptorObservation Connect(ref SensorStatus status, string portName, double interval = 30 * 60 * 1000)
        {
            // The port connection runs before construction, so the base constructor receives the
            // instrument number that ConnectMain produced.
            CmmisdkAdaptor.ConnectMain(portName, out int instrumentNo);

            // The default interval is 30 * 60 * 1000 ms, that is 30 minutes.
            return new CmmisdkAdaptorObservation(ref status, portName, instrumentNo, interval);
        }

        private CmmisdkAdaptorObservation(ref SensorStatus status, string portName, int instrumentNo, double interval)
            : base(portName, instrumentNo)
        {
            this._actionOnTimerEvent = this.SetFinderDisable;
            // The object the caller passed is stored, so later IsViewFinderActive updates are seen
            // through the caller's reference; reassigning the caller's variable afterwards has no
            // effect here.
            this._sensorStatus = status;
            this._interval = interval;
            this.InitializeTimer();
        }

        public override void Dispose()
        {
            if (this._timer != null)
            {
                this._timer.Dispose();
                this._timer = null;
            }
            base.Dispose();
        }

        public override CmmisdkAdaptor.ResultCodeEnum SetFinderEnable(_CMMISDK_OnOff enableValue)
        {
            var retCode = base.SetFinderEnable(enableValue);

            // The flag is read back with GetFinderStatus rather than taken from enableValue, so it
            // reflects the reported state after the switch.
            this.UpdateSensorStatus();

            if (enableValue == _CMMISDK_OnOff.ON)
            {
                this.ResetTimer().Start();
            }
            else
            {
                this.StopTimer();
            }

            return retCode;
        }


        public override CmmisdkAdaptor.ResultCodeEnum GetFinderImage(out CMMISDK_FinderImage finderImage)
        {
            if (this.GetFinderStatus() == _CMMISDK_OnOff.OFF)
            {
                // Calls the base directly, so this turn-on skips the override's status update and
                // timer handling; the timer is restarted on the next line instead.
                base.SetFinderEnable(_CMMISDK_OnOff.ON);
            }
            // Restarting on each request pushes the automatic switch-off back by a full interval
            // from the latest image fetch.
            this.ResetTimer().Start();
            return base.GetFinderImage(out finderImage);
        }

        public override CmmisdkAdaptor.ResultCodeEnum GetMeasurementImage(out CMMISDK_FinderImage measurementImage)
        {
            if (this.GetFinderStatus() == _CMMISDK_OnOff.OFF)
            {
                base.SetFinderEnable(_CMMISDK_OnOff.ON);
            }
            this.ResetTimer().Start();
            return base.GetMeasurementImage(out measurementImage);
        }

        public CmmisdkAdaptor.ResultCodeEnum Measure(int timeoutTimeMs, bool isSaveMeasurementImage)
        {
            // Only image-saving measurements touch the finder and the timer; a plain measurement
            // leaves both as they are.
            if (isSaveMeasurementImage)
            {
                if (this.GetFinderStatus() == _CMMISDK_OnOff.OFF)
                {
                    this.SetFinderEnable(_CMMISDK_OnOff.ON);
                }
                this.ResetTimer().Start();
            }
            return base.Measure(timeoutTimeMs);
        }

        private Timer InitializeTimer()
        {
            if (this._timer != null)
            {
                this._timer.Stop();
                this._timer.Dispose();
            }
            this._timer = new Timer(this._interval);
            this._timer.Elapsed += this.OnTimerEvent;
            // AutoReset false makes the timer one-shot: Enabled turns false when Elapsed fires,
            // which OnTimerEvent relies on.
            this._timer.AutoReset = false;

            return this._timer;
        }


        private void StopTimer()
        {
            this._timer.Stop();
        }

        private Timer ResetTimer()
        {
            // Reassigning Interval restarts the countdown if the timer is already running, so
            // ResetTimer().Start() works whether or not the timer was stopped.
            this._timer.Interval = this._interval;
            this._timer.AutoReset = false;

            return this._timer;
        }

        private void OnTimerEvent(Object source, System.Timers.ElapsedEventArgs args)
        {
            // Elapsed runs on a thread-pool thread and can still be raised after a restart; a
            // one-shot timer that is Enabled again means a newer countdown is pending, so the
            // finder must stay on.
            if (this._timer.Enabled)
            {
                // already restarted
                return;
            }
            try
            {
                this._actionOnTimerEvent?.Invoke();
            }
            catch (WelrevelNoSensorException)
            {
                // when the sensor has been removed, just ignore. Exception's already recorded
            }
            catch (Exception)
            {
                // Any other failure is rethrown from the timer callback thread.
                throw ;
            }
        }

        private void UpdateSensorStatus()
        {
            if (this._sensorStatus != null)
            {
                this._sensorStatus.IsViewFinderActive = (this.GetFinderStatus() == _CMMISDK_OnOff.ON);
                return;
            }
            //sensorStatus is invalid: there is no status to update
        }

        private void SetFinderDisable()
        {
            // Goes through the override so the status flag is refreshed and the timer stopped
            // together with the finder.
            this.SetFinderEnable(_CMMISDK_OnOff.OFF);
        }
    }
}
