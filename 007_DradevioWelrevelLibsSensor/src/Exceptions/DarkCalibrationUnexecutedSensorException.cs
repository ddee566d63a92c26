/*
 * Distinct WelrevelSensorException subtype adding nothing beyond its type; its constructors pass a
 * message alone or a message, IDString id and error code to the base.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class DarkCalibrationUnexecutedSensorException : WelrevelSensorException
    {
        public DarkCalibrationUnexecutedSensorException(string message)
           : base(message)
        {
        }

		public DarkCalibrationUnexecutedSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
