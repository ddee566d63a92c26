using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// NameValueViewModel for search userdefined item.
    /// </summary>
    public interface ISearchUserDefinedInfoItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// DataGUID;
        /// </summary>
        DataGUID GUID { get; }

        /// <summary>
        /// WelrevelItemBase;
        /// </summary>
        ISearchUserDefinedInfoItem OriginalItem { get; }

        /// <summary>
        /// Modified flag.
        /// </summary>
        bool UserDataModified { get; set; }

        /// <summary>
        /// Item.
        /// </summary>
        ISearchUserDefinedInfoItem GetItem();
    }
}
