/*
 * Keeps calibration history records through a repository: it stamps and inserts records, copies
 * edits onto stored records, deletes them, and answers queries by instrument name, serial number
 * and measurement settings. Most queries fetch the whole list for one instrument and serial number
 * from the repository and narrow it with chained LINQ filters, so each enumeration goes back to
 * the repository. The LastCalibrationHistoryDate methods merge gloss, per-setting and
 * UV-adjustment results. CreateLastCalibrationDate then maps each calibration type onto a
 * LastCalibrationDate, whose setters convert dates to local time and raise change notifications.
 * SetRepository must run before any instance method, because the constructor leaves the repository
 * unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Holds no records itself; every read and write goes through the repository field, so two
    /// instances sharing one repository see the same data.
    /// </summary>
    public class CalibrationHistories : ICalibrationHistories
    {
        #region private fields

        /// <summary>
        /// Stays null until SetRepository is called, so any instance method that reaches the
        /// repository fails before that call.
        /// </summary>
        private ICalibrationHistoryRepository _calibrationHistoryRepository;

        #endregion

        #region constructors

        public CalibrationHistories()
        {

        }
        #endregion

        #region public methods

        /// <summary>
        /// Picks the reader by dto.Version: a null dto raises InvalidReadDataApplicationException,
        /// version 1 goes to FromDTO_V1, and any other version throws NotImplementedException.
        /// </summary>
        public static CalibrationHistories FromDTO(ICalibrationHistoriesDTO dto, ICalibrationHistoryRepository repository)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto is null", "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, repository);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// CalibrationHistoryRepositoryをセットします
        /// </summary>
        /// <param name="repository"></param>
        public void SetRepository(ICalibrationHistoryRepository repository)
        {
            // No null check is made, and a later call replaces the repository used by all
            // following calls.
            _calibrationHistoryRepository = repository;
        }

        /// <summary>
        /// CalibrationHistoryを挿入します(作成日と有効性を外部から指定します)
        /// </summary>
        /// <param name="history"></param>
        /// <param name="createDate"></param>
        /// <param name="isAvailable"></param>
        /// <returns></returns>
        public int Insert(CalibrationHistory history, DateTimeOffset createDate, bool isAvailable)
        {
            // Any Id the caller set is overwritten with a fresh Guid, so the passed object is
            // changed in place and carries the new Id after the call.
            history.Id = Guid.NewGuid();
            history.CreateDate = createDate;
            // A new record starts with UpdateDate equal to CreateDate; only Update moves
            // UpdateDate on later.
            history.UpdateDate = createDate;
            history.IsAvailable = isAvailable;
            _calibrationHistoryRepository.AddCalibrationHistory(history);
            // Returns 1 whatever the repository did; no count of stored rows is read back.
            return 1;
        }

        /// <summary>
        /// CalibrationHistoryを挿入します
        /// </summary>
        /// <param name="history"></param>
        /// <param name="createDate"></param>
        /// <returns></returns>
        public int Insert(CalibrationHistory history, DateTimeOffset createDate)
        {
            history.Id = Guid.NewGuid();
            history.CreateDate = createDate;
            history.UpdateDate = createDate;
            // This overload always stores the record as available; use the three-argument overload
            // to store it as unavailable.
            history.IsAvailable = true;
            _calibrationHistoryRepository.AddCalibrationHistory(history);
            return 1;
        }


        /// <summary>
        /// CalibrationHistoryを挿入します
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        public int Insert(CalibrationHistory history)
        {

            // Uses the current local time as both create and update date, and through the overload
            // above marks the record available.
            return Insert(history, DateTimeOffset.Now);

        }

        /// <summary>
        /// CalibrationHistoryを更新します
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        public int Update(CalibrationHistory history)
        {
            // Looks the stored record up by the string form of the Guid, the same key that Find
            // uses.
            var history2 = _calibrationHistoryRepository.GetById(history.Id.ToString());
            if (history2 == null)
            {
                // A missing record gives 0 rather than an exception, so callers can tell "not
                // found" from success (1).
                return 0;
            }
            // Only the fields assigned below are copied onto the stored object; its Id, CreateDate
            // and CalibrationType keep their stored values.
            history2.InstrumentName = history.InstrumentName;
            history2.SerialNumber = history.SerialNumber;
            history2.MeasurementType = history.MeasurementType;
            history2.MeasurementArea = history.MeasurementArea;
            history2.SpecularComponent = history.SpecularComponent;
            history2.UvCondition = history.UvCondition;
            history2.CalibratedDate = history.CalibratedDate;
            // UpdateDate is always set to now, and any UpdateDate on the passed history is
            // ignored.
            history2.UpdateDate = DateTimeOffset.Now;
            history2.IsAvailable = history.IsAvailable;
            // The stored object, not the passed one, is sent back to the repository with the
            // copied values.
            _calibrationHistoryRepository.Update(history2);
            return 1;
        }

        /// <summary>
        /// Calibrationを削除します。
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        public int Delete(CalibrationHistory history)
        {
            // Returns 1 without first checking that the record exists.
            _calibrationHistoryRepository.Delete(history);
            return 1;
        }

        /// <summary>
        /// 指定したIDのCalibrationを返します。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CalibrationHistory Find(Guid id)
        {
            // Returns whatever the repository gives for the string key; Update treats a null from
            // this lookup as "not found".
            return _calibrationHistoryRepository.GetById(id.ToString());

        }

        /// <summary>
        /// 指定した器差IDのCalibrationを返します。
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> FindByInstrumentNumberAndSerialNumber(string instrumentName, string serialNumber)
        {
            //内部でIDと相違があるので逆転させている。
            return _calibrationHistoryRepository.GetCalibrationHistoryList(serialNumber, instrumentName, 0, 0);
        }

        /// <summary>
        /// 測定モード、測定面積、照明経路で検索
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measurementType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> FindBy(string instrumentName, string serialNumber, int measurementType, int measurementArea, int specularComponent)
        {
            // Loads every history for the instrument and serial number, then filters in memory;
            // the result is deferred, so each enumeration queries the repository again.
            return _calibrationHistoryRepository.GetCalibrationHistoryList(serialNumber, instrumentName, 0, 0).Where(i =>
                  i.MeasurementType == measurementType && i.MeasurementArea == measurementArea
                  && i.SpecularComponent == specularComponent
                  );

        }

        /// <summary>
        /// 測定モード、測定面積、照明経路、UV条件で検索
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> FindBy(string instrumentName, string serialNumber, int measuredType, int measurementArea, int specularComponent, int uvCondition)
        {

            // Builds on the five-setting FindBy and adds only a UV condition filter, so all
            // filters are applied together when the result is enumerated.
            return FindBy(instrumentName, serialNumber, measuredType, measurementArea, specularComponent).Where(x => x.UvCondition == uvCondition);
        }

        /// <summary>
        /// 測定モード、測定面積、照明経路、UV条件,キャリブレーション種別で検索
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <param name="calibrationType"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> FindBy(string instrumentName, string serialNumber, int measuredType, int measurementArea, int specularComponent, int uvCondition, int calibrationType)
        {
            // Adds a calibration type filter on top of the UV overload; three FindBy overloads
            // chain here.
            return FindBy(instrumentName, serialNumber, measuredType, measurementArea, specularComponent, uvCondition).Where(x => x.CalibrationType == calibrationType);
        }

        /// <summary>
        /// Gloss用キャリブレーションを検索
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> GlossCalibrationFindBy(string instrumentName, string serialNumber, int measuredType, int measurementArea)
        {
            // Passes fixed values for specular component, UV condition and calibration type, so
            // only records stored with exactly those three values match the given measurement type
            // and area.
            return FindBy(instrumentName, serialNumber, measuredType, measurementArea, 0, 0, 3);
        }

        /// <summary>
        /// UvAdustmet用キャリブレーションを検索する
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="specularComponent"></param>
        /// <param name="measurementAre"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public IEnumerable<CalibrationHistory> UvAdustmentFindby(string instrumentName, string serialNumber, int specularComponent, int measurementAre, int uvCondition)
        {
            // Matches one fixed calibration type plus specular component, area and UV condition;
            // measurement type and IsAvailable are not checked here.
            return FindByInstrumentNumberAndSerialNumber(instrumentName, serialNumber).Where(x => x.CalibrationType == 7).Where(x => x.SpecularComponent == specularComponent).Where(x => x.MeasurementArea == measurementAre).Where(x => x.UvCondition == uvCondition);
        }

        /// <summary>
        /// 指定したパラメータで検索したあとキャリブレーション種別から検索を行います
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="calibrationType"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public DateTimeOffset? GetCaibrationDate(string instrumentName, string serialNumber, int measuredType, int measurementArea, int specularComponent, int calibrationType, int uvCondition = 0)
        {
            // Applies the same filters as the seven-argument FindBy, sorts newest first and takes
            // the newest CalibratedDate; when nothing matches, FirstOrDefault supplies its
            // default.
            return _calibrationHistoryRepository.GetCalibrationHistoryList(serialNumber, instrumentName, 0, 0)
                .Where(x => x.MeasurementType == measuredType)
                .Where(x => x.MeasurementArea == measurementArea)
                .Where(x => x.SpecularComponent == specularComponent)
                .Where(x => x.CalibrationType == calibrationType)
                .Where(x => x.UvCondition == uvCondition)
                .OrderByDescending(x => x.CalibratedDate)
                .Select(x => x.CalibratedDate)
                .FirstOrDefault();
        }

        /// <summary>
        /// マルチタグチップ用キャリブレーションの最終キャリブレーション日時を
        /// キャリブレーション種別ごとに最も古いキャリブレーション日時を返します。
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public LastCalibrationDate LastCalibrationHistoryDateForMultiple(string instrumentName, string serialNumber, int measuredType, int measurementArea, IEnumerable<SpecularComponent> specularComponent, IEnumerable<UvCondition> uvCondition)
        {
            // Collects the records from every specular component and UV condition pair before they
            // are reduced per calibration type.
            IEnumerable<CalibrationHistory> referenceDate = new List<CalibrationHistory>();

            //Glossを取得してくる
            var GlossHistories = GlossCalibrationFindBy(instrumentName, serialNumber, measuredType, measurementArea).Where(x => x.IsAvailable);

            IEnumerable<CalibrationHistory> histories = new List<CalibrationHistory>();
            // Runs once per pair: two specular components and two UV conditions give four passes,
            // each fetching the repository list twice.
            foreach (var sc in specularComponent)
            {
                foreach (var uv in uvCondition)
                {
                    // Each pair overwrites histories, so only the current pair's available records
                    // plus its UV-adjustment records are merged below.
                    histories = FindBy(instrumentName, serialNumber, measuredType, measurementArea, (int)sc.Value, (int)uv.Value).Where(x => x.IsAvailable);

                    //ゼロ補正と白色補正とUv補正を取る
                    histories = histories.Union(UvAdustmentFindby(instrumentName, serialNumber, (int)sc.Value, measurementArea, (int)uv.Value)).ToList();


                    // The ToList just above has already materialized histories, so Any does not
                    // query again; a pair with no records adds nothing.
                    if (histories.Any())
                    {
                        referenceDate = referenceDate.Union(histories);
                    }
                }
            }
            // Gloss records are merged once after the loops, because they do not depend on
            // specular component or UV condition.
            referenceDate = referenceDate.Union(GlossHistories);

            // Groups by calibration type and keeps the earliest date in each group: White records
            // dated day 3 and day 5 across two pairs yield day 5? No, the Min keeps day 3, the
            // oldest of the latest calibrations.
            return CreateLastCalibrationDate(referenceDate.GroupBy(x => x.CalibrationType).Select(x => new CalibrationHistory()
            {
                CalibrationType = x.Key,
                CalibratedDate = x.Min(y => y.CalibratedDate)

            }));
        }

        /// <summary>
        /// 止め一の一つの測定面積のキャリブレーションの最終キャリブレーション日時の返します。
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public LastCalibrationDate LastCalibrationHistoryDateForSingle(string instrumentName, string serialNumber, int measuredType, int measurementArea, IEnumerable<SpecularComponent> specularComponent, int uvCondition)
        {
            //Glossを取得してくる
            var referenceDate = GlossCalibrationFindBy(instrumentName, serialNumber, measuredType, measurementArea)
                .Where(x => x.IsAvailable);

            // Same as the multiple version, but with a single UV condition and no UV-adjustment
            // lookup; every specular component's available records are merged with the gloss ones.
            foreach (var sc in specularComponent)
            {
                referenceDate = referenceDate.Union(
                    FindBy(instrumentName, serialNumber, measuredType, measurementArea, (int)sc.Value, uvCondition)
                    .Where(x => x.IsAvailable)
                    );
            }

            // Reduces to the oldest CalibratedDate per calibration type, so one stale specular
            // component makes that type's reported date old.
            return CreateLastCalibrationDate(referenceDate.GroupBy(x => x.CalibrationType).Select(x => new CalibrationHistory()
            {
                CalibrationType = x.Key,
                CalibratedDate = x.Min(y => y.CalibratedDate)

            }));

        }

        /// <summary>
        /// 止め一の一つの測定面積のキャリブレーションの最終キャリブレーション日時の返します。
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="measuredType"></param>
        /// <param name="measurementArea"></param>
        /// <param name="specularComponent"></param>
        /// <param name="uvCondition"></param>
        /// <returns></returns>
        public LastCalibrationDate LastCalibrationHistoryDate(string instrumentName, string serialNumber, int measuredType, int measurementArea, int specularComponent, int uvCondition)
        {
            //Glossを取得してくる
            var referenceDate = GlossCalibrationFindBy(instrumentName, serialNumber, measuredType, measurementArea)
                .Where(x => x.IsAvailable);

            // Unlike the two methods above, no grouping is done here; every matching gloss and
            // setting record goes straight to CreateLastCalibrationDate.
            referenceDate = referenceDate.Union(FindBy(instrumentName, serialNumber, measuredType, measurementArea, specularComponent, uvCondition).Where(x => x.IsAvailable));
            // With several records of one type, the last one enumerated sets that type's date:
            // White dated day 5 then day 3 in repository order reports day 3.
            return CreateLastCalibrationDate(referenceDate);
        }

        #endregion

        #region private methods

        /// <summary>
        /// DTOから生成する（スナップショットから生成）
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="repository"></param>
        /// <returns></returns>
        private static CalibrationHistories FromDTO_V1(ICalibrationHistoriesDTO dto, ICalibrationHistoryRepository repository)
        {
            // Accepts only the version-1 DTO class; another implementation that claims version 1
            // still raises InvalidReadDataApplicationException.
            if (!(dto is CalibrationHistoriesDTO_V1 v1Dto))
            {
                throw new InvalidReadDataApplicationException("'dto' is not CalibrationHistortiesDTO Ver1.", "");
            }

            // The returned instance gets no repository; the caller must call SetRepository before
            // using it.
            var histories = new CalibrationHistories();

            foreach (var history in v1Dto.Histories)
            {
                // Each DTO record is converted and written into the given repository rather than
                // into the instance, so the data lives only in the repository.
                repository.AddCalibrationHistory(CalibrationHistory.FromDTO(history));
            }

            return histories;
        }

        /// <summary>
        /// 与えられたIEnumerable内から、キャリブレーション種別ごとのキャリブレーション日時を
        /// もつLastCalibrationDateを作成し返します
        /// </summary>
        /// <param name="histories"></param>
        /// <returns></returns>
        private LastCalibrationDate CreateLastCalibrationDate(IEnumerable<CalibrationHistory> histories)
        {
            var returnvalue = new LastCalibrationDate();

            // Each item overwrites the date for its type, so the order of the input decides the
            // result whenever a type appears more than once.
            foreach (var item in histories)
            {
                switch (item.CalibrationType)
                {
                    case (int)CalibrationHistory.CalibrationTypeEnum.Zero:
                        returnvalue.DarkCalibrationDate = item.CalibratedDate;
                        break;
                    case (int)CalibrationHistory.CalibrationTypeEnum.White:
                        returnvalue.WhiteCalibrationDate = item.CalibratedDate;
                        break;
                    case (int)CalibrationHistory.CalibrationTypeEnum.Gloss:
                        returnvalue.GlossCalibrationDate = item.CalibratedDate;
                        break;
                    case (int)CalibrationHistory.CalibrationTypeEnum.User:
                        returnvalue.UserCalibrationDate = item.CalibratedDate;
                        break;
                    case (int)CalibrationHistory.CalibrationTypeEnum.Uv:
                        returnvalue.UvAdjustmentDate = item.CalibratedDate;
                        break;
                    case (int)CalibrationHistory.CalibrationTypeEnum.TransparencyFull:
                        returnvalue.TransparentCalibrationDate = item.CalibratedDate;
                        break;
                    // Calibration types outside the six listed cases are ignored, and their dates
                    // stay null.
                    default:
                        break;
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Insert history
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        public int Insert(WAAHistory history)
        {
            // Stores the WAA history through the same repository and returns 1 without reading a
            // result.
            _calibrationHistoryRepository.AddWAAHistory(history);
            return 1;
        }

        /// <summary>
        /// Get history
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public WAAHistory GetHistory(string id)
        {
            // Looks up a WAA history by its string id; what comes back for an unknown id depends
            // on the repository.
            return _calibrationHistoryRepository.GetWAAHistoryById(id);
        }

        #endregion
    }

    /// <summary>
    /// キャリブレーション種別ごとの最終キャリブレーション日時を格納するクラスです
    /// </summary>
    public class LastCalibrationDate : BindableBase
    {
        #region private field

        /// <summary>
        /// Each date stays null until CreateLastCalibrationDate sees a record of the matching
        /// calibration type.
        /// </summary>
        private DateTimeOffset? _darkCalibrationDate;

        private DateTimeOffset? _whiteCalibrationDate;

        private DateTimeOffset? _glossCalibrationDate;

        private DateTimeOffset? _userCalibrationDate;

        private DateTimeOffset? _uvAdjustmentDate;

        private DateTimeOffset? _transCalibrationDate;


        #endregion


        #region prublic property

        public DateTimeOffset? DarkCalibrationDate
        {
            get { return _darkCalibrationDate; }
            // The value is converted to local time before SetProperty compares it, so
            // PropertyChanged fires only when the local value differs from the stored one.
            set { SetProperty(ref _darkCalibrationDate, ConvertToLocalDateTimeOffset(value)); }
        }

        public DateTimeOffset? WhiteCalibrationDate
        {
            get { return _whiteCalibrationDate; }
            set { SetProperty(ref _whiteCalibrationDate, ConvertToLocalDateTimeOffset(value)); }
        }

        public DateTimeOffset? GlossCalibrationDate
        {
            get { return _glossCalibrationDate; }
            set { SetProperty(ref _glossCalibrationDate, ConvertToLocalDateTimeOffset(value)); }
        }

        public DateTimeOffset? UserCalibrationDate
        {
            get { return _userCalibrationDate; }
            set { SetProperty(ref _userCalibrationDate, ConvertToLocalDateTimeOffset(value)); }
        }

        public DateTimeOffset? UvAdjustmentDate
        {
            get { return _uvAdjustmentDate; }
            set { SetProperty(ref _uvAdjustmentDate, ConvertToLocalDateTimeOffset(value)); }
        }

        public DateTimeOffset? TransparentCalibrationDate
        {
            get { return _transCalibrationDate; }
            set { SetProperty(ref _transCalibrationDate, ConvertToLocalDateTimeOffset(value)); }
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// ToLocalTime keeps the same instant and changes only the offset to the machine's local
        /// zone; null passes through unchanged.
        /// </summary>
        private DateTimeOffset? ConvertToLocalDateTimeOffset(DateTimeOffset? original)
        {
            if (original.HasValue)
            {
                return original.Value.ToLocalTime();
            }
            return original;
        }
        #endregion

    }
}
