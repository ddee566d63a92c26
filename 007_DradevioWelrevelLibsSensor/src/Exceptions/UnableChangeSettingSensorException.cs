/*
 * Marks a failed setting change with its own type; both constructors only forward message, message
 * ID and error code.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UnableChangeSettingSensorException : WelrevelSensorException
    {
        public UnableChangeSettingSensorException(string message) : base(message) { }
        public UnableChangeSettingSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
