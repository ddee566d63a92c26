/*
 * Pairs a list item with its default number of decimal places, and deep-clones both together.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class UserEquationListItemSetting : IListItemSetting, IDeepCloneable<IListItemSetting>, IListItemSettingDigit, IListItemSettingItem
    {
        private readonly IListItem _item;
        public IListItem ListItem
        {
            get { return _item; }
        }

        private int _defaultDigit;
        public int DefaultDigit
        {
            get { return _defaultDigit; }
        }

        public UserEquationListItemSetting(IListItem item, int digit)
        {
            _item = item;
            _defaultDigit = digit;
        }

        /// <summary>
        /// The item is deep-cloned through its own DeepClone, while the default digit is copied as
        /// a value.
        /// </summary>
        public IListItemSetting DeepClone()
        {
            return new UserEquationListItemSetting(ListItem.DeepClone(), this._defaultDigit);
        }
    }
}
