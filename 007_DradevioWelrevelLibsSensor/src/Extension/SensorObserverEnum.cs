#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Observer
    /// </summary>
    public enum SensorObserverEnum
    {
        /// <summary>
        /// Implicit values, so Deg2 is 0 and Deg10 is 1.
        /// </summary>
        Deg2,         // 2deg
        Deg10,        // 10deg
    }
}
