using System;
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Instrument status; raises change notices.
    /// </summary>
    public interface ISensorStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// Null when the calibration has not been done or is unknown.
        /// </summary>
        DateTimeOffset? LastWhiteCalibration { get; }

        DateTimeOffset? LastDarkCalibration { get; }

        DateTimeOffset? LastGlossCalibration { get; }

        /// <summary>
        /// Get last user calibration date.
        /// </summary>
        /// <returns>User cali brationdate. If not available, return value is null.</returns>
        DateTimeOffset? LastUserCalibration { get; }

        DateTimeOffset? LastUvAdjustment { get; }

        bool CanCommunicate { get; }

        bool CanMeasure { get; }

        bool IsRemoteTriggerMode { get; }

        bool IsViewFinderActive { get; }

        SensorStringCharSet CurrentCharset { get; }

        bool IsUserCalibrationMode { get; }

        SensorCalibrationStatus CalibrationStatus { get; }

        /// <summary>
        /// light emission status for measuring.
        /// </summary>
        /// <returns>true : emit light, false : stop emit light.</returns>
        bool EmitLightStatus { get; }

        /// <summary>
        /// Get the status of the pointer LED.
        /// </summary>
        ///<returns>
        /// true : lighting
        /// false : lasting
        /// null : Not available
        ///</returns>
        bool? PointerLedStatus { get; }

        /// <summary>
        /// Non-nullable, unlike the calibration times above.
        /// </summary>
        DateTime LastAnnualCalibrationDate { get; }

        DateTime NextAnnualCalibrationDate { get; }

        DateTime WavelengthCorrectionWarningDate { get; }

        DateTime WavelengthCorrectionExpiredDate { get; }

        WhiteCalibrationPlateId WhiteCalibrationPlateID { get; }

        GlossCalibrationPlateId GlossCalibrationPlateID { get; }

        UserCalibrationPlateId UserCalibrationPlateID { get; }

        /// <summary>
        /// Limits on target count.
        /// </summary>
        int MaximumTargetCount { get; }

        int MinimumTargetNumber { get; }

        ICalibrationHistories CalibrationHistories { get; }

        SensorWavelengthCorrectionStatus WavelengthCorrectionStatus { get; }

        IInspectionExecutionResult InspectionExecutionResult { get; }
    }
}
