/*
 * Adds a separate WelrevelSensorException type for this calibration failure so handlers can catch
 * it alone; both constructors forward a message, optionally with an IDString id and error code.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class CalibrationIncorrectProcedureSensorException : WelrevelSensorException
    {
        public CalibrationIncorrectProcedureSensorException(string message)
           : base(message)
        {
        }

		public CalibrationIncorrectProcedureSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
