/*
 * Holds one row of a calibration-date table, keyed by measurement mode and area. Each row carries
 * nullable dates for dark (black), white and user calibration, plus a calibration status. The
 * constructor sets only the key. The dates stay null and the status stays at its default value
 * until a caller assigns them. Every member is an internal property over a private field with no
 * checks, so any value, including the key, can be changed after construction.
 */
using System;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// キャリブレーション日付テーブルの行情報
    /// </summary>
    internal class CM700dCalibrationDateRow
    {
        /// <summary>
        /// 測定モード
        /// </summary>
        private CM700dConst.CM700dMeasurementModeEnum _MeasurementMode;

        /// <summary>
        /// 測定アリア
        /// </summary>
        private CM700dConst.CM700dMeasurementAreaEnum _MeasurementArea;

        /// <summary>
        /// ブラックキャリブレーション日付
        /// </summary>
        private DateTimeOffset? _DarkCalibrationDate;

        /// <summary>
        /// ホワイトキャリブレーション日付
        /// </summary>
        private DateTimeOffset? _WhiteCalibrationDate;

        /// <summary>
        /// ユーザーキャリブレーション日付
        /// </summary>
        private DateTimeOffset? _UserCalibrationDate;

        /// <summary>
        /// Calibration Status
        /// </summary>
        private SensorCalibrationStatus _CalibrationStatus;

        /// <summary>
        /// CM700dCalibrationDateRow のコンストラクタ
        /// </summary>
        /// <param name="measurementMode">測定モード</param>
        /// <param name="measurementArea">測定エリア</param>
        public CM700dCalibrationDateRow(CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementAreaEnum measurementArea)
        {
            // Mode and area are the only values a row needs when it is created. A row for SCI and
            // MAV, for example, starts with all three dates null.
            this.MeasurementMode = measurementMode;
            this.MeasurementArea = measurementArea;
        }

        /// <summary>
        /// 測定モードを取得、設定します。
        /// </summary>
        internal CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get
            {
                return this._MeasurementMode;
            }
            set
            {
                this._MeasurementMode = value;
            }
        }

        /// <summary>
        /// 測定アリアを取得、設定します。
        /// </summary>
        internal CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get
            {
                return this._MeasurementArea;
            }
            set
            {
                this._MeasurementArea = value;
            }
        }

        /// <summary>
        /// ブラックキャリブレーション日付を取得、設定します。
        /// </summary>
        internal DateTimeOffset? DarkCalibrationDate
        {
            get
            {
                return this._DarkCalibrationDate;
            }
            // Any value, including null, is stored as given. Null is also what the date holds
            // before any assignment.
            set
            {
                this._DarkCalibrationDate = value;
            }
        }

        /// <summary>
        /// ホワイトキャリブレーション日付を取得、設定します。
        /// </summary>
        internal DateTimeOffset? WhiteCalibrationDate
        {
            get
            {
                return this._WhiteCalibrationDate;
            }
            set
            {
                // Each date is set separately from the others, so a row can hold a white date
                // while its dark and user dates are still null.
                this._WhiteCalibrationDate = value;
            }
        }

        /// <summary>
        /// ユーザーキャリブレーション日付を取得、設定します。
        /// </summary>
        internal DateTimeOffset? UserCalibrationDate
        {
            get
            {
                return this._UserCalibrationDate;
            }
            set
            {
                this._UserCalibrationDate = value;
            }
        }

        /// <summary>
        /// Calibration Status
        /// </summary>
        internal SensorCalibrationStatus CalibrationStatus
        {
            get
            {
                return this._CalibrationStatus;
            }
            // The status is not derived from the three dates. It changes only when a caller sets
            // it here.
            set
            {
                this._CalibrationStatus = value;
            }
        }
    }
}
