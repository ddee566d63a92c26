/*
 * Gives this sensor failure a type of its own for catch filters; both constructors pass a message,
 * or message, IDString id and error code, up to WelrevelSensorException.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
	public class CommunicationSensorException : WelrevelSensorException
    {
        public CommunicationSensorException(string message)
           : base(message)
        {
        }

		public CommunicationSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
