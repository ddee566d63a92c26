/*
 * Reports fixed capabilities of this device and keeps no state. Jobs can be written and a camera
 * device is present, but the LED cannot be switched on by hand.
 */
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public class CM17dCapabilityOnDeviceCondition : ISensorCapabilityOnDeviceCondition
    {
        public CM17dCapabilityOnDeviceCondition()
        {
        }

        public bool CanWriteJob()
        {
            return true;
        }

        public bool ExistsCameraDevice()
        {
            return true;
        }

        /*
         * 手動点灯の機器ではない。
         */
        public bool CanTurnOnLed()
        {
            return false;
        }
    }
}
