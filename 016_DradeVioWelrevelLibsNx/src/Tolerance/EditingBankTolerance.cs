/*
 * Wraps one row of tolerance cells for editing and ties every cell's check state to the row's
 * title cell. The constructor copies the cells into a read-only observable list and pushes the
 * title's state to all of them. It then listens to each cell, so any cell change is raised again
 * as a change of Cells. EditingToleranceSet listens to its rows for such changes.
 */
using DradeVio.Welrevel.Libs.Core;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class EditingBankTolerance : BindableBase, IEditingBankTolerance
    {
        private EditingBankTolerance() { }

        public EditingBankTolerance(GroupTrait groupTrait, IEnumerable<IToleranceCellViewModel> cells): this()
        {
            this.GroupTrait = groupTrait;
            // The cells are copied into a new collection, so later changes to the passed sequence
            // don't reach Cells.
            this._cells = new ReadOnlyObservableCollection<IToleranceCellViewModel>(new ObservableCollection<IToleranceCellViewModel>(cells));

            // ここから
            // titleのチェックに応じて、セル全体のチェックを行う(この行のみ)
            var title = this._cells.OfType<ToleranceTitleViewModel>().FirstOrDefault();
            if (title != null)
            {
                title.PropertyChanged += UpdateIsChecked;
                // A row counts as checked only when the title is checked and enabled, so a checked
                // but disabled title unchecks every cell, the title included.
                var isChecked = title.IsChecked.Value && title.IsEnabled;
                this.UpdateIsCheckedToEveryCell(isChecked);
            }
            // ここまで

            foreach (var cell in _cells)
            {
                // These handlers are hooked after the initial push above, so that first update
                // raises no Cells notification from this row.
                cell.PropertyChanged += Cell_PropertyChanged;
            }
        }

        public GroupTrait GroupTrait { get; }

        private ReadOnlyObservableCollection<IToleranceCellViewModel> _cells = null;
        public ReadOnlyObservableCollection<IToleranceCellViewModel> Cells => this._cells;

        // ここから
        private void UpdateIsChecked(object sender, PropertyChangedEventArgs e)
        {
            // Other title properties are ignored, so a change of IsEnabled alone doesn't push the
            // state again.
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

        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(Cells));
        }
    }
}
