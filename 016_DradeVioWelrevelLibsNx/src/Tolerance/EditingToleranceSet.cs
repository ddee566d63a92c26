/*
 * Holds the rows of a tolerance table and raises any property change of any row again as a change
 * of Items, so views bound to the whole set refresh.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class EditingToleranceSet : BindableBase
    {
        private EditingToleranceSet()
        {
        }

        public EditingToleranceSet(IEnumerable<IEditingBankTolerance> rows) : this()
        {
            this._rows = new ReadOnlyObservableCollection<IEditingBankTolerance>(new ObservableCollection<IEditingBankTolerance>(rows));

            foreach (var row in _rows)
            {
                row.PropertyChanged += Row_PropertyChanged;
            }
        }

        private void Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(Items));
        }

        private ReadOnlyObservableCollection<IEditingBankTolerance> _rows = null;
        public ReadOnlyObservableCollection<IEditingBankTolerance> Items => this._rows;


        /// <summary>
        /// Built from the first row's editor cells only, so Items must hold at least one row or the
        /// indexing throws.
        /// </summary>
        public IEnumerable<IListItem> DisplayToleranceListItems
            => this.Items[0].Cells.OfType<IToleranceEditorViewModel>().Select(toleranceListCell => toleranceListCell.ListItem);
    }
}
