/*
 * Wraps a list item for the settings editor together with the observers and illuminants that may
 * stand in for its own. DeepClone copies the wrapped item and both lists, so an edited copy does
 * not share them with the original.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// オートアジャスト情報リスト項目
    /// </summary>
    /// <remarks>
    /// オートアジャスト情報の設定の登録でのみ使用するクラス。
    /// 全ての観察者、光源の組み合わせの AutoAdustListItemSetting を作成して、
    /// 観察者、光源を編集したときに、同じ範囲に属し、かつ、観察者、光源が同じCubeSettingListItemSetting が存在するか否かを見て、
    /// 重複がないかを常にチェックできるようにする。
    /// </remarks>
    public class AutoAdjustListItemSetting : IListItemSetting, IListItemSettingObserverIlluminant
    {
        IListItem _listItem;
        IEnumerable<ObserverEnum> _availableObservers;
        IEnumerable<IlluminantEnum> _availableIlluminants;

        AutoAdjustListItemSetting() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="listItem">保有しているリスト項目</param>
        /// <param name="availableObservers">代替可能な観察者</param>
        /// <param name="availableIlluminants">代替可能な照明(観察状態)</param>
        /// <remarks>
        /// 操作したリスト項目が重複と見なされるリスト項目一覧を取得するのに使用する。
        /// </remarks>
        public AutoAdjustListItemSetting(IListItem listItem, IEnumerable<ObserverEnum> availableObservers, IEnumerable<IlluminantEnum> availableIlluminants)
        {
            // The enumerables are stored as given, not copied, and only DeepClone takes copies.
            _listItem = listItem;
            _availableObservers = availableObservers;
            _availableIlluminants = availableIlluminants;
        }
        /// <summary>
        /// 保有しているリスト項目
        /// </summary>
        public IListItem ListItem
        {
            get { return _listItem; }
        }

        /// <summary>
        /// 独自クローン
        /// </summary>
        /// <returns>こちら</returns>
        public IListItemSetting DeepClone()
        {
            // The list item is deep-cloned and each enumerable is copied into a new List. Because
            // the List constructor throws on null, both enumerables must be non-null here.
            AutoAdjustListItemSetting item = (AutoAdjustListItemSetting)MemberwiseClone();
            item._listItem = ListItem.DeepClone();
            item._availableObservers = new List<ObserverEnum>(_availableObservers);
            item._availableIlluminants = new List<IlluminantEnum>(_availableIlluminants);
            return item;
        }

        #region IListItemSettingObserverIlluminant members

        /// <summary>
        /// 代替可能な観察者
        /// </summary>
        public IEnumerable<ObserverEnum> AvailableObservers { get { return _availableObservers; } }

        /// <summary>
        /// 代替可能な照明(観察状態)
        /// </summary>
        public IEnumerable<IlluminantEnum> AvailableIlluminants { get { return _availableIlluminants; } }

        #endregion
    }
}
