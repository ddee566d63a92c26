/*
 * Takes a sensor out of remote trigger mode for the lifetime of the object and puts it back on
 * Dispose, so it wraps work in a using block. The constructor records the mode and ends it;
 * Dispose calls the supplied restore action only if the mode was on and the sensor is still a
 * real, connected one. Both steps run while a waiter instance from the factory is held, and
 * runtime errors are logged and rethrown.
 */
using DradeVio.Welrevel.Libs.Sensor;
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core
{
    public class TriggerModeResetter : IDisposable
    {
        private ISensor _sensor;
        private bool _wasRemoteTriggerMode;
        private Action _restoreTriggerAction;
        private IWaiterFactory _waiterFactory;

        public TriggerModeResetter(ISensor sensor, Action startTriggerAction, IWaiterFactory factory)
        {
            // With a null sensor nothing is stored or changed, and Dispose then returns at once.
            if (sensor == null)
            {
                return;
            }
            _waiterFactory = factory;
            _sensor = sensor;
            _restoreTriggerAction = startTriggerAction;

            try
            {
                using (_waiterFactory.CreateInstance())
                {
                    _wasRemoteTriggerMode = _sensor.Status.IsRemoteTriggerMode;
                    if (_wasRemoteTriggerMode)
                    {
                        _sensor.EndSensorTriggerMeasurementMode();
                    }
                }
            }
            catch (WelrevelRuntimeException ex)
            {
                TheLogger.Error("Failed to end in TriggerResetter");
                TheLogger.Error(ex.Message);
                throw;
            }
        }

        public void Disconnect()
        {
            // Swapping in the null sensor makes Dispose skip the restore action, for use once the
            // connection is gone.
            _sensor = NullSensor.Instance;
        }

        public void Dispose()
        {
            if (_sensor == null)
            {
                return;
            }
            try
            {
                using (_waiterFactory.CreateInstance())
                {
                    if (_wasRemoteTriggerMode && _sensor != null && !(_sensor is NullSensor) && _sensor.CheckConnection())
                    {
                        _restoreTriggerAction.Invoke();
                    }
                }
            }
            catch (WelrevelRuntimeException ex)
            {
                TheLogger.Error("Failed to restore trigger in TriggerResetter");
                TheLogger.Error(ex.Message);
                throw;
            }
        }
    }
}
