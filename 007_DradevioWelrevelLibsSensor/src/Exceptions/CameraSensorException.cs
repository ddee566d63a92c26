/*
 * Separates this failure from other sensor errors by type only; each constructor forwards a
 * message, or a message with IDString id and error code, to WelrevelSensorException.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{

    public class CameraSensorException : WelrevelSensorException
    {
        public CameraSensorException(string message)
           : base(message)
        {
        }

		public CameraSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
