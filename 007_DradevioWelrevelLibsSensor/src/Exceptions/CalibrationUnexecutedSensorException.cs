/*
 * Distinct WelrevelSensorException subtype carrying nothing extra; its constructors pass either a
 * message alone or a message, IDString id and error code straight to the base.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CalibrationUnexecutedSensorException : WelrevelSensorException
    {
        public CalibrationUnexecutedSensorException(string message)
           : base(message)
        {
        }

		public CalibrationUnexecutedSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
