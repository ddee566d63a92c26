/*
 * Provides a separate WelrevelSensorException type for this calibration fault so callers can catch
 * it on its own; both constructors forward a message, optionally with IDString id and error code.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class DarkCalibrationIncorrectProcedureSensorException : WelrevelSensorException
    {
        public DarkCalibrationIncorrectProcedureSensorException(string message)
           : base(message)
        {
        }

		public DarkCalibrationIncorrectProcedureSensorException(string message, IDString messageId, string errorCode) : base(message, messageId, errorCode)
        {
        }
	}
}
