/*
 * Own type for a user index format problem; both constructors only pass message, message ID and
 * error code on.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UserIndexFormatSensorException : WelrevelSensorException
    {
        public UserIndexFormatSensorException(string message) : base(message) { }
        public UserIndexFormatSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
