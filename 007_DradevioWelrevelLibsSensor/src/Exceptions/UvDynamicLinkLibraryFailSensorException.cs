/*
 * Distinct type for a failure in the UV dynamic link library; both constructors forward to
 * WelrevelSensorException.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UvDynamicLinkLibraryFailSensorException : WelrevelSensorException
    {
        public UvDynamicLinkLibraryFailSensorException(string message) : base(message) { }
        public UvDynamicLinkLibraryFailSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
