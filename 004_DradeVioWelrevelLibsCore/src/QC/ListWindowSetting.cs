/*
 * Holds the List screen's statistics-area display flags, the single-mode measurement flag, the
 * measurement condition and the paste-header flag, and converts them to and from versioned DTOs.
 * FromDTO reads the Version number and hands the DTO to one per-version reader, which casts it to
 * the matching concrete DTO type and supplies fixed values for any setting that version does not
 * carry. ToDTO writes every setting back out, always as a V3 DTO. GetAvailableStatisiticsItems
 * turns the flags into the ordered list of statistics items the screen should show. Only the
 * measurement condition can change after construction, through its private setter.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// List画面の表示設定
    /// </summary>
    public class ListWindowSetting
    {
        #region フィールド
        /// <summary>
        /// List画面の統計情報エリアを表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticDisplayEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の最大値を表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticMaxValueEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の最小値を表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticMinValueEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の平均値を表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticAverageEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の標準偏差を表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticDeviationEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値のレンジを表示するかどうか
        /// </summary>
        private readonly bool _IsStatisticRangeEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass／Fail判定結果を表示するかどうか
        /// </summary>
        private readonly bool _IsPassRateDisplayEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass件数を表示するかどうか
        /// </summary>
        private readonly bool _IsPassNumEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass率を表示するかどうか
        /// </summary>
        private readonly bool _IsPassRateEnable;

        /// <summary>
        /// List画面の統計情報エリアにFail件数を表示するかどうか
        /// </summary>
        private readonly bool _IsFailNumEnable;

        /// <summary>
        /// List画面の統計情報エリアにFail率を表示するかどうか
        /// </summary>
        private readonly bool _IsFailRateEnable;

        /// <summary>
        /// 測定時に単一モードで計測を行うかどうか
        /// </summary>
        private readonly bool _IsObservationSingle;

        /// <summary>
        /// 測定時の計測条件
        /// </summary>
        private ObservationConditionItem _ObservationConditionItem;

        /// <summary>
        /// 行ヘッダー情報の貼り付けが可能かどうか
        /// </summary>
        private readonly bool _IsPasteHeaderInfoEnable;
        #endregion

        #region プロパティ
        /// <summary>
        /// List画面の統計情報エリアを表示するかどうか
        /// </summary>
        public bool IsStatisticDisplayEnable => _IsStatisticDisplayEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の最大値を表示するかどうか
        /// </summary>
        public bool IsStatisticMaxValueEnable => _IsStatisticMaxValueEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の最小値を表示するかどうか
        /// </summary>
        public bool IsStatisticMinValueEnable => _IsStatisticMinValueEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の平均値を表示するかどうか
        /// </summary>
        public bool IsStatisticAverageEnable => _IsStatisticAverageEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値の標準偏差を表示するかどうか
        /// </summary>
        public bool IsStatisticDeviationEnable => _IsStatisticDeviationEnable;

        /// <summary>
        /// List画面の統計情報エリアに測色値のレンジを表示するかどうか
        /// </summary>
        public bool IsStatisticRangeEnable => _IsStatisticRangeEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass／Fail判定結果を表示するかどうか
        /// </summary>
        public bool IsPassRateDisplayEnable => _IsPassRateDisplayEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass件数を表示するかどうか
        /// </summary>
        public bool IsPassNumberEnable => _IsPassNumEnable;

        /// <summary>
        /// List画面の統計情報エリアにPass率を表示するかどうか
        /// </summary>
        public bool IsPassRateEnable => _IsPassRateEnable;

        /// <summary>
        /// List画面の統計情報エリアにFail件数を表示するかどうか
        /// </summary>
        public bool IsFailNumberEnable => _IsFailNumEnable;

        /// <summary>
        /// List画面の統計情報エリアにFail率を表示するかどうか
        /// </summary>
        public bool IsFailRateEnable => _IsFailRateEnable;

        /// <summary>
        /// 測定時に単一モードで計測を行うかどうか
        /// </summary>
        public bool IsObservationSingle => _IsObservationSingle;

        /// <summary>
        /// 測定時の計測条件
        /// </summary>
        public ObservationConditionItem ObservationConditionItem
        {
            // Returns null only for an instance built by the parameterless constructor, and only
            // until ToDTO has run; the full constructor replaces a null argument with
            // ObservationConditionItem.DefaultObservationConditionItem.
            get
            {
                return _ObservationConditionItem;
            }

            // Kept private so that only the full constructor and ToDTO can assign the condition,
            // both of them to fill in the default.
            private set
            {
                _ObservationConditionItem = value;
            }
        }

        /// <summary>
        /// 行ヘッダー情報の貼り付けが可能かどうか
        /// </summary>
        public bool IsPasteHeaderInfoEnable => _IsPasteHeaderInfoEnable;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Every flag except paste-header stays false and the condition stays null, so
        /// GetAvailableStatisiticsItems returns an empty list for such an instance until it is
        /// rebuilt through the other constructor or FromDTO.
        /// </summary>
        public ListWindowSetting()
        {
            // Paste-header is the one setting enabled by default, matching the true that
            // FromDTO_V1 and FromDTO_V2 pass for DTO versions that lack it.
            _IsPasteHeaderInfoEnable = true;
        }

        /// <summary>
        /// List画面の表示設定登録クラス
        /// </summary>
        /// <param name="isStatisiticDisplayEnable">List画面の統計情報エリアを表示するかどうか</param>
        /// <param name="isStatisticMaxEnable">List画面の統計情報エリアに測色値の最大値を表示するかどうか</param>
        /// <param name="isStatisticMinEnable">List画面の統計情報エリアに測色値の最小値を表示するかどうか</param>
        /// <param name="isStatisticAverageEnable">List画面の統計情報エリアに測色値の平均値を表示するかどうか</param>
        /// <param name="isStatisticDeviationEnable">List画面の統計情報エリアに測色値の標準偏差を表示するかどうか</param>
        /// <param name="isStatisticRangeEnable">List画面の統計情報エリアに測色値のレンジを表示するかどうか</param>
        /// <param name="isPassRateDisplayEnable">List画面の統計情報エリアにPass／Fail判定結果を表示するかどうか</param>
        /// <param name="isPassNumEnable">List画面の統計情報エリアにPass件数を表示するかどうか</param>
        /// <param name="isPassRateEnable">List画面の統計情報エリアにPass率を表示するかどうか</param>
        /// <param name="isFailNumEnable">List画面の統計情報エリアにFail件数を表示するかどうか</param>
        /// <param name="isFailRateEnable">List画面の統計情報エリアにFail率を表示するかどうか</param>
        /// <param name="isObservationSingle">測定時に単一モードで計測を行うかどうか</param>
        /// <param name="observationConditionItem">測定時の計測条件</param>
        public ListWindowSetting(bool isStatisiticDisplayEnable,
            bool isStatisticMaxEnable, bool isStatisticMinEnable, bool isStatisticAverageEnable,
            bool isStatisticDeviationEnable, bool isStatisticRangeEnable,
            bool isPassRateDisplayEnable, bool isPassNumEnable, bool isPassRateEnable,
            bool isFailNumEnable, bool isFailRateEnable, bool isObservationSingle, ObservationConditionItem observationConditionItem, bool isPasteHeaderInfoEnable)
        {
            // Each flag is copied exactly as given, with no check between a group flag and its
            // item flags: Max can be true while the statistics area is off.
            // GetAvailableStatisiticsItems applies the group flag when it builds the list.
            _IsStatisticDisplayEnable = isStatisiticDisplayEnable;
            _IsStatisticMaxValueEnable = isStatisticMaxEnable;
            _IsStatisticMinValueEnable = isStatisticMinEnable;
            _IsStatisticAverageEnable = isStatisticAverageEnable;
            _IsStatisticDeviationEnable = isStatisticDeviationEnable;
            _IsStatisticRangeEnable = isStatisticRangeEnable;
            _IsPassRateDisplayEnable = isPassRateDisplayEnable;
            _IsPassNumEnable = isPassNumEnable;
            _IsPassRateEnable = isPassRateEnable;
            _IsFailNumEnable = isFailNumEnable;
            _IsFailRateEnable = isFailRateEnable;
            _IsObservationSingle = isObservationSingle;
            // Substituting the default here is what lets FromDTO_V1 pass null for a DTO version
            // that carries no condition.
            if (observationConditionItem == null)
            {
                ObservationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            }
            else
            {
                ObservationConditionItem = observationConditionItem;
            }
            _IsPasteHeaderInfoEnable = isPasteHeaderInfoEnable;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// DTOオブジェクトから本クラスのインスタンスを生成して返します
        /// </summary>
        /// <param name="dto">DTOオブジェクト</param>
        /// <returns>生成されたクラスのインスタンス</returns>
        public static ListWindowSetting FromDTO(IListWindowSettingDTO dto)
        {
            // A null DTO is reported as invalid read data instead of surfacing later as a
            // NullReferenceException inside a reader.
            if (dto == null)
                throw new Infrastructure.InvalidReadDataApplicationException(nameof(ListWindowSettingDTO_V1), "");

            // Each reader casts to its own concrete DTO type, so Version must agree with the
            // runtime type. A DTO reporting 2 but built as V3 makes FromDTO_V2 throw the read-data
            // exception.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                case 3:
                    return FromDTO_V3(dto);

                // Any Version outside 1 to 3, such as 0 or 4, throws NotImplementedException.
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// 統計項目一覧を返します
        /// </summary>
        /// <returns>統計項目一覧</returns>
        public IEnumerable<StatisticsItem> GetAvailableStatisiticsItems()
        {
            // A new list is built on each call and is empty, never null, when nothing is enabled.
            // Example: statistics area on with Max and Average on, and Pass/Fail display off with
            // PassRate on, gives [Max, Average]. The PassRate flag is ignored because its group is
            // off.
            var items = new List<StatisticsItem>();
            //List画面の統計情報エリアを表示する
            if (IsStatisticDisplayEnable)
            {
                //List画面の統計情報エリアに測色値の最大値を表示する
                if (IsStatisticMaxValueEnable)
                    items.Add(StatisticsItem.Max);

                //List画面の統計情報エリアに測色値の最小値を表示する
                if (IsStatisticMinValueEnable)
                    items.Add(StatisticsItem.Min);

                //List画面の統計情報エリアに測色値の平均値を表示する
                if (IsStatisticAverageEnable)
                    items.Add(StatisticsItem.Average);

                //List画面の統計情報エリアに測色値の標準偏差を表示する
                if (IsStatisticDeviationEnable)
                    items.Add(StatisticsItem.StandardDeviation);

                //List画面の統計情報エリアに測色値のレンジを表示する
                if (IsStatisticRangeEnable)
                    items.Add(StatisticsItem.Range);
            }

            //List画面の統計情報エリアにPass/Fail判定結果を表示する
            if (IsPassRateDisplayEnable)
            {
                //List画面の統計情報エリアにPass率を表示する
                if (IsPassRateEnable)
                    items.Add(StatisticsItem.PassRate);

                //List画面の統計情報エリアにPass件数を表示する
                if (IsPassNumberEnable)
                    items.Add(StatisticsItem.PassNumber);

                //List画面の統計情報エリアにFail率を表示する
                if (IsFailRateEnable)
                    items.Add(StatisticsItem.FailRate);

                //List画面の統計情報エリアにFail件数を表示する
                if (IsFailNumberEnable)
                    items.Add(StatisticsItem.FailNumber);
            }

            // The order is fixed: Max, Min, Average, StandardDeviation, Range, then PassRate,
            // PassNumber, FailRate, FailNumber. Within the pass/fail group each rate comes before
            // its count, which is not the order in which the constructor takes those flags.
            return items;
        }

        /// <summary>
        /// DTOオブジェクトを取得します
        /// </summary>
        /// <returns>DTOオブジェクト</returns>
        public IListWindowSettingDTO ToDTO()
        {
            // Without this step, _ObservationConditionItem.ToDTO() below would throw a
            // NullReferenceException for an instance from the parameterless constructor. The
            // default is stored on the instance, so calling ToDTO changes the object's state.
            if (ObservationConditionItem == null)
            {
                ObservationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            }

            // The output is always the newest DTO form, whatever version was read. A V1 setting
            // loaded and saved again comes back as V3, with single mode false, the default
            // condition and paste-header true.
            return new ListWindowSettingDTO_V3(_IsStatisticDisplayEnable, _IsStatisticMaxValueEnable, _IsStatisticMinValueEnable,
                _IsStatisticAverageEnable, _IsStatisticDeviationEnable, _IsStatisticRangeEnable,
                _IsPassRateDisplayEnable, _IsPassNumEnable, _IsPassRateEnable,
                _IsFailNumEnable, _IsFailRateEnable, _IsObservationSingle, _ObservationConditionItem.ToDTO(), _IsPasteHeaderInfoEnable);
        }

        /// <summary>
        /// DTOオブジェクトから本クラスのインスタンスを生成して返します(ListWindowSettingDTO_V1用)
        /// </summary>
        /// <param name="dto">DTOオブジェクト</param>
        /// <returns>生成されたクラスのインスタンス</returns>
        private static ListWindowSetting FromDTO_V1(IListWindowSettingDTO dto)
        {
            // The as cast yields null when the runtime type is not V1, and that null is turned
            // into the read-data exception below.
            var actualDTO = dto as ListWindowSettingDTO_V1;

            if (actualDTO == null)
                throw new Infrastructure.InvalidReadDataApplicationException(nameof(ListWindowSettingDTO_V2), "");
            // V1 carries only the statistics and pass/fail flags, so single mode becomes false,
            // the condition becomes null (which the constructor replaces with the default), and
            // paste-header becomes true.
            return new ListWindowSetting(actualDTO.IsStatisticDisplayEnable,
                actualDTO.IsStatisticMaxValueEnable, actualDTO.IsStatisticMinValueEnable, actualDTO.IsStatisticAverageEnable,
                actualDTO.IsStatisticDeviationEnable, actualDTO.IsStatisticRangeEnable,
                actualDTO.IsPassRateDisplayEnable, actualDTO.IsPassNumberEnable, actualDTO.IsPassRateEnable,
                actualDTO.IsFailNumberEnable, actualDTO.IsFailRateEnable, false, null,true);
        }

        /// <summary>
        /// DTOオブジェクトから本クラスのインスタンスを生成して返します(ListWindowSettingDTO_V2用)
        /// </summary>
        /// <param name="dto">DTOオブジェクト</param>
        /// <returns>生成されたクラスのインスタンス</returns>
        private static ListWindowSetting FromDTO_V2(IListWindowSettingDTO dto)
        {
            // Same cast-then-check pattern as FromDTO_V1, against the V2 type.
            var actualDTO = dto as ListWindowSettingDTO_V2;

            if (actualDTO == null)
                throw new Infrastructure.InvalidReadDataApplicationException(nameof(ListWindowSettingDTO_V2), "");
            // V2 adds single mode and the condition, which is converted through
            // ObservationConditionItem.FromDTO. Only paste-header is missing, so it is fixed at
            // true.
            return new ListWindowSetting(actualDTO.IsStatisticDisplayEnable,
                actualDTO.IsStatisticMaxValueEnable, actualDTO.IsStatisticMinValueEnable, actualDTO.IsStatisticAverageEnable,
                actualDTO.IsStatisticDeviationEnable, actualDTO.IsStatisticRangeEnable,
                actualDTO.IsPassRateDisplayEnable, actualDTO.IsPassNumberEnable, actualDTO.IsPassRateEnable,
                actualDTO.IsFailNumberEnable, actualDTO.IsFailRateEnable, actualDTO.IsObservationSingle, ObservationConditionItem.FromDTO(actualDTO.ObservationConditionItemDTO),true);
        }

        /// <summary>
        /// DTOオブジェクトから本クラスのインスタンスを生成して返します(ListWindowSettingDTO_V3用)
        /// </summary>
        /// <param name="dto">DTOオブジェクト</param>
        /// <returns>生成されたクラスのインスタンス</returns>
        private static ListWindowSetting FromDTO_V3(IListWindowSettingDTO dto)
        {
            // Same cast-then-check pattern as the other readers, against the V3 type.
            var actualDTO = dto as ListWindowSettingDTO_V3;
            if (actualDTO == null)
                throw new Infrastructure.InvalidReadDataApplicationException(nameof(ListWindowSettingDTO_V3), "");
            // V3 carries every setting and is the form ToDTO writes, so saving and reading back a
            // V3 DTO preserves all fourteen values.
            return new ListWindowSetting(actualDTO.IsStatisticDisplayEnable,
                actualDTO.IsStatisticMaxValueEnable, actualDTO.IsStatisticMinValueEnable, actualDTO.IsStatisticAverageEnable,
                actualDTO.IsStatisticDeviationEnable, actualDTO.IsStatisticRangeEnable,
                actualDTO.IsPassRateDisplayEnable, actualDTO.IsPassNumberEnable, actualDTO.IsPassRateEnable,
                actualDTO.IsFailNumberEnable, actualDTO.IsFailRateEnable, actualDTO.IsObservationSingle, ObservationConditionItem.FromDTO(actualDTO.ObservationConditionItemDTO), actualDTO.IsPasteHeaderInfoEnable);
        }
        #endregion
    }
}
