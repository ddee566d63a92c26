/*
 * Declares a WelrevelSensorException subtype that adds no state; each constructor passes a
 * message, or a message plus IDString id and error code, to the base.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	public class BatteryVolLowSensorException : WelrevelSensorException
    {
        public BatteryVolLowSensorException(string message)
           : base(message)
        {
        }

		public BatteryVolLowSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
