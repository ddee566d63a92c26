using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// ToleranceCell view model interface.
    /// </summary>
    public interface IToleranceCellViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Get HeaderString
        /// </summary>
        string HeaderString { get; }

        /// <summary>
        /// UpdateIsChecked
        /// </summary>
        /// <param name="isChecked">check or not</param>
        void UpdateIsChecked(bool isChecked);
    }
}
