/*
 * Separate exception type for UUID faults; both constructors pass their values straight to
 * WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UuidSensorException : WelrevelSensorException
    {
        public UuidSensorException(string message) : base(message) { }
        public UuidSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
