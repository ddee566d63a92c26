/*
 * Lets code raise and filter this specific sensor failure by type; construction only hands the
 * message, or message, IDString id and error code, to WelrevelSensorException.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CalculationSensorException : WelrevelSensorException
    {
        public CalculationSensorException(string message)
           : base(message)
        {
        }

		public CalculationSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
