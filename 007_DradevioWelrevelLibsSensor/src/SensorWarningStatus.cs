/*
 * Converts between an integer bit mask of instrument warnings and one bindable SensorWarning
 * property per condition. CreateSensorWarningStatus decodes the mask: each nonzero masked bit
 * becomes Warning and each zero bit becomes NotAvailable. ToDataPropertyValue rebuilds the mask
 * from the same bit assignments, so decoding and then encoding keeps exactly those bits. Property
 * setters go through Prism's SetProperty, so bound views are notified of changes. WrongTargetMask
 * and InspectionStatusMask have no bit and never appear in the integer.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorWarningStatus : Prism.Mvvm.BindableBase, ISensorWarningStatus
    {
        /// <summary>
        /// CV-UsingOnlyで利用するバリエーションフラグ取得用。
        /// </summary>
        public static SensorWarningStatus CreateSensorWarningStatus(int warnings)
        {
            // Eighteen masks are read. Together they cover 0x6FFFF, so any other bit, such as
            // 0x10000, is ignored.
            int warnUnderlyingValue = warnings;
            // Receives the already masked value, so any nonzero result means the bit was set,
            // whatever its position.
            SensorWarning CreateWarningFlag(int logicalAnd)
            {
                return logicalAnd == 0 ? SensorWarning.NotAvailable : SensorWarning.Warning;
            }

            // Example: warnings = 0x0003 sets BatteryLow and LongTimeAfterLastCalibration to
            // Warning. The initializer runs after the constructor, so every property not listed
            // here, such as WrongTargetMask, stays NotAvailable.
            return new SensorWarningStatus()
            {
                BatteryLow = CreateWarningFlag(warnUnderlyingValue & 0x0001),
                LongTimeAfterLastCalibration = CreateWarningFlag(warnUnderlyingValue & 0x0002),
                AnnualCalibrationIsApproaching = CreateWarningFlag(warnUnderlyingValue & 0x0004),
                AnnualCalibrationIsRequired = CreateWarningFlag(warnUnderlyingValue & 0x0008),
                LampPowerForColorIsLow = CreateWarningFlag(warnUnderlyingValue & 0x0010),
                LampPowerForGlossIsLow = CreateWarningFlag(warnUnderlyingValue & 0x0080),
                SpecifiedReflectanceOver = CreateWarningFlag(warnUnderlyingValue & 0x0020),
                OutOfGlossRange = CreateWarningFlag(warnUnderlyingValue & 0x0040),
                PreWavelengthCorrection = CreateWarningFlag(warnUnderlyingValue & 0x0100),
                WavelengthCorrection = CreateWarningFlag(warnUnderlyingValue & 0x0200),
                LampForDiagnosis = CreateWarningFlag(warnUnderlyingValue & 0x0400),
                InsufficientLampForDiagnosis = CreateWarningFlag(warnUnderlyingValue & 0x0800),
                OutOfTemperatureRangeForDiagnosis = CreateWarningFlag(warnUnderlyingValue & 0x1000),
                OutOfCorrectionRangeForDiagnosis = CreateWarningFlag(warnUnderlyingValue & 0x2000),
                OutOfMeasurementGlossRange = CreateWarningFlag(warnUnderlyingValue & 0x4000),
                TemperatureInappropriate = CreateWarningFlag(warnUnderlyingValue & 0x20000),
                EnvironmentInappropriate = CreateWarningFlag(warnUnderlyingValue & 0x40000),
                EnvironmentTemperature = CreateWarningFlag(warnUnderlyingValue & 0x8000),
            };
        }

        /// <summary>
        /// Starts all nineteen SensorWarning fields at NotAvailable, so a fresh instance encodes to
        /// 0. InspectionStatusMask is not touched here.
        /// </summary>
        public SensorWarningStatus()
        {
            _batteryLow = SensorWarning.NotAvailable;
            _longTimeAfterLastCalibration = SensorWarning.NotAvailable;
            _annualCalibrationIsApproaching = SensorWarning.NotAvailable;
            _annualCalibrationIsRequired = SensorWarning.NotAvailable;
            _lampPowerForColorIsLow = SensorWarning.NotAvailable;
            _lampPowerForGlossIsLow = SensorWarning.NotAvailable;
            _outOfGlossRange = SensorWarning.NotAvailable;
            _preWavelengthCorrection = SensorWarning.NotAvailable;
            _wavelengthCorrection = SensorWarning.NotAvailable;
            _lampForDiagnosis = SensorWarning.NotAvailable;
            _insufficientLampForDiagnosis = SensorWarning.NotAvailable;
            _outOfTemperatureRangeForDiagnosis = SensorWarning.NotAvailable;
            _outOfCorrectionRangeForDiagnosis = SensorWarning.NotAvailable;
            _specifiedReflectanceOver = SensorWarning.NotAvailable;
            _outofMeasureGlossRange = SensorWarning.NotAvailable;
            _environmentInappropriate = SensorWarning.NotAvailable;
            _temperatureInappropriate = SensorWarning.NotAvailable;
            _wrongTargetMask = SensorWarning.NotAvailable;
            _environmentTemperature = SensorWarning.NotAvailable;
        }

        private SensorWarning _batteryLow;
        /// <summary> バッテリ低下 </summary>
        public SensorWarning BatteryLow{
            get => _batteryLow;
            // SetProperty stores the value and raises PropertyChanged only when it differs from
            // the current one. Every warning property below follows this pattern.
            set => SetProperty(ref _batteryLow, value);
        }

        /// <summary> 最終CALからの時間 </summary>
        private SensorWarning _longTimeAfterLastCalibration;
        public SensorWarning LongTimeAfterLastCalibration{
            get => _longTimeAfterLastCalibration;
            set => SetProperty(ref _longTimeAfterLastCalibration, value);
        }

        /// <summary> 年次接近メッセージ </summary>
        private SensorWarning _annualCalibrationIsApproaching;
        public SensorWarning AnnualCalibrationIsApproaching{
            get => _annualCalibrationIsApproaching;
            set => SetProperty(ref _annualCalibrationIsApproaching, value);
        }

        /// <summary> 年次必要メッセージ </summary>
        private SensorWarning _annualCalibrationIsRequired;

        public SensorWarning AnnualCalibrationIsRequired{
            get => _annualCalibrationIsRequired;
            set => SetProperty(ref _annualCalibrationIsRequired, value);
        }

        /// <summary> カラー光量低下でエラー </summary>
        private SensorWarning _lampPowerForColorIsLow;
        public SensorWarning LampPowerForColorIsLow{
            get => _lampPowerForColorIsLow;
            set => SetProperty(ref _lampPowerForColorIsLow, value);
        }

        /// <summary> グロス光量低下でエラー </summary>
        private SensorWarning _lampPowerForGlossIsLow;
        /// <summary>
        /// Maps to bit 0x0080, not the next bit after 0x0010. Bits 0x0020 and 0x0040 belong to
        /// SpecifiedReflectanceOver and OutOfGlossRange.
        /// </summary>
        public SensorWarning LampPowerForGlossIsLow{
            get => _lampPowerForGlossIsLow;
            set => SetProperty(ref _lampPowerForGlossIsLow, value);
        }

        /// <summary> グロスキャラレンジアウト </summary>
        private SensorWarning _outOfGlossRange;
        public SensorWarning OutOfGlossRange{
            get => _outOfGlossRange;
            set => SetProperty(ref _outOfGlossRange, value);
        }

        /// <summary> 波長校正：プレ波長補正</summary>
        private SensorWarning _preWavelengthCorrection;
        public SensorWarning PreWavelengthCorrection{
            get => _preWavelengthCorrection;
            set => SetProperty(ref _preWavelengthCorrection, value);
        }

        /// <summary> 波長校正：波長補正</summary>
        private SensorWarning _wavelengthCorrection;
        public SensorWarning WavelengthCorrection{
            get => _wavelengthCorrection;
            set => SetProperty(ref _wavelengthCorrection, value);
        }

        /// <summary> 診断時光量不足 </summary>
        private SensorWarning _lampForDiagnosis;
        public SensorWarning LampForDiagnosis{
            get => _lampForDiagnosis;
            set => SetProperty(ref _lampForDiagnosis, value);
        }

        /// <summary> 補正用白色板の跳ね返り光量が不足です。 </summary>
        private SensorWarning _insufficientLampForDiagnosis;
        public SensorWarning InsufficientLampForDiagnosis{
            get => _insufficientLampForDiagnosis;
            set => SetProperty(ref _insufficientLampForDiagnosis, value);
        }

        /// <summary> 補正用白色板が設置されていません。 </summary>
        private SensorWarning _outOfTemperatureRangeForDiagnosis;
        public SensorWarning OutOfTemperatureRangeForDiagnosis{
            get => _outOfTemperatureRangeForDiagnosis;
            set => SetProperty(ref _outOfTemperatureRangeForDiagnosis, value);
        }

        /// <summary> 補正用白色板が正常に設置されていません。 </summary>
        private SensorWarning _outOfCorrectionRangeForDiagnosis;
        public SensorWarning OutOfCorrectionRangeForDiagnosis{
            get => _outOfCorrectionRangeForDiagnosis;
            set => SetProperty(ref _outOfCorrectionRangeForDiagnosis, value);
        }

        /// <summary> 反射率上限 </summary>
        private SensorWarning _specifiedReflectanceOver;
        /// <summary>
        /// Maps to bit 0x0020 in both decoding and encoding.
        /// </summary>
        public SensorWarning SpecifiedReflectanceOver{
            get => _specifiedReflectanceOver;
            set => SetProperty(ref _specifiedReflectanceOver, value);
        }

        /// <summary> ワーニング測定対象物なし（CM-5のみ） </summary>
        private SensorWarning _wrongTargetMask;
        /// <summary>
        /// Has no bit in either conversion, so it can only be set directly, and it is lost when
        /// round-tripping through the integer.
        /// </summary>
        public SensorWarning WrongTargetMask{
            get => _wrongTargetMask;
            set => SetProperty(ref _wrongTargetMask, value);
        }

        /// <summary> Inspections whose tolerances the sensor adds; None unless set. </summary>
        public ISensorInspection.SensorInspectionParam InspectionStatusMask { get; set; }

        /// <summary> 測定可能グロス値を超えています。(ErrorGD08) ※ＬＡＢＳＰＥＣに表示されてない </summary>
        private SensorWarning _outofMeasureGlossRange;
        /// <summary>
        /// Maps to bit 0x4000, the highest of the contiguous low bits 0x0001 through 0x4000.
        /// </summary>
        public SensorWarning OutOfMeasurementGlossRange{
            get => _outofMeasureGlossRange;
            set => SetProperty(ref _outofMeasureGlossRange, value);
        }
        /// <summary> 本器使用環境無し(ErrorEGG0) </summary>
        private SensorWarning _environmentInappropriate;
        public SensorWarning EnvironmentInappropriate{
            get => _environmentInappropriate;
            set => SetProperty(ref _environmentInappropriate, value);
        }

        /// <summary> テンパレチャーフラグ(ErrorETM0) ※ＬＡＢＳＰＥＣに表示されてない </summary>
        private SensorWarning _temperatureInappropriate;
        public SensorWarning TemperatureInappropriate{
            get => _temperatureInappropriate;
            set => SetProperty(ref _temperatureInappropriate, value);
        }

        /// <summary> 本器使用環境温度(ErrorESTMO) ※ＬＡＢＳＰＥＣに表示されてない </summary>
        private SensorWarning _environmentTemperature;
        /// <summary>
        /// Maps to bit 0x8000, which lies below the 0x20000 and 0x40000 used by the two properties
        /// above.
        /// </summary>
        public SensorWarning EnvironmentTemperature{
            get => _environmentTemperature;
            set => SetProperty(ref _environmentTemperature, value);
        }
        /// <summary>
        /// Public inverse of CreateSensorWarningStatus. Example:
        /// CreateSensorWarningStatus(0x1FFFF).ToDataPropertyValue() returns 0xFFFF, because bit
        /// 0x10000 has no property.
        /// </summary>
        public int ToDataPropertyValue()
        {
            return BuildPropertyValue();
        }

        /// <summary>
        /// 各警告状態をビットフラグの値に変換します。
        /// </summary>
        /// <returns>警告のビットフラグ</returns>
        private int BuildPropertyValue()
        {
            // Starts at 0, so a status with no Warning properties yields 0.
            int signalForWarning = 0;
            // Only the Warning value sets a bit. Any other SensorWarning value, including
            // NotAvailable, leaves it clear.
            if (BatteryLow == SensorWarning.Warning)
            {
                signalForWarning |= 0x0001;
            }

            if (LongTimeAfterLastCalibration == SensorWarning.Warning)
            {
                signalForWarning |= 0x0002;
            }

            if (AnnualCalibrationIsApproaching == SensorWarning.Warning)
            {
                signalForWarning |= 0x0004;
            }

            if (AnnualCalibrationIsRequired == SensorWarning.Warning)
            {
                signalForWarning |= 0x0008;
            }

            if (LampPowerForColorIsLow == SensorWarning.Warning)
            {
                signalForWarning |= 0x0010;
            }

            if (LampPowerForGlossIsLow == SensorWarning.Warning)
            {
                // The bit assignments must stay identical to those in CreateSensorWarningStatus,
                // or a decode followed by an encode would move warnings to different flags.
                signalForWarning |= 0x0080;
            }

            if (SpecifiedReflectanceOver == SensorWarning.Warning)
            {
                signalForWarning |= 0x0020;
            }

            if (OutOfGlossRange == SensorWarning.Warning)
            {
                signalForWarning |= 0x0040;
            }

            if (PreWavelengthCorrection == SensorWarning.Warning)
            {
                signalForWarning |= 0x0100;
            }

            if (WavelengthCorrection == SensorWarning.Warning)
            {
                signalForWarning |= 0x0200;
            }

            if (LampForDiagnosis == SensorWarning.Warning)
            {
                signalForWarning |= 0x0400;
            }

            if (InsufficientLampForDiagnosis == SensorWarning.Warning)
            {
                signalForWarning |= 0x0800;
            }

            if (OutOfTemperatureRangeForDiagnosis == SensorWarning.Warning)
            {
                signalForWarning |= 0x1000;
            }

            if (OutOfCorrectionRangeForDiagnosis == SensorWarning.Warning)
            {
                signalForWarning |= 0x2000;
            }

            if (OutOfMeasurementGlossRange == SensorWarning.Warning)
            {
                signalForWarning |= 0x4000;
            }

            if (TemperatureInappropriate == SensorWarning.Warning)
            {
                // 0x10000 is skipped between 0x8000 and 0x20000, matching the decoder.
                signalForWarning |= 0x20000;
            }

            if (EnvironmentInappropriate == SensorWarning.Warning)
            {
                signalForWarning |= 0x40000;
            }

            if (EnvironmentTemperature == SensorWarning.Warning)
            {
                signalForWarning |= 0x8000;
            }

            // Example: BatteryLow and EnvironmentInappropriate set to Warning give 0x0001 |
            // 0x40000 = 0x40001.
            return signalForWarning;
        }
    }
}
