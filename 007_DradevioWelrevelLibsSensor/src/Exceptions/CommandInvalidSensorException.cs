/*
 * Distinct exception type under WelrevelSensorException with no added members; each constructor
 * hands its message, and optionally an IDString id and error code, to the base.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CommandInvalidSensorException : WelrevelSensorException
    {
        public CommandInvalidSensorException(string message)
           : base(message)
        {
        }

		public CommandInvalidSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
