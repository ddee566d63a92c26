/*
 * Creates, stamps and reads calibration-history rows for one instrument, keyed by serial number,
 * measurement condition and calibration type, and keeps a LastCalibrationDate object in step with
 * completed calibrations. A run usually begins with InsertDefaultCalibrationHistories, which
 * writes pending rows and caches them in _calibratingHistory. As each step finishes,
 * UpdateCalibrationHistory stamps the newest available matching row.
 * UpdateIsAvailableCalibrationHistoryData and UpdateCalibratingHistoryNotAvailable then use the
 * cache to decide which stored rows stay available, so both need the cache filled by the insert
 * first. Every lookup builds a key CalibrationHistory through SetCalibrationHistory, so stored
 * rows and queries fill their condition columns by the same rules.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel;
using Infrastructure = DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Model
{
    public class CalibrationModel
    {
        /// <summary>
        /// Static, so one value serves every instance: the static constructor seeds it from
        /// WelrevelConfigFilepath and SetCalibrationHistoryFilePath replaces it.
        /// </summary>
        private static string _calibrationHistoryFileName;

        /// <summary>
        /// Written only through UpdateLastCalibrationDate, after a step is stamped as calibrated.
        /// </summary>
        private LastCalibrationDate _lastCalibrationDate;

        private ICalibrationHistories _calibrationHistories;

        /// <summary>
        /// Read only by IsSkipZeroCalibration; when false, that method returns false whatever
        /// history exists.
        /// </summary>
        private bool _isSkipZeroCalibration;

        private IWelrevelUser _user;

        /// <summary>
        /// 多層化時、今回校正する測色条件を、DBに全条件詰めるために出力するので、キャッシュしておく
        /// </summary>
        private List<CalibrationHistory> _calibratingHistory;

        /// <summary>
        /// The calibrating-history cache starts empty, so no row counts as part of the current run
        /// until InsertCalibrationHistory adds one.
        /// </summary>
        public CalibrationModel(ICalibrationHistories calibrationHistories
            , LastCalibrationDate lastCalibrationDate, IWelrevelUser user, bool isSkipZeroCalibration)
        {
            _calibratingHistory = new List<CalibrationHistory>();
            _calibrationHistories = calibrationHistories;
            _lastCalibrationDate = lastCalibrationDate;
            _isSkipZeroCalibration = isSkipZeroCalibration;
            _user = user;
        }

        public ICalibrationHistories CalibrationHistories { get { return _calibrationHistories; } }

        /// <summary>
        /// The single-condition GetCalibrationStatus returns only NotCalibrate or Calibrated;
        /// Warning reaches callers of the two-condition overload only when its inner calls produce
        /// it.
        /// </summary>
        public enum CalibrationStatusEnum
        {
            NotCalibrate,
            Calibrated,
            Warning,
        };

        /// <summary>
        /// 校正が必要かどうか
        /// </summary>
        /// <param name="calibrationHistories"></param>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="condition1"></param>
        /// <param name="condition2"></param>
        /// <returns></returns>
        public CalibrationStatusEnum GetCalibrationStatus(ICalibrationHistories calibrationHistories, string instrumentName, string serialNumber, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition1, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition2)
        {
            // Combines two condition statuses with NotCalibrate taking priority over Warning and
            // Warning over Calibrated; for example Calibrated with NotCalibrate gives
            // NotCalibrate, and Calibrated with Warning gives Warning.
            CalibrationStatusEnum condition1CalibStatus = GetCalibrationStatus(calibrationHistories, instrumentName, serialNumber, condition1);
            CalibrationStatusEnum condition2CalibStatus = GetCalibrationStatus(calibrationHistories, instrumentName, serialNumber, condition2);
            if (condition1CalibStatus == condition2CalibStatus)
            {
                return condition1CalibStatus;
            }
            if (condition1CalibStatus == CalibrationStatusEnum.NotCalibrate || condition2CalibStatus == CalibrationStatusEnum.NotCalibrate)
            {
                return CalibrationStatusEnum.NotCalibrate;
            }
            if (condition1CalibStatus == CalibrationStatusEnum.Warning || condition2CalibStatus == CalibrationStatusEnum.Warning)
            {
                return CalibrationStatusEnum.Warning;
            }
            // With only three enum members, every unequal pair is caught by one of the checks
            // above, so this line is reached only for values outside those members; it logs an
            // error and falls back to NotCalibrate.
            TheLogger.Error($"qwerty1:{condition1CalibStatus.ToString()} {condition2CalibStatus.ToString()}", "校正状態の取得", "未定義");
            return CalibrationStatusEnum.NotCalibrate;
        }

        public CalibrationStatusEnum GetCalibrationStatus(ICalibrationHistories calibrationHistories, string instrumentName, string serialNumber, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition)
        {
            // The key is built with the Default type, so SetCalibrationHistory keeps the
            // condition's specular and UV values, and the FindBy call below passes no calibration
            // type, so rows of every type for this condition match.
            CalibrationHistory calibrationHistory = new CalibrationHistory()
            {
                InstrumentName = instrumentName,
                SerialNumber = serialNumber,
            };
            SetCalibrationHistory(calibrationHistory, condition, CalibrationHistory.CalibrationTypeEnum.Default);

            IEnumerable<CalibrationHistory> hs = calibrationHistories.FindBy(calibrationHistory.InstrumentName, calibrationHistory.SerialNumber,
                                                                                calibrationHistory.MeasurementType, calibrationHistory.MeasurementArea,
                                                                                calibrationHistory.SpecularComponent, calibrationHistory.UvCondition);
            if (hs.Any() == false)
            {
                return CalibrationStatusEnum.NotCalibrate;
            }
            // Rows written by one InsertDefaultCalibrationHistories call share a CreateDate, so
            // this picks out the newest batch; if its Zero row is stamped but its White row is
            // not, the result is NotCalibrate.
            var maxCreateDate = hs.Max(x => x.CreateDate);
            //最新の履歴に校正完了していないものがあれば未校正とする
            if (hs.Where(x => x.CreateDate == maxCreateDate).Any(x => x.CalibratedDate.HasValue == false))
            {
                return CalibrationStatusEnum.NotCalibrate;
            }
            return CalibrationStatusEnum.Calibrated;
        }

        /// <summary>
        /// Builds text from the header, one line per history and a closing Count line; for an empty
        /// sequence the count is written as -1 rather than 0.
        /// </summary>
        public string OutputString(IEnumerable<CalibrationHistory> histories)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(CalibrationHistory.ToStringHeader());
            foreach (CalibrationHistory ch in histories)
            {
                sb.AppendLine(ch.ToStringLine());
            }
            if (histories.Any())
            {
                sb.AppendLine(string.Format("Count={0}", histories.Count()));
            }
            else
            {
                sb.AppendLine(string.Format("Count={0}", "-1"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true only when all three hold: the instrument and serial number have some
        /// history, skipping is enabled, and a completed row exists for this step's type and
        /// condition.
        /// </summary>
        public bool IsSkipZeroCalibration(string instrumentName, string serialNumber, CalibrationControlViewModel.ICalibrationStep calibrationStep, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition)
        {
            if (_calibrationHistories.FindByInstrumentNumberAndSerialNumber(instrumentName, serialNumber).Any())
            {
                if (_isSkipZeroCalibration)
                {
                    if (GetLatestZeroCalibrationHistory(instrumentName, serialNumber, calibrationStep, condition) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The key uses the step's own calibration type. Rows without a CalibratedDate are dropped,
        /// and the rest are ordered newest first by CreateDate, so the first row is the latest
        /// completed one; the result is null when none is left.
        /// </summary>
        private CalibrationHistory GetLatestZeroCalibrationHistory(string instrumentName, string serialNumber, ICalibrationStep calibrationStep, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition)
        {
            CalibrationHistory.CalibrationTypeEnum calibratTypeEnum = GetCalibrationType(calibrationStep);

            var ichs = _calibrationHistories;

            CalibrationHistory ch = new CalibrationHistory();
            ch.InstrumentName = instrumentName;
            ch.SerialNumber = serialNumber;
            ch.CalibrationType = (int)calibratTypeEnum;
            SetCalibrationHistory(ch, condition, calibratTypeEnum);

            var fchs = ichs.FindBy(ch.InstrumentName, ch.SerialNumber, ch.MeasurementType, ch.MeasurementArea, ch.SpecularComponent, ch.UvCondition, ch.CalibrationType).Where(x => x.CalibratedDate.HasValue).OrderByDescending(x => x.CreateDate);
            if (fchs.Any())
            {
                return fchs.First();
            }
            return null;
        }

        private bool HasColor(MeasurementMode measurementMode)
        {
            return measurementMode == MeasurementMode.COLOR_ONLY || measurementMode == MeasurementMode.COLOR_AND_GLOSS;
        }

        private bool HasGloss(MeasurementMode measurementMode)
        {
            return measurementMode == MeasurementMode.GLOSS_ONLY || measurementMode == MeasurementMode.COLOR_AND_GLOSS;
        }

        /// <summary>
        /// One timestamp is taken before the loop, so every row from every step gets the same
        /// CreateDate; GetCalibrationStatus relies on this to treat them as one batch. The return
        /// value is the sum of the per-row Insert results.
        /// </summary>
        public int InsertDefaultCalibrationHistories(string instrumentName, string serialNumber, List<ICalibrationStep> steps, CalibrationMeasurementConditionCollection collection)
        {
            int result = 0;
            DateTimeOffset createDate = DateTimeOffset.Now;
            foreach (ICalibrationStep step in steps)
            {
                result += InsertCalibrationHistory(instrumentName, serialNumber, step, collection, createDate);
            }

            return result;
        }

        /// <summary>
        /// Only the first condition in the collection is used. The row is stamped as calibrated at
        /// once, with no pending phase, and the method returns 1 whatever Insert reports.
        /// </summary>
        public int InsertWaaCalibrationHistory(string instrumentName, string serialNumber, CalibrationMeasurementConditionCollection collection, DateTimeOffset createDate, WAAHistory waaHistory)
        {
            if (collection == null) { return 0; }
            CalibrationHistories target = _calibrationHistories as CalibrationHistories;
            CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition = collection.FirstOrDefault();

            CalibrationHistory ch = new CalibrationHistory();
            ch.InstrumentName = instrumentName;
            ch.SerialNumber = serialNumber;
            ch.CalibrationType = (int)CalibrationHistory.CalibrationTypeEnum.WAA;
            ch.User = new UserName(_user?.Name);
            SetCalibrationHistory(ch, condition, CalibrationHistory.CalibrationTypeEnum.WAA);
            ch.CalibratedDate = DateTimeOffset.Now;
            // The previous newest available WAA row for the same key is set unavailable before the
            // new row is inserted.
            UpdateIsAvailableFalseCalibrationHistoryData(ch, target);
            target.Insert(ch, createDate, true);
            // The WAA record is linked through the Id of the history row just inserted, so Insert
            // has to run before this assignment.
            waaHistory.ID = ch.Id;
            InsertWaaInformationToDB(waaHistory);

            return 1;
        }

        private void InsertWaaInformationToDB(WAAHistory history)
        {
            _calibrationHistories.Insert(history);
        }

        /// <summary>
        /// 校正履歴を挿入
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="step"></param>
        /// <param name="collection"></param>
        /// <param name="createDate"></param>
        /// <returns></returns>
        private int InsertCalibrationHistory(string instrumentName, string serialNumber, ICalibrationStep step, CalibrationMeasurementConditionCollection collection, DateTimeOffset createDate)
        {
            // Writes one pending row per condition, all with the caller's createDate. A null
            // collection writes nothing and returns 0.
            if (collection == null) { return 0; }
            var ichs = _calibrationHistories;

            CalibrationHistory.CalibrationTypeEnum calibratTypeEnum = GetCalibrationType(step);
            int result = 0;
            foreach (var condition in collection)
            {
                CalibrationHistory ch = new CalibrationHistory();
                ch.InstrumentName = instrumentName;
                ch.SerialNumber = serialNumber;
                ch.CalibrationType = (int)calibratTypeEnum;
                ch.User = new UserName(_user?.Name);
                SetCalibrationHistory(ch, condition, calibratTypeEnum);
                // 100%透過率の校正はゼロの校正が必要。
                // ゼロの校正をスキップしないときはレコードが空の場合があるので、その場合はスキップしない
                if (step is ZeroCalibrationStep || step is TransmittanceZeroCalibrationStep)
                {
                    var latestZeroCalibrationHistory = GetLatestZeroCalibrationHistory(instrumentName, serialNumber, step, condition);
                    if (latestZeroCalibrationHistory != null)
                    {
                        if (latestZeroCalibrationHistory.CalibratedDate.HasValue)
                        {
                            ch.CalibratedDate = latestZeroCalibrationHistory.CalibratedDate;
                        }
                    }
                }
                // The row is cached before Insert and whatever Insert returns;
                // UpdateIsAvailableCalibrationHistoryData and UpdateCalibratingHistoryNotAvailable
                // later find it by Id.
                _calibratingHistory.Add(ch);
                result += ichs.Insert(ch, createDate, false);

                //１つあれば十分。多層化で特定の測色条件が必要なものはない。
                if (calibratTypeEnum == CalibrationHistory.CalibrationTypeEnum.Gloss)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// irで校正されていなくて、校正中です　と言われたときや、
        /// WAA校正したとき、最新のレコードを取得して、そのisavailableをFalseにしておく
        /// </summary>
        /// <param name="calibrationHistory"></param>
        /// <param name="calibrationHistories"></param>
        public static void UpdateIsAvailableFalseCalibrationHistoryData(CalibrationHistory calibrationHistory,
            CalibrationHistories calibrationHistories)
        {
            // Matches the full key, including calibration type, and flips only the newest
            // available row; older rows that are still available are left as they are.
            var fchs = calibrationHistories.FindBy(calibrationHistory.InstrumentName, calibrationHistory.SerialNumber, calibrationHistory.MeasurementType, calibrationHistory.MeasurementArea,
                       calibrationHistory.SpecularComponent, calibrationHistory.UvCondition, calibrationHistory.CalibrationType)
                       .Where(x => x.IsAvailable == true)
                       .OrderByDescending(x => x.CreateDate);
            if (fchs.Any())
            {
                CalibrationHistory cc = fchs.First();
                cc.IsAvailable = false;
                calibrationHistories.Update(cc);
            }
        }

        /// <summary>
        /// For each condition, every stored row of the step's type is rewritten. A row is set
        /// available if its Id is in the calibrating cache, otherwise unavailable. For a Zero step,
        /// White and User rows are rewritten the same way, so a zero run also decides which white
        /// and user rows stay available.
        /// </summary>
        public void UpdateIsAvailableCalibrationHistoryData(string instrumentName, string serialNumber, ICalibrationStep calibrationStep, CalibrationMeasurementConditionCollection collection)
        {
            CalibrationHistory.CalibrationTypeEnum calibratTypeEnum = GetCalibrationType(calibrationStep);
            foreach (CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition in collection)
            {
                CalibrationHistory ch = new CalibrationHistory();
                ch.InstrumentName = instrumentName;
                ch.SerialNumber = serialNumber;
                ch.CalibrationType = (int)calibratTypeEnum;
                SetCalibrationHistory(ch, condition, calibratTypeEnum);
                foreach (CalibrationHistory.CalibrationTypeEnum pCalType in GetCalibrationTypesForAvailable(calibratTypeEnum))
                {
                    var fchs = _calibrationHistories.FindBy(ch.InstrumentName, ch.SerialNumber, ch.MeasurementType, ch.MeasurementArea,
                        ch.SpecularComponent, ch.UvCondition, (int)pCalType).OrderByDescending(x => x.CreateDate).ToList();

                    if (fchs.Any())
                    {
                        foreach (CalibrationHistory history in fchs.ToList())
                        {
                            if (_calibratingHistory.Any(x => x.Id == history.Id))
                            {
                                history.IsAvailable = true;
                            }
                            else
                            {
                                history.IsAvailable = false;
                            }
                            _calibrationHistories.Update(history);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only cached rows still lacking a CalibratedDate on the cached object are affected. Each
        /// is reloaded by Id and written back as unavailable, so it stops being picked by lookups
        /// that filter on IsAvailable.
        /// </summary>
        public void UpdateCalibratingHistoryNotAvailable()
        {
            foreach (CalibrationHistory ch in _calibratingHistory)
            {
                if (ch.CalibratedDate == null)
                {
                    CalibrationHistory chs = _calibrationHistories.Find(ch.Id);
                    chs.IsAvailable = false;
                    _calibrationHistories.Update(chs);
                }
            }
        }

        /// <summary>
        /// After clearing, UpdateIsAvailableCalibrationHistoryData finds no cached Ids, so it would
        /// mark every matching row unavailable.
        /// </summary>
        public void ClearCalibratingHistory()
        {
            _calibratingHistory.Clear();
        }

        /// <summary>
        /// 校正履歴を更新
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="calibrationStep"></param>
        /// <param name="collection"></param>
        /// <returns></returns>
        public int UpdateCalibrationHistory(string instrumentName, string serialNumber, ICalibrationStep calibrationStep, CalibrationMeasurementConditionCollection collection
            , ISensorCapability capability, string temperature, string humidity)
        {
            // For each condition, stamps the newest available row of the step's type with the
            // current time; if no available row matches, that condition is skipped. The return
            // value is the sum of the Update results.
            if (collection == null) { return 0; }
            var ichs = _calibrationHistories;

            int result = 0;
            int calibType = (int)GetCalibrationType(calibrationStep);
            foreach (CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition in collection)
            {
                CalibrationHistory ch = new CalibrationHistory();
                ch.InstrumentName = instrumentName;
                ch.SerialNumber = serialNumber;
                ch.CalibrationType = calibType;

                SetCalibrationHistory(ch, condition, GetCalibrationType(calibrationStep));
                var fchs = ichs.FindBy(ch.InstrumentName, ch.SerialNumber, ch.MeasurementType, ch.MeasurementArea,
                    ch.SpecularComponent, ch.UvCondition, ch.CalibrationType).Where(x => x.IsAvailable == true).OrderByDescending(x => x.CreateDate);
                if (fchs.Any())
                {
                    CalibrationHistory cc = fchs.First();
                    cc.CalibratedDate = DateTimeOffset.Now;

                    if (calibrationStep is WhiteCalibrationStep)
                    {
                        // Temperature and humidity are stored only for the White step, and only
                        // when the sensor reports environment-information capability.
                        if (capability.CalibrationEnvironmentInformation)
                        {
                            cc.CalibEnvironmentTemperature = temperature;
                            cc.CalibEnvironmentHumidity = humidity;
                        }
                    }

                    result += ichs.Update(cc);

                    // 最終校正時間を更新
                    UpdateLastCalibrationDate(calibType, cc.CalibratedDate);

                    //ゼロのときは、白・グロスの手順はスキップされるので、ここで最終日時を更新する
                    if (calibrationStep is ZeroCalibrationStep)
                    {
                        // Passing null clears the White date and, depending on capability, the
                        // Gloss and User dates, so after a zero calibration those last dates read
                        // as unset until their own steps are stamped.
                        UpdateLastCalibrationDate((int)CalibrationHistory.CalibrationTypeEnum.White, null);
                        if (capability.GlossCalibration)
                        {
                            UpdateLastCalibrationDate((int)CalibrationHistory.CalibrationTypeEnum.Gloss, null);
                        }
                        // ユーザー校正を実行できる場合はユーザー校正も共に踏むため、
                        // 最終日時を更新しておく
                        if (capability.UserCalibration)
                        {
                            UpdateLastCalibrationDate((int)CalibrationHistory.CalibrationTypeEnum.User, null);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 校正履歴からレコードの校正種別を取得する
        /// </summary>
        /// <param name="calibrationStep"></param>
        /// <returns></returns>
        private static CalibrationHistory.CalibrationTypeEnum GetCalibrationType(ICalibrationStep calibrationStep)
        {
            // Any step type not listed below keeps Default. HazeBlack and TransmittanceFull steps
            // both map to TransparencyFull, so their rows share one key and one last-date slot.
            CalibrationHistory.CalibrationTypeEnum calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.Default;
            if (calibrationStep is ZeroCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.Zero; //0
            }
            else if (calibrationStep is WhiteCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.White; //1
            }
            else if (calibrationStep is UserCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.User; //2
            }
            else if (calibrationStep is GlossCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.Gloss; //3
            }
            else if (calibrationStep is TransmittanceZeroCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.TransparencyZero; //4
            }
            else if (calibrationStep is TransmittanceFullCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.TransparencyFull; //5
            }
            else if (calibrationStep is HazeBlackCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.TransparencyFull; //5
            }
            else if (calibrationStep is HazeWhiteCalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.HazeWhite; //6
            }
            else if (calibrationStep is WAACalibrationStep)
            {
                calibratTypeEnum = CalibrationHistory.CalibrationTypeEnum.WAA; //8
            }
            return calibratTypeEnum;
        }

        /// <summary>
        /// 校正履歴を設定する
        /// </summary>
        /// <param name="history"></param>
        /// <param name="condition"></param>
        /// <param name="type"></param>
        private void SetCalibrationHistory(CalibrationHistory history, CalibrationMeasurementConditionCollection.CalibrationMeasurementCondition condition, CalibrationHistory.CalibrationTypeEnum type)
        {
            // A null measurement type or area is stored as -1, and a null specular or UV value as
            // 0. For example, a condition with only a measurement area gives type -1, the area
            // value, specular 0 and UV 0.
            if (condition.MeasurementType != null)
            {
                history.MeasurementType = (int)condition.MeasurementType.Value;
            }
            else
            {
                history.MeasurementType = -1;
            }
            if (condition.MeasurementArea != null)
            {
                history.MeasurementArea = (int)condition.MeasurementArea.Value;
            }
            else
            {
                history.MeasurementArea = -1;
            }
            if (condition.SpecularComponent != null)
            {
                history.SpecularComponent = (int)condition.SpecularComponent.Value;
            }
            else
            {
                history.SpecularComponent = 0;
            }
            if (condition.UvCondition != null)
            {
                history.UvCondition = (int)condition.UvCondition.Value;
            }
            else
            {
                history.UvCondition = 0;
            }

            //グロスは正反射・UV条件に関係しない
            if (type == CalibrationHistory.CalibrationTypeEnum.Gloss)
            {
                history.SpecularComponent = 0;
                history.UvCondition = 0;
            }
        }

        /// <summary>
        /// 最終校正時間を更新
        /// </summary>
        /// <param name="calibrationType"></param>
        /// <param name="calibrateDate"></param>
        private void UpdateLastCalibrationDate(int calibrationType, DateTimeOffset? calibrateDate)
        {
            // Only Zero, White, Gloss, User and TransparencyFull have a slot; TransparencyZero,
            // HazeWhite, WAA and Default fall through and change nothing. Zero writes
            // DarkCalibrationDate.
            switch (calibrationType)
            {
                case (int)CalibrationHistory.CalibrationTypeEnum.Zero:
                    _lastCalibrationDate.DarkCalibrationDate = calibrateDate;
                    break;

                case (int)CalibrationHistory.CalibrationTypeEnum.White:
                    _lastCalibrationDate.WhiteCalibrationDate = calibrateDate;
                    break;

                case (int)CalibrationHistory.CalibrationTypeEnum.Gloss:
                    _lastCalibrationDate.GlossCalibrationDate = calibrateDate;
                    break;

                case (int)CalibrationHistory.CalibrationTypeEnum.User:
                    _lastCalibrationDate.UserCalibrationDate = calibrateDate;
                    break;

                case (int)CalibrationHistory.CalibrationTypeEnum.TransparencyFull:
                    _lastCalibrationDate.TransparentCalibrationDate = calibrateDate;
                    break;
            }
        }

        /// <summary>
        /// Lazy iterator: a Zero input yields White, User, then Zero, and any other type yields
        /// only itself.
        /// </summary>
        private IEnumerable<CalibrationHistory.CalibrationTypeEnum> GetCalibrationTypesForAvailable(CalibrationHistory.CalibrationTypeEnum calibrationType)
        {
            if (calibrationType == CalibrationHistory.CalibrationTypeEnum.Zero)
            {
                CalibrationHistory.CalibrationTypeEnum cs = CalibrationHistory.CalibrationTypeEnum.White;
                yield return cs;
                cs = CalibrationHistory.CalibrationTypeEnum.User;
                yield return cs;
            }

            yield return calibrationType;
        }

        /// <summary>
        /// Replaces the path for all instances, because the field is static.
        /// </summary>
        public static void SetCalibrationHistoryFilePath(string filePath)
        {
            _calibrationHistoryFileName = filePath;
        }

        /// <summary>
        /// The static constructor runs before the first use of the class, so the path holds the
        /// configured value until SetCalibrationHistoryFilePath changes it.
        /// </summary>
        static CalibrationModel()
        {
            _calibrationHistoryFileName = WelrevelConfigFilepath.GetQcAppFilepath("校正履歴.csv", false);
        }
    }
}
