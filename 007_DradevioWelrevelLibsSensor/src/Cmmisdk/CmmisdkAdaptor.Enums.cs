/*
 * Adds to the adaptor a check for whether a measurement is in progress, answered by polling the
 * device status, and the small enums the class uses for warning flags, result codes, calibration
 * states and data types.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// CMM-ISDKアダプタ
    /// </summary>
    public partial class CmmisdkAdaptor : IDisposable
    {
        /// <summary>
        /// 測定中かどうかを判定する
        /// </summary>
        /// <returns>測定中である場合はtrue</returns>
        private bool IsMeasuringNow()
        {
            _CMMISDK_MeasStatus measKmStatus;

            // Polling fills the status through the out parameter; every status other than
            // Measuring makes the method return false.
            this.PollingMeasurement(out measKmStatus);

            return measKmStatus == _CMMISDK_MeasStatus.Measuring;
        }

        /// <summary>
        /// Each member sets a single distinct bit, so several warnings can share one value, e.g.
        /// BATTERY | CALIBRATION gives 3, and each is tested with a bitwise AND.
        /// </summary>
        private enum WarningCodeEnum
        {
            BATTERY = 1 << 0,
            CALIBRATION = 1 << 1,
            PREANNUAL_CALIBRATION = 1 << 2,
            ANNUAL_CALIBRATION = 1 << 3,
            LAMP_FOR_COLOR = 1 << 4,
            OUT_OF_COLORRANGE = 1 << 5,
            OUT_OF_GLOSSRANGE = 1 << 6,
            LAMP_FOR_GLOSS = 1 << 7,
            PRE_WAVELENGTH_CORRECTION = 1 << 8,
            WAVELENGTH_CORRECTION = 1 << 9,
            LAMP_FOR_DIAGNOSIS = 1 << 10,
            INSUF_LAMP_FOR_DIAGNOSIS = 1 << 11,
            OUT_OF_TEMP_FOR_DIAGNOSIS = 1 << 12,
            OUT_OF_CORR_FOR_DIAGNOSIS = 1 << 13,
            /// <summary>
            /// Bits 14 to 16 have no member here.
            /// </summary>
            TEMPERATURE_INAPPROPRIATE = 1 << 17,
            ENVIRONMENT_INAPPROPRIATE = 1 << 18,
        }

        public enum ResultCodeEnum
        {
            KM_SUCCESS = 0,
            KM_WARNING = 1,
        }

        private enum CalibrationStatusEnum
        {
            DARK_CALIBRATION_UNEXECUTED = 0,
            WHITE_CALIBRATION_UNEXECUTED = 1,
            GLOSS_CALIBRATION_UNEXECUTED = 2,
            PRACTICABLE_MEASUREMENT = 3,
            PRACTICABLE_MEASUREMENT_WARNING = 4,
            USER_CALIBRATION_UNEXECUTED = 5,
        }

        private enum DateTypeEnum
        {
            COLOR = 0,
            GLOSS = 1,
        }
    }
}
