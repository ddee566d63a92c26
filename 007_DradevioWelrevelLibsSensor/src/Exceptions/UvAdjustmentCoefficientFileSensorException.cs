/*
 * Own type for a UV adjustment coefficient file problem; both constructors only forward message,
 * message ID and error code.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UvAdjustmentCoefficientFileSensorException : WelrevelSensorException
    {
        public UvAdjustmentCoefficientFileSensorException(string message) : base(message) { }
        public UvAdjustmentCoefficientFileSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
