/*
 * Backs the group rename dialog: it holds the edited name, enables Save only for a name of 1 to 30
 * characters, and records whether the dialog ended by Save or Cancel before CloseAction is called.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class EditGroupNameViewModel : BindableBase
    {


        public EditGroupNameViewModel(string groupName)
        {
            GroupName = groupName;
            SaveCommand = new DelegateCommand(OnSave, CanSave).ObservesProperty(() => GroupName);
            CancelCommand = new DelegateCommand(OnCancel);
        }
        public System.Windows.Input.ICommand SaveCommand { get; }
        public System.Windows.Input.ICommand CancelCommand { get; }
        public Action CloseAction { get; set; }
        // グループタイトル
        private string _groupName;

        public string GroupName
        {
            get { return _groupName; }
            set { SetProperty(ref _groupName, value); }
        }

        public bool IsSaved { get; private set; }
        private void OnSave()
        {
            IsSaved = true;
            CloseAction?.Invoke();
        }
        private void OnCancel()
        {
            IsSaved = false;
            CloseAction?.Invoke();
        }
        private bool CanSave()
        {
            // Count() counts UTF-16 characters, so a 30-character name is accepted and a
            // 31-character one is not; ObservesProperty runs this check again on every GroupName
            // change.
            return !String.IsNullOrEmpty(GroupName) && GroupName.Count() <= 30;
        }

    }
}
