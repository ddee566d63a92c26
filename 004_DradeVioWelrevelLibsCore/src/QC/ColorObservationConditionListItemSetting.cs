/*
 * Wraps a single IListItem as a list-item setting that holds no other data. The public constructor
 * stores the item as given, and DeepClone copies the wrapper and then deep-clones the wrapped
 * item, so a clone never shares its item with the original.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 色群測定条件表示切替項目セッティングを表す。
    /// </summary>
    public class ColorObservationConditionListItemSetting : IListItemSetting
    {
        #region 非公開
        /// <summary>
        /// 内部設定用。
        /// </summary>
        private IListItem _listItem;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private ColorObservationConditionListItemSetting() { }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="listItem">リスト項目。</param>
        public ColorObservationConditionListItemSetting(IListItem listItem)
        {
            // The item is stored without a null check, so a null item would make DeepClone fail.
            _listItem = listItem;
        }
        #endregion

        /// <summary>
        /// 設定情報を返す。
        /// </summary>
        public IListItem ListItem => _listItem;

        /// <summary>
        /// 自身のディープクローンを作る。
        /// </summary>
        /// <returns>自身のクローン。</returns>
        public IListItemSetting DeepClone()
        {
            // MemberwiseClone copies any other fields, and the shared item reference is replaced
            // on the next line.
            var clone = (ColorObservationConditionListItemSetting)MemberwiseClone();
            // Cloning the item as well keeps later changes to one setting's item out of the other.
            clone._listItem = ListItem.DeepClone();
            return clone;
        }
    }
}
