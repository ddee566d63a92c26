/*
 * Marks this sensor fault with its own exception type; the constructors only forward a message, or
 * a message plus IDString id and error code, to WelrevelSensorException.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class ClockAbnormalSensorException : WelrevelSensorException
    {
        public ClockAbnormalSensorException(string message)
           : base(message)
        {
        }

		public ClockAbnormalSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
