/*
 * Separate type for a missed Xe lamp flash; both constructors only pass their values to
 * WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class XeLampFlashMissSensorException : WelrevelSensorException
    {
        public XeLampFlashMissSensorException(string message) : base(message) { }
        public XeLampFlashMissSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
