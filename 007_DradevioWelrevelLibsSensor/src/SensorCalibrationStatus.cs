namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Calibration stage status.
    /// </summary>
    public enum SensorCalibrationStatus
    {
        CalibrationUnexecuted,
        DarkCalibrationUnexecuted,
        WhiteCalibrationUnexecuted,
        UserCalibrationUnexecuted,
        CalibrationExecuted,
        GlossCalibrationUnexecuted
    }
}
