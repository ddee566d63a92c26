/*
 * Distinct type for a user index that is not registered; both constructors forward everything to
 * WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UserIndexNotRegisteredSensorException : WelrevelSensorException
    {
        public UserIndexNotRegisteredSensorException(string message) : base(message) { }
        public UserIndexNotRegisteredSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
