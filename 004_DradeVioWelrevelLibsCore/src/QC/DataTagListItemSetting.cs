/*
 * Wraps one list item as its setting; DeepClone copies memberwise, then replaces the item with the
 * item's own DeepClone so the clone shares no item, and throws if the item is null.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataTagListItemSetting : IListItemSetting
    {
        IListItem _item;

        public DataTagListItemSetting(IListItem item)
        {
            ListItem = item;
        }
        public IListItem ListItem { get => _item; private set => _item = value; }

        public IListItemSetting DeepClone()
        {
            var clone = (DataTagListItemSetting) MemberwiseClone();
            clone.ListItem = ListItem.DeepClone();
            return clone;
        }
    }
}
