/*
 * A WelrevelSensorException subtype that holds no state of its own; both constructors pass the
 * message, and optionally an IDString id and error code, to the base class.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class ChargingCircuitSensorException : WelrevelSensorException
    {
        public ChargingCircuitSensorException(string message)
           : base(message)
        {
        }

		public ChargingCircuitSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
