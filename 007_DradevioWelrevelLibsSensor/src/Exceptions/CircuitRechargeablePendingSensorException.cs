/*
 * Lets handlers single out this condition by catching its own WelrevelSensorException subtype;
 * both constructors forward a message, optionally with an IDString id and an error code.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CircuitRechargeablePendingSensorException : WelrevelSensorException
    {
        public CircuitRechargeablePendingSensorException(string message)
           : base(message)
        {
        }

		public CircuitRechargeablePendingSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
