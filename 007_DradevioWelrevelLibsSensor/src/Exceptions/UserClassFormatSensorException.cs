/*
 * Flags a user class format problem with its own type; both constructors forward to
 * WelrevelSensorException unchanged.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UserClassFormatSensorException : WelrevelSensorException
    {
        public UserClassFormatSensorException(string message) : base(message) { }
        public UserClassFormatSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
