/*
 * Separate type for a white calibration done in the wrong procedure; both constructors forward
 * their values to WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class WhiteCalibrationIncorrectProcedureSensorException : WelrevelSensorException
    {
        public WhiteCalibrationIncorrectProcedureSensorException(string message) : base(message) { }
        public WhiteCalibrationIncorrectProcedureSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
