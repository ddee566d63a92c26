/*
 * A catchable subtype of WelrevelSensorException with no members of its own; each constructor
 * forwards its message, and optionally an IDString id and error code, upward.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CalculateColorSensorException : WelrevelSensorException
    {
        public CalculateColorSensorException(string message)
           : base(message)
        {
        }

		public CalculateColorSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
