/*
 * Pairs a list item with a default digit count for a spectral item setting. DeepClone replaces the
 * copied item reference with the item's own DeepClone result.
 */
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class SpectralListItemSetting : IListItemSetting, IListItemSettingDigit, IListItemSettingItem
    {
        private IListItem _listItem;
        private int _defaultDigit;

        private SpectralListItemSetting()
        {
        }

        public SpectralListItemSetting(IListItem listItem, int defaltDigit)
        {
            _listItem = listItem;
            _defaultDigit = defaltDigit;
        }

        public IListItem ListItem => _listItem;

        public int DefaultDigit => _defaultDigit;

        public IListItemSetting DeepClone()
        {
            var clone = (SpectralListItemSetting)MemberwiseClone();
            clone._listItem = ListItem.DeepClone();
            return clone;
        }
    }

}
