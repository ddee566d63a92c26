/*
 * Exposes a sensor's warnings as read-only properties and raises property-change notices through
 * INotifyPropertyChanged. Each warning is a three-state SensorWarning: no warning, warning or not
 * available. The battery, calibration, lamp, gloss-range, wavelength-correction, diagnosis,
 * reflectance, target-mask and environment checks each get their own property.
 */
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorWarningStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// Because the value has three states, a check for Warning alone counts NotAvailable the
        /// same as NoWarning.
        /// </summary>
        SensorWarning BatteryLow { get; }

        /// <summary>
        /// Inspections whose tolerances the sensor adds; None unless set.
        /// </summary>
        ISensorInspection.SensorInspectionParam InspectionStatusMask { get; }

        SensorWarning LongTimeAfterLastCalibration { get; }

        SensorWarning AnnualCalibrationIsApproaching { get; }

        SensorWarning AnnualCalibrationIsRequired { get; }

        SensorWarning LampPowerForColorIsLow { get; }

        SensorWarning LampPowerForGlossIsLow { get; }

        SensorWarning OutOfGlossRange { get; }

        SensorWarning PreWavelengthCorrection { get; }

        SensorWarning WavelengthCorrection { get; }

        SensorWarning LampForDiagnosis { get; }

        SensorWarning InsufficientLampForDiagnosis { get; }

        SensorWarning OutOfTemperatureRangeForDiagnosis { get; }

        SensorWarning OutOfCorrectionRangeForDiagnosis { get; }

        SensorWarning SpecifiedReflectanceOver { get; }

        SensorWarning WrongTargetMask { get; }

        SensorWarning OutOfMeasurementGlossRange { get; }

        SensorWarning EnvironmentInappropriate { get; }

        SensorWarning EnvironmentTemperature { get; }
    }
}
