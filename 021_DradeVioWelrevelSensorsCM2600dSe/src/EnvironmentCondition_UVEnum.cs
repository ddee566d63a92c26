namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Public UV values Normal 0, Cut 1 and Adjust 2, matching the internal UV enums.
    /// </summary>
    public enum EnvironmentCondition_UVEnum : int
    {
        Normal,
        Cut,
        Adjust
    }
}
