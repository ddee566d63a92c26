namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// Raised when the finder image cannot be obtained; no state beyond what WelrevelSensorException
    /// holds.
    /// </summary>
    public class UnableGetFinderImageSensorException : WelrevelSensorException
    {
        public UnableGetFinderImageSensorException(string message) : base(message) { }
        public UnableGetFinderImageSensorException(string message, Infrastructure.IDString messageId, string errorCode) : base(message, messageId, errorCode) { }
    }
}
