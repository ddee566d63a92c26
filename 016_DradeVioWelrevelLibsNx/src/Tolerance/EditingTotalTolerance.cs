/*
 * Does the same title-driven checking as EditingBankTolerance for a row built without a
 * GroupTrait. The constructor copies the cells and, when a title exists, pushes its state to every
 * cell. Only then does it subscribe to each cell, so any later cell change is raised again as a
 * change of Cells.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class EditingTotalTolerance : BindableBase, IEditingBankTolerance
    {
        private EditingTotalTolerance() { }

        public EditingTotalTolerance(IEnumerable<IToleranceCellViewModel> cells): this()
        {
            this._cells = new ReadOnlyObservableCollection<IToleranceCellViewModel>(new ObservableCollection<IToleranceCellViewModel>(cells));

            // ここから
            // titleのチェックに応じて、セル全体のチェックを行う(この行のみ)
            var title = this._cells.OfType<ToleranceTitleViewModel>().FirstOrDefault();
            if (title != null)
            {
                title.PropertyChanged += UpdateIsChecked;
                // Checked here means the title is checked and enabled, so a checked but disabled
                // title clears every cell.
                var isChecked = title.IsChecked.Value && title.IsEnabled;
                this.UpdateIsCheckedToEveryCell(isChecked);
            }
            // ここまで

            foreach (var cell in _cells)
            {
                cell.PropertyChanged += Cell_PropertyChanged;
            }
        }

        private ReadOnlyObservableCollection<IToleranceCellViewModel> _cells = null;
        public ReadOnlyObservableCollection<IToleranceCellViewModel> Cells => this._cells;

        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(Cells));
        }

        // ここから
        private void UpdateIsChecked(object sender, PropertyChangedEventArgs e)
        {
            // Only IsChecked changes of the title reach the cells, so a change of IsEnabled alone
            // leaves them as they are until IsChecked changes next.
            if (e.PropertyName != nameof(ToleranceTitleViewModel.IsChecked)) return;

            var title = this._cells.OfType<ToleranceTitleViewModel>().FirstOrDefault();
            if (title == null) return;

            var isChecked = title.IsChecked.Value && title.IsEnabled;
            this.UpdateIsCheckedToEveryCell(isChecked);
        }
        // Titleのチェックの状態を受け、すべてのセルのチェック状態を更新する
        private void UpdateIsCheckedToEveryCell(bool isChecked)
        {
            foreach (var cell in this.Cells)
            {
                cell.UpdateIsChecked(isChecked);
            }
        }
        // ここまで
    }
}
