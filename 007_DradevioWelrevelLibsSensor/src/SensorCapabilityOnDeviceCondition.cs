
namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// To configure the ability for the control ofSensor which changes dynamically according to the device communication status.
    /// </summary>
    public sealed class SensorCapabilityOnDeviceCondition : ISensorCapabilityOnDeviceCondition
    {
        /// <summary>
        /// Whether the camera is existent or not.
        /// </summary>
        public bool ExistsCameraDevice()
        {
            // This always returns false, so callers treat every device as having no camera,
            // whatever the InnerCamera or ExternalCamera flags say.
            return false;
        }

        /// <summary>
        /// Whether the Sensor can be written with Job data at the moment.
        /// </summary>
        public bool CanWriteJob()
        {
            // This always returns false, so any job write that checks this method is refused.
            return false;
        }

        /// <summary>
        /// Whether the Sensor can turn on Point LED at the moment.
        /// </summary>
        public bool CanTurnOnLed()
        {
            // This always returns false, even when PointerLed is true, so the Point LED cannot be
            // turned on through this check.
            return false;
        }
    }
}
