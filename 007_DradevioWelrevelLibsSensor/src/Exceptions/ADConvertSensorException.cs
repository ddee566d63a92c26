/*
 * Gives callers a distinct WelrevelSensorException subtype to throw and catch; both constructors
 * only forward a message, or a message with an IDString id and error code.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class ADConvertSensorException : WelrevelSensorException
    {
        public ADConvertSensorException(string message)
           : base(message)
        {
        }

		public ADConvertSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
