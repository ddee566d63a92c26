/*
 * Carries one list item plus six on/off flags that select which statistics are wanted, and
 * converts them to and from a versioned storage object. FromDTO checks for null, then dispatches
 * on Version, and only version 1 is read. In that case the list item is rebuilt through
 * IListItemModelerFromDTO using the user-defined information, while the flags are copied directly.
 * ToDTO always writes a version 1 object, and CopyFrom overwrites every field from another
 * instance.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 統計データ項目
    /// </summary>
    public class StatisticItem
    {
        /// <summary>
        /// May be null, which is how the parameterless constructor leaves it.
        /// </summary>
        private IListItem _listItem;                // 統計データ項目
        private bool _isDataAll;                    // 全データ
        private bool _isMaxValue;                   // データの最大値
        private bool _isMinValue;                   // データの最小値
        private bool _isAverageValue;               // データの平均値
        private bool _isStandardDeviation;          // データの標準偏差
        private bool _isRange;                      // データのレンジ

        /// <summary>
        /// By default there is no list item and all six flags are on. FromDTO_V1 starts from this
        /// and then overwrites every field.
        /// </summary>
        public StatisticItem() : this(null, true, true, true, true, true, true) { }

        /// <summary>
        /// All six flags are positional bools of the same type, so swapped arguments compile
        /// silently. ToDTO passes them to StatisticItemSettingDTO_V1 in this same order.
        /// </summary>
        public StatisticItem(
            IListItem listItem,
            bool isDataAll,
            bool isMaxValue,
            bool isMinValue,
            bool isAverageValue,
            bool isStandardDeviation,
            bool isRange)
        {
            ListItem = listItem;
            IsDataAll = isDataAll;
            IsMaxValue = isMaxValue;
            IsMinValue = isMinValue;
            IsAverageValue = isAverageValue;
            IsStandardDeviation = isStandardDeviation;
            IsRange = isRange;
        }

        /// <summary>
        /// 統計データ項目
        /// </summary>
        public IListItem ListItem
        {
            get { return _listItem; }
            set { _listItem = value; }
        }

        /// <summary>
        /// 全データ
        /// </summary>
        public bool IsDataAll
        {
            get { return _isDataAll; }
            set { _isDataAll = value; }
        }

        /// <summary>
        /// データの最大値
        /// </summary>
        public bool IsMaxValue
        {
            get { return _isMaxValue; }
            set { _isMaxValue = value; }
        }

        /// <summary>
        /// データの最小値
        /// </summary>
        public bool IsMinValue
        {
            get { return _isMinValue; }
            set { _isMinValue = value; }
        }

        /// <summary>
        /// データの平均値
        /// </summary>
        public bool IsAverageValue
        {
            get { return _isAverageValue; }
            set { _isAverageValue = value; }
        }

        /// <summary>
        /// データの標準偏差
        /// </summary>
        public bool IsStandardDeviation
        {
            get { return _isStandardDeviation; }
            set { _isStandardDeviation = value; }
        }

        /// <summary>
        /// データのレンジ
        /// </summary>
        public bool IsRange
        {
            get { return _isRange; }
            set { _isRange = value; }
        }

        /// <summary>
        /// 統計データ項目の検索フィルタ　データを作成
        /// </summary>
        /// <param name="dto">保存用データ</param>
        /// <param name="userDef">ユーザー設定情報</param>
        /// <returns></returns>
        public static StatisticItem FromDTO(IStatisticItemSettingDTO dto, UserDefinedInformationList userDef)
        {
            // A null dto is reported as invalid read data rather than producing a default item.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("SpectralPlotViewModel.SpectralGraphStatisticsList", "null値");
            }

            // Only version 1 is readable. A dto with Version 2, for instance, falls through and
            // throws NotImplementedException, so each new version needs its own branch here.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// 統計データ項目の検索フィルタ　保存用データを作成
        /// </summary>
        /// <returns></returns>
        public IStatisticItemSettingDTO ToDTO()
        {
            // Always produces version 1, which FromDTO can read back. The list item object is
            // handed over as it is, without conversion here.
            var ret = new StatisticItemSettingDTO_V1(
                ListItem,
                IsDataAll,
                IsMaxValue,
                IsMinValue,
                IsAverageValue,
                IsStandardDeviation,
                IsRange);
            return ret;
        }

        /// <summary>
        /// 測光検索条件アイテムを上書き
        /// </summary>
        /// <param name="from"></param>
        public void CopyFrom(StatisticItem from)
        {
            // Copies the list item reference rather than a clone, so both instances then share one
            // list item. A null argument fails on this line with NullReferenceException.
            ListItem = from.ListItem;
            IsDataAll = from.IsDataAll;
            IsMaxValue = from.IsMaxValue;
            IsMinValue = from.IsMinValue;
            IsAverageValue = from.IsAverageValue;
            IsStandardDeviation = from.IsStandardDeviation;
            IsRange = from.IsRange;
        }

        /// <summary>
        /// 統計データ項目を作成
        /// </summary>
        /// <param name="dto">保存用データ</param>
        /// <param name="userDef">ユーザー設定情報</param>
        /// <returns></returns>
        private static StatisticItem FromDTO_V1(IStatisticItemSettingDTO dto, UserDefinedInformationList userDef)
        {
            // The as-cast yields null when the object reports version 1 but is a different
            // implementation. That case is then caught by the check below instead of raising
            // InvalidCastException.
            var dtov1 = dto as StatisticItemSettingDTO_V1;
            if (dtov1 == null)
            {
                throw new InvalidReadDataApplicationException("SpectralPlotViewModel.SpectralGraphStatisticsList.dto", "null値");
            }
            // The list item goes through IListItemModelerFromDTO with userDef, making it the only
            // field that uses the user-defined information; the flags are plain copies.
            var ret = new StatisticItem()
            {
                ListItem = IListItemModelerFromDTO.FromDTO(dtov1.ListItem, userDef),
                IsDataAll = dtov1.IsDataAll,
                IsMaxValue = dtov1.IsMaxValue,
                IsMinValue = dtov1.IsMinValue,
                IsAverageValue = dtov1.IsAverageValue,
                IsStandardDeviation = dtov1.IsStandardDeviation,
                IsRange = dtov1.IsRange,
            };
            return ret;
        }
    }
}
