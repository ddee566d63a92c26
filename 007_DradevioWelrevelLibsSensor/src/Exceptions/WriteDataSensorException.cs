/*
 * Own exception type for a failed data write; both constructors forward to WelrevelSensorException
 * unchanged.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class WriteDataSensorException : WelrevelSensorException
    {
        public WriteDataSensorException(string message) : base(message) { }
        public WriteDataSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
