/*
 * Wraps one list item as a setting and deep-clones it in two steps: a memberwise copy of itself,
 * then replacing the item reference with the item's own DeepClone, so the clone shares no item
 * with its source.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class JudgeListItemSetting : IListItemSetting
    {
        private IListItem _listItem;

        private JudgeListItemSetting()
        {
        }

        public JudgeListItemSetting(IListItem listItem)
        {
            _listItem = listItem;
        }

        #region IListItemSetting

        public IListItem ListItem => _listItem;

        public IListItemSetting DeepClone()
        {
            var j = (JudgeListItemSetting)this.MemberwiseClone();
            j._listItem = this.ListItem.DeepClone();
            return j;
        }

        #endregion
    }
}
