using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// ToleranceEditor view model interface.
    /// </summary>
    public interface IToleranceEditorViewModel : IToleranceCellViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Get ListItem
        /// </summary>
        IListItem ListItem { get; }
    }
}
