/*
 * WelrevelSensorException subtype with no extra state; each constructor forwards either a message
 * or a message with an IDString id and error code to the base constructor.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class ConnectFailedSensorException : WelrevelSensorException
    {
        public ConnectFailedSensorException(string message)
           : base(message)
        {
        }

		public ConnectFailedSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
