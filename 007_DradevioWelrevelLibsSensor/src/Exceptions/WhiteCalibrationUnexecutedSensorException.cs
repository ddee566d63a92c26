/*
 * Distinct type for a white calibration not yet executed; both constructors pass message, message
 * ID and error code on.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class WhiteCalibrationUnexecutedSensorException : WelrevelSensorException
    {
        public WhiteCalibrationUnexecutedSensorException(string message) : base(message) { }
        public WhiteCalibrationUnexecutedSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
