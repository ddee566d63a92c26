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
        GlossCalibrationUnexecuted,
        // No native counterpart: the zero calibration, or the annual and the zero calibration, were skipped (CM-700d, 008).
        ZeroCalibrationWasSkipped,
        AnnualCalibrationAndZeroCalibrationWasSkipped
    }
}
