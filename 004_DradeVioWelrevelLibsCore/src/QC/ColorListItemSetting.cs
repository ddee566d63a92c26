/*
 * Holds the user-selectable options for one list item: the item itself, the observers and
 * illuminants that may be chosen, the default rounding digit, and the available calculation
 * parameters. All values are fixed at construction and exposed read-only. DeepClone produces a
 * copy whose item, collections and parameters are separate objects from this one's.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 色に対するユーザー設定を格納するクラスです。
    /// </summary>
    public class ColorListItemSetting : IListItemSetting, IListItemSettingObserverIlluminant, IListItemSettingItem, IListItemSettingParameter, IListItemSettingDigit
    {
        /// <summary>
        /// リストアイテム
        /// </summary>
        private IListItem _listItem;

        /// <summary>
        /// 利用出来るオブザーバー
        /// </summary>
        private IEnumerable<ObserverEnum> _availableObservers;

        /// <summary>
        /// 利用出来る光源
        /// </summary>
        private IEnumerable<IlluminantEnum> _availableIlluminants;

        /// <summary>
        /// 小数以下の桁数
        /// </summary>
        private int _defaultDigit;

        /// <summary>
        /// 色計算用パラメータ
        /// </summary>
        private CalcColorParameterCollection _availableCalcColorParameters;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ColorListItemSetting()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="listItem">ListItem</param>
        /// <param name="availableObservers">AvailableObservers</param>
        /// <param name="availableIlluminants">AvailableIlluminants</param>
        /// <param name="defaultDigit">DefaultDigit</param>
        /// <param name="availableCalcColorParameters">AvailableCalcColorParameters</param>
        public ColorListItemSetting(IListItem listItem, IEnumerable<ObserverEnum> availableObservers, IEnumerable<IlluminantEnum> availableIlluminants, int defaultDigit, CalcColorParameterCollection availableCalcColorParameters)
        {
            // The references are stored as given, so the observer and illuminant sequences stay
            // shared with the caller until DeepClone copies them.
            _listItem = listItem;
            _availableObservers = availableObservers;
            _availableIlluminants = availableIlluminants;
            _defaultDigit = defaultDigit;
            _availableCalcColorParameters = availableCalcColorParameters;
        }

        /// <summary>
        /// リストアイテム
        /// </summary>
        public IListItem ListItem { get => _listItem; }

        /// <summary>
        /// 利用出来るオブザーバー
        /// </summary>
        public IEnumerable<ObserverEnum> AvailableObservers { get => _availableObservers; }

        /// <summary>
        /// 利用出来る光源
        /// </summary>
        public IEnumerable<IlluminantEnum> AvailableIlluminants { get => _availableIlluminants; }

        /// <summary>
        /// デフォルトの丸め桁数
        /// </summary>
        public int DefaultDigit { get => _defaultDigit; }

        /// <summary>
        /// 計算色パラメータ
        /// </summary>
        public CalcColorParameterCollection CalcColorParameters { get => _availableCalcColorParameters; }

        /// <summary>
        /// IListItemSettingのディープコピーを返す。
        /// </summary>
        /// <returns>コピー後</returns>
        public IListItemSetting DeepClone()
        {
            var ret = (ColorListItemSetting)this.MemberwiseClone();

            // The list item is cloned through its own DeepClone, so the setting expects a non-null
            // item.
            ret._listItem = this.ListItem.DeepClone();
            // Each sequence is materialized into a new List, which detaches the clone from the
            // caller's enumerable; a null sequence makes the List constructor throw
            // ArgumentNullException.
            ret._availableObservers = new List<ObserverEnum>(this._availableObservers);
            ret._availableIlluminants = new List<IlluminantEnum>(this._availableIlluminants);
            // This assignment repeats what MemberwiseClone already copied for the int field.
            ret._defaultDigit = this._defaultDigit;
            // A null parameter collection stays null, and a present one is copied with DeepCopy.
            ret._availableCalcColorParameters = _availableCalcColorParameters != null ? _availableCalcColorParameters.DeepCopy() : null;

            return ret;
        }
    }
}
