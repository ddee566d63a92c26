/*
 * Separate type for a user calibration done in the wrong procedure; both constructors forward
 * their values to WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UserCalibrationIncorrectProcedureSensorException : WelrevelSensorException
    {
        public UserCalibrationIncorrectProcedureSensorException(string message) : base(message) { }
        public UserCalibrationIncorrectProcedureSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
