/*
 * Holds six sensor warning flags and converts them between three forms: a packed integer with one
 * bit per warning, the SDK's ISensorWarningStatus interface, and the SDK's concrete
 * SensorWarningStatus. The two static factories build an instance from either source, and the
 * properties carry the flags. ToWarnings turns the flags back into the integer, and
 * ToSensorWarningStatus turns them back into the SDK object. The bit order is the same in both
 * directions: battery 1, calibration 2, color lamp 4, gloss lamp 8, reflectance 16, gloss range
 * 32.
 */
using System;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
	/// Warnings for the sensor.
	/// </summary>
    public class CMMISDK_WarningStatus
    {
        private SensorWarning _batteryLow;
        private SensorWarning _longTimeAfterLastCalibration;
        private SensorWarning _lampPowerForColorIsLow;
        private SensorWarning _lampPowerForGlossIsLow;
        private SensorWarning _specifiedReflectanceOver;
        private SensorWarning _outOfGlossRange;

        /// <summary>
		/// CMMISDK_WarningStatusを生成します。
		/// </summary>
		/// <param name="warnings">Scalar char data, composed of ?1?s &amp; ?0? s, that value is the Logical AND of each "Warnings" flags </param>
		/// <returns>CMMISDK_WarningStatus</returns>
		public static CMMISDK_WarningStatus CreateCMMISDK_WarningStatus(int warnings)
        {
            // A masked result is either zero or the bit's own value, so any nonzero result means
            // the bit was set and maps to Warning; a clear bit maps to NotAvailable.
            Func<int, SensorWarning> func = (logicalAnd) => (logicalAnd == 0) ? SensorWarning.NotAvailable : SensorWarning.Warning;

            CMMISDK_WarningStatus warningStatus = new CMMISDK_WarningStatus();
            // Example: warnings = 5 (binary 101) sets BatteryLow and LampPowerForColorIsLow to
            // Warning and the other four to NotAvailable. Bits above 32 are never tested, so a
            // value of 64 yields all six as NotAvailable.
            warningStatus.BatteryLow = func(warnings & 1);
            warningStatus.LongTimeAfterLastCalibration = func(warnings & 2);
            warningStatus.LampPowerForColorIsLow = func(warnings & 4);
            warningStatus.LampPowerForGlossIsLow = func(warnings & 8);
            warningStatus.SpecifiedReflectanceOver = func(warnings & 16);
            warningStatus.OutOfGlossRange = func(warnings & 32);
            return warningStatus;
        }

        /// <summary>
        /// Copies the six flags one to one from any ISensorWarningStatus implementation; a null
        /// argument throws NullReferenceException on the first property read.
        /// </summary>
        public static CMMISDK_WarningStatus CreateCMMISDK_WarningStatus(ISensorWarningStatus sensorWarningStatus)
        {
            return new CMMISDK_WarningStatus
                    {
                        BatteryLow = sensorWarningStatus.BatteryLow,
                        LongTimeAfterLastCalibration = sensorWarningStatus.LongTimeAfterLastCalibration,
                        LampPowerForColorIsLow = sensorWarningStatus.LampPowerForColorIsLow,
                        LampPowerForGlossIsLow = sensorWarningStatus.LampPowerForGlossIsLow,
                        SpecifiedReflectanceOver = sensorWarningStatus.SpecifiedReflectanceOver,
                        OutOfGlossRange = sensorWarningStatus.OutOfGlossRange,
                 };
        }

        /// <summary>
        /// バッテリー残量不足
        /// </summary>
        public SensorWarning BatteryLow
        {
            get { return this._batteryLow; }
            set { this._batteryLow = value; }
        }

        /// <summary>
		/// 校正から長時間の経過
		/// </summary>
        public SensorWarning LongTimeAfterLastCalibration
        {
            get { return this._longTimeAfterLastCalibration; }
            set { this._longTimeAfterLastCalibration = value; }
        }

        /// <summary>
		/// 色ランプのパワー不足
		/// </summary>
		public SensorWarning LampPowerForColorIsLow
        {
            get { return this._lampPowerForColorIsLow; }
            set { this._lampPowerForColorIsLow = value; }
        }

        /// <summary>
		/// 光沢ランプのパワー不足
		/// </summary>
        public SensorWarning LampPowerForGlossIsLow
        {
            get { return this._lampPowerForGlossIsLow; }
            set { this._lampPowerForGlossIsLow = value; }
        }

        /// <summary>
		/// 測定物の反射率が大きすぎる
		/// </summary>
        public SensorWarning SpecifiedReflectanceOver
        {
            get { return this._specifiedReflectanceOver; }
            set { this._specifiedReflectanceOver = value; }
        }

        /// <summary>
		/// 光沢の測定範囲外
		/// </summary>
        public SensorWarning OutOfGlossRange
        {
            get { return this._outOfGlossRange; }
            set { this._outOfGlossRange = value; }
        }


        /// <summary>
		/// Warning to value.
		/// </summary>
		/// <returns>integer</returns>
		public int ToWarnings()
        {
            // Only the Warning value sets a bit; NotAvailable and any other SensorWarning value
            // leave it clear, so the result stays between 0 and 63. Example: BatteryLow and
            // OutOfGlossRange at Warning give 1 | 32 = 33, and passing 33 back to
            // CreateCMMISDK_WarningStatus(int) sets those two flags to Warning again.
            int warnings = 0;

            if (this.BatteryLow == SensorWarning.Warning)
            {
                warnings |= 1;
            }

            if (this.LongTimeAfterLastCalibration == SensorWarning.Warning)
            {
                warnings |= 2;
            }

            if (this.LampPowerForColorIsLow == SensorWarning.Warning)
            {
                warnings |= 4;
            }

            if (this.LampPowerForGlossIsLow == SensorWarning.Warning)
            {
                warnings |= 8;
            }

            if (this.SpecifiedReflectanceOver == SensorWarning.Warning)
            {
                warnings |= 16;
            }

            if (this.OutOfGlossRange == SensorWarning.Warning)
            {
                warnings |= 32;
            }

            return warnings;
        }

        /// <summary>
        /// Seeds the new status from org's data property value only when org is the concrete
        /// SensorWarningStatus; null or any other ISensorWarningStatus gives a seed of 0. The six
        /// flags are then assigned from this instance, so whatever the seed set for these six
        /// properties is replaced by this object's values.
        /// </summary>
        public SensorWarningStatus ToSensorWarningStatus(ISensorWarningStatus org = null)
        {
            int value = 0;
            if(org is SensorWarningStatus orgStatus)
            {
                value = orgStatus.ToDataPropertyValue();
            }
            else
            {
                value = 0;
            }
            var sensorWarningStatus = SensorWarningStatus.CreateSensorWarningStatus(value);
            sensorWarningStatus.BatteryLow = this.BatteryLow;
            sensorWarningStatus.LongTimeAfterLastCalibration = this.LongTimeAfterLastCalibration;
            sensorWarningStatus.LampPowerForColorIsLow = this.LampPowerForColorIsLow;
            sensorWarningStatus.LampPowerForGlossIsLow = this.LampPowerForGlossIsLow;
            sensorWarningStatus.SpecifiedReflectanceOver = this.SpecifiedReflectanceOver;
            sensorWarningStatus.OutOfGlossRange = this.OutOfGlossRange;

            return sensorWarningStatus;
        }
    }
}
