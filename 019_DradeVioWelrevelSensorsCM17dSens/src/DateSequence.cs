namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Index of each part in the SDK's date array: year, month, day, hour, minute, second.
    /// </summary>
    public enum DateSequence
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second
    }
}
