/*
 * Keeps calibration dates and statuses for the six combinations of measurement mode (SCI, SCE) and
 * area (SAV, MAV, USAV), and reports them for whichever combination is in use. SetConditions must
 * run before any getter: it records mode, area and the user-calibration flag, selects one current
 * row (SCI or SCE) or two (SCI_SCE), and adjusts their statuses to the flag. The Update methods
 * write new dates into the current rows only. The getters combine those rows, taking the least
 * advanced status and the latest date. Rows not selected keep their dates, so switching back to a
 * combination brings them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// 测量模式和测量区域合计六种条件下的校准时间表。
    /// 测量模式为SCI（检测镜面反射光）和SCE（检测扩散反射光）。
    /// 测量区域为SAV、MAV、USAV这三种条件。
    /// 每种条件下，包含两种校准时间，一种是暗校准时间，一种是白校准时间
    /// </summary>
    internal class CM700dCalibrationDateTable : ICalibrationDateTable
    {
        /// <summary>
        /// 定义校准状态的优先级。优先级高的将被优先选中用于显示
        /// </summary>
        private static readonly IEnumerable<SensorCalibrationStatus> _calibrationStatusOrderList;

        #region 私有字段

        // 存储理论上的六种校准时间状态
        private List<CM700dCalibrationDateRow> _calibrationDateRows;

        //实际生效(显示)的状态.
        // 在SCI模式下，显示一行校准时间；
        // 在SCE模式下，显示一行校准时间；
        // 在SCI_SCE模式下，显示两行校准时间，分别为SCI、SCE。
        private IEnumerable<CM700dCalibrationDateRow> _currnetCalibrationDateRows;

        //当前的测量模式
        private CM700dConst.CM700dMeasurementModeEnum _measurementMode;

        //当前的测量区域
        private CM700dConst.CM700dMeasurementAreaEnum _measurementArea;

        //用户校准区域的标志
        private bool _userCalibrationMode;

        /// <summary>
        /// Only SetConditions takes this lock, so storing conditions, reselecting rows and
        /// adjusting statuses happen as one step. The getters and Update methods do not take it.
        /// </summary>
        private object _lock;

        #endregion

        #region 构造函数

        static CM700dCalibrationDateTable()
        {
            // Earlier entries are less advanced states. GetCalibrationStatus returns the first of
            // them found among the current rows, so a combined SCI_SCE view reports the worse of
            // its two rows.
            _calibrationStatusOrderList = new List<SensorCalibrationStatus>()
            {
                SensorCalibrationStatus.CalibrationUnexecuted,
                SensorCalibrationStatus.DarkCalibrationUnexecuted,
                SensorCalibrationStatus.WhiteCalibrationUnexecuted,
                SensorCalibrationStatus.UserCalibrationUnexecuted,
                SensorCalibrationStatus.CalibrationExecuted
            };
        }

        internal CM700dCalibrationDateTable()
        {
            this._lock = new object();

            //校准时间要初始化成6行，当测量模式、测量区域之间相互切换的时候，会用到。
            _calibrationDateRows = new List<CM700dCalibrationDateRow>()
            {
                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCI, 
                    CM700dConst.CM700dMeasurementAreaEnum.SAV),

                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCI,
                    CM700dConst.CM700dMeasurementAreaEnum.MAV),

                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCI,
                    CM700dConst.CM700dMeasurementAreaEnum.USAV),

                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCE,
                    CM700dConst.CM700dMeasurementAreaEnum.SAV),

                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCE,
                    CM700dConst.CM700dMeasurementAreaEnum.MAV),

                new CM700dCalibrationDateRow(
                    CM700dConst.CM700dMeasurementModeEnum.SCE,
                    CM700dConst.CM700dMeasurementAreaEnum.USAV),
            };

            // Starts empty, so GetCalibrationStatus throws and the Update methods change nothing
            // until SetConditions selects rows.
            _currnetCalibrationDateRows = new List<CM700dCalibrationDateRow>();
        }

        #endregion

        #region ICalibrationDateTableインターフェースの実装

        /// <summary>
        /// Walks the priority list and returns the first status held by any current row. Example:
        /// an SCI row at WhiteCalibrationUnexecuted and an SCE row at CalibrationExecuted give
        /// WhiteCalibrationUnexecuted.
        /// </summary>
        public SensorCalibrationStatus GetCalibrationStatus()
        {
            // 根据 CalibratinStatus的优先级，确定校准状态
            foreach (var calibrationStatus in _calibrationStatusOrderList)
            {
                var rows = _currnetCalibrationDateRows.Where(item =>
                    item.CalibrationStatus == calibrationStatus);

                if (rows.Any())
                {
                    return rows.First().CalibrationStatus;
                }
            }

            // Reached when there are no current rows, as before the first SetConditions, or when
            // no row holds one of the five listed statuses.
            throw new ArgumentException();
        }

        public DateTimeOffset? GetLastDarkCalibrationDate()
        {
            var calibrationState = this.GetCalibrationStatus();

            //当暗校准未执行，或者暗校准过期时，暗校准时间为空
            switch (calibrationState)
            {
                case SensorCalibrationStatus.CalibrationUnexecuted:
                case SensorCalibrationStatus.DarkCalibrationUnexecuted:
                    return null;
                default:
                    break;
            }

            // With two current rows (SCI_SCE) this is the later of their two dark calibration
            // dates.
            return _currnetCalibrationDateRows.Max(item => item.DarkCalibrationDate);
        }

        /// <summary>
        /// Works like the dark date, but also returns null while white calibration is pending,
        /// because a dark calibration clears the white date.
        /// </summary>
        public DateTimeOffset? GetLastWhiteCalibrationDate()
        {
            var calibrationState = this.GetCalibrationStatus();

            //当白校准未执行时，白校准时间为空
            switch (calibrationState)
            {
                case SensorCalibrationStatus.CalibrationUnexecuted:
                case SensorCalibrationStatus.DarkCalibrationUnexecuted:
                case SensorCalibrationStatus.WhiteCalibrationUnexecuted:
                    return null;
                default:
                    break;
            }

            return _currnetCalibrationDateRows.Max(item => item.WhiteCalibrationDate);
        }

        public DateTimeOffset? GetLastGlossCalibrationDate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only CalibrationExecuted yields a date. A white calibration with user mode off also
        /// reaches that status while the user dates are still cleared, so the result can still be
        /// null.
        /// </summary>
        public DateTimeOffset? GetLastUserCalibrationDate()
        {
            var calibrationState = this.GetCalibrationStatus();

            //当用户校准执行时，返回用户校准的时间
            if (calibrationState == SensorCalibrationStatus.CalibrationExecuted)
            {
                return _currnetCalibrationDateRows.Max(item => item.UserCalibrationDate);
            }

            return null;
        }

        /// <summary>
        /// 设置测量模式、测量区域、用户校准
        /// </summary>
        /// <param name="measurementMode"></param>
        /// <param name="measurementArea"></param>
        /// <param name="userCalibrationMode"></param>
        internal void SetConditions(
            CM700dConst.CM700dMeasurementModeEnum measurementMode,
            CM700dConst.CM700dMeasurementAreaEnum measurementArea,
            bool userCalibrationMode)
        {
            lock (_lock)
            {
                _measurementMode = measurementMode;
                _measurementArea = measurementArea;
                _userCalibrationMode = userCalibrationMode;

                TheLogger.Info($"MeasurementMode {_measurementMode} / MeasurementArea {_measurementArea}");

                // Runs before the current rows are replaced because it reads the previous
                // selection. On the first call that selection is empty and it returns at once.
                UpdateCalibrationDateRows();

                //設定當前的校准行(模式及区域共六種組合之一)
                SetCurrentCalibrationDateRow();

                // Runs after the new rows are selected, so those rows follow the new
                // user-calibration flag.
                UpdateCalibrationStatus();

            }
        }

        #region 更新校准状态

        /// <summary>
        /// A dark calibration invalidates the later stages. On every current row, the white and
        /// user dates are cleared and the status falls back to waiting for white calibration.
        /// </summary>
        public void UpdateDarkCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var row in _currnetCalibrationDateRows)
            {
                row.DarkCalibrationDate = calibrationDate;

                row.WhiteCalibrationDate = null;
                row.UserCalibrationDate = null;
                row.CalibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted;
            }
        }

        public void UpdateWhiteCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var row in _currnetCalibrationDateRows)
            {
                row.WhiteCalibrationDate = calibrationDate;
                // With user calibration on, a white calibration still leaves user calibration
                // pending. Otherwise the rows count as fully calibrated.
                row.CalibrationStatus = _userCalibrationMode
                    ? SensorCalibrationStatus.UserCalibrationUnexecuted
                    : SensorCalibrationStatus.CalibrationExecuted;
            }
        }

        public void UpdateGlossCalibrationDate(DateTimeOffset? calibrationDate)
        {
            throw new NotSupportedException();
        }

        public void UpdateUserCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var row in _currnetCalibrationDateRows)
            {
                row.UserCalibrationDate = calibrationDate;
                row.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
            }
        }

        #endregion
        #endregion

        #region 私有方法

        #region 更新当前的校准时间

        /// <summary>
        /// 設定目前的校准行。在更新时间的时候用來確定應該更新目前的幾行。
        /// </summary>
        private void SetCurrentCalibrationDateRow()
        {
            List<CM700dCalibrationDateRow> currentRows = new List<CM700dCalibrationDateRow>();

            // SCI or SCE selects the single matching row. SCI_SCE selects both the SCI and the SCE
            // row for the same area, so later updates write to both.
            switch (_measurementMode)
            {
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                {
                    currentRows.Add(FindRow(_measurementMode, _measurementArea));
                    break;
                }

                case CM700dConst.CM700dMeasurementModeEnum.SCI_SCE:
                {
                    currentRows.Add(FindRow(
                        CM700dConst.CM700dMeasurementModeEnum.SCI,
                        _measurementArea));

                    currentRows.Add(FindRow(
                        CM700dConst.CM700dMeasurementModeEnum.SCE,
                        _measurementArea));

                    break;
                }

                default:
                {
                    // Any other mode is rejected before the current rows are replaced, so the
                    // previous selection stays in place.
                    throw new ArgumentException($"{_measurementMode}");
                }
            }

            _currnetCalibrationDateRows = currentRows;

            if (!_currnetCalibrationDateRows.Any())
            {
                throw new ArgumentException($"{_measurementMode} / {_measurementArea}");
            }
        }

        private CM700dCalibrationDateRow FindRow(
            CM700dConst.CM700dMeasurementModeEnum measurementMode,
            CM700dConst.CM700dMeasurementAreaEnum measurementArea)
        {
            // Single needs exactly one match. The six constructed rows give one per SCI or SCE
            // mode and area, while a mode such as SCI_SCE or an unlisted area throws
            // InvalidOperationException.
            CM700dCalibrationDateRow row =
                _calibrationDateRows.Where(calibrationDateRow =>
                    calibrationDateRow.MeasurementArea == measurementArea &&
                    calibrationDateRow.MeasurementMode == measurementMode).Single();

            TheLogger.Info($"{row.MeasurementMode} / {row.MeasurementArea}");

            return row;
        }

        #endregion

        #region 更新校准状态

        private void UpdateCalibrationDateRows()
        {
            if (_currnetCalibrationDateRows.Count() == 0) return;

            foreach (var item in _currnetCalibrationDateRows)
            {
                // Each current row is matched to its entry in the six-row list by mode and area,
                // and its dark date, white date and status are written there.
                CM700dCalibrationDateRow row = _calibrationDateRows.Where(calibrationDateRow =>
                    calibrationDateRow.MeasurementArea == item.MeasurementArea &&
                    calibrationDateRow.MeasurementMode == item.MeasurementMode).Single();

                row.DarkCalibrationDate = item.DarkCalibrationDate;
                row.WhiteCalibrationDate = item.WhiteCalibrationDate;
                row.CalibrationStatus = item.CalibrationStatus;
            }
        }

        private void UpdateCalibrationStatus()
        {
            foreach (var row in _currnetCalibrationDateRows)
            {
                //UserCalibrationStatus is null
                if (row.UserCalibrationDate == null)
                {
                    row.CalibrationStatus = UpdateCalibrationStatusMain(row.CalibrationStatus);
                }
            }
        }

        private SensorCalibrationStatus UpdateCalibrationStatusMain(
            SensorCalibrationStatus sensorCalibrationStatus)
        {
            // Example: a CalibrationExecuted row becomes UserCalibrationUnexecuted when the flag
            // is turned on, and turns back when it is turned off. Any other status, such as
            // WhiteCalibrationUnexecuted, is returned unchanged.
            switch (sensorCalibrationStatus)
            {
                case SensorCalibrationStatus.UserCalibrationUnexecuted:
                {
                    sensorCalibrationStatus = _userCalibrationMode
                        ? sensorCalibrationStatus
                        : SensorCalibrationStatus.CalibrationExecuted;
                    break;
                }

                case SensorCalibrationStatus.CalibrationExecuted:
                {
                    sensorCalibrationStatus = _userCalibrationMode
                        ? SensorCalibrationStatus.UserCalibrationUnexecuted
                        : sensorCalibrationStatus;
                    break;
                }
            }

            return sensorCalibrationStatus;
        }

        #endregion

        #endregion
    }
}
