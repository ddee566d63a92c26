using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// EditingBankTolerance Interface.
    /// </summary>
    public interface IEditingBankTolerance : INotifyPropertyChanged
    {
        /// <summary>
        /// Get observable cells.
        /// </summary>
        ReadOnlyObservableCollection<IToleranceCellViewModel> Cells { get; }
    }
}
