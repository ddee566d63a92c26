/*
 * Reports measured data that cannot be handled and may carry a reason. The reason is set only
 * through the constructor that takes one.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    public class UnhandledMeasuredDataException : WelrevelSensorException
    {
        /// <summary>
        /// Stays at Unknwon, the enum's zero value, unless the (reason, message) constructor
        /// assigns it.
        /// </summary>
        private ReasonEnum _reason;
        public UnhandledMeasuredDataException(string message) : base(message) { }
        public UnhandledMeasuredDataException(ReasonEnum reason, string message)
            : base(message)
        {
            _reason = reason;
        }
        public UnhandledMeasuredDataException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }

        public enum ReasonEnum
        {
            Unknwon,
            GlossOnly
        }
    }
}
