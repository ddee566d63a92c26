/*
 * Distinct type for a user calibration not yet executed; both constructors only pass values to the
 * base class.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UserCalibrationUnexecutedSensorException : WelrevelSensorException
    {
        public UserCalibrationUnexecutedSensorException(string message) : base(message) { }
        public UserCalibrationUnexecutedSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
