/*
 * View model for editing a data name: it holds the edited name, enables Save only while the name
 * fits DataName.MAX_LENGTH, and invokes EditDataNameFinshed on both Save and Cancel. The caller
 * reads IsCanceled to tell the two outcomes apart.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using Prism.Commands;
using Prism.Mvvm;
using System;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class EditDataNameViewModel : BindableBase
    {

        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;
        private Action? _editDataNameFinshed;
        private bool _isCancelcled;
        private string _dataName;

        public string EditDataName
        {
            get => _dataName;
            set => SetProperty(ref _dataName, value);
        }

        public DelegateCommand SaveCommand => _saveCommand;

        public DelegateCommand CancelCommand => _cancelCommand;

        public Action? EditDataNameFinshed
        {
            get => _editDataNameFinshed;
            set => _editDataNameFinshed = value;
        }

        public bool IsCanceled
        {
            get => _isCancelcled;
            private set => _isCancelcled = value;
        }

        public EditDataNameViewModel(string dataName)
        {
            _dataName = dataName;

            // IsCanceled starts true, so any close other than Save counts as canceled; only Save
            // clears it.
            IsCanceled = true;
            // ObservesProperty re-evaluates CanSave whenever EditDataName changes, so Save enables
            // and disables as the name is typed.
            _saveCommand = new DelegateCommand(Save, CanSave).ObservesProperty(() => EditDataName);
            _cancelCommand = new DelegateCommand(Cancel);

        }

        private void Save()
        {
            this.IsCanceled = false;
            EditDataNameFinshed?.Invoke();
        }

        private void Cancel()
        {
            EditDataNameFinshed?.Invoke();
        }

        private bool CanSave()
        {
            return this.IsValidDataNameLength();
        }

        private bool IsValidDataNameLength()
        {
            // A name of exactly MAX_LENGTH characters still passes.
            return this.EditDataName.Length <= DataName.MAX_LENGTH;
        }

    }
}
