/*
 * Gives tilt detection its own exception type; both constructors only pass their values to
 * WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class TiltDetectedSensorException : WelrevelSensorException
    {
        public TiltDetectedSensorException(string message) : base(message) { }
        public TiltDetectedSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
