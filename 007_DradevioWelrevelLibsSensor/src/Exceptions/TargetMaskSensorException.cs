namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// Raised for a target mask fault; all fields come from WelrevelSensorException, so catch it
    /// alongside that base.
    /// </summary>
    public class TargetMaskSensorException : WelrevelSensorException
    {
        public TargetMaskSensorException(string message) : base(message) { }
        public TargetMaskSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
