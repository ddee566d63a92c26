/*
 * Gives timeouts a distinct exception type; both constructors forward everything to
 * WelrevelSensorException unchanged.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class TimeoutSensorException : WelrevelSensorException
    {
        public TimeoutSensorException(string message) : base(message) { }
        public TimeoutSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
