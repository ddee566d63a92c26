/*
 * Generic view model contract: SetConstraint takes a setting item of type T and a
 * UserIlluminantCollection, and Enabled and Visibility are settable flags.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.ListItem;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public interface IListItemSettingItemViewModel<T>
    {
        /// <summary>
        /// Set this restriction.
        /// </summary>
        void SetConstraint(T listItemSettingItem, UserIlluminantCollection collection);

        bool Enabled { get; set; }

        bool Visibility { get; set; }
    }
}
