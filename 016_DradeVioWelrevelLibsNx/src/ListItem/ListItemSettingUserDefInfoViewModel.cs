/*
 * Builds a combo-box list from the records of a user-defined information list and preselects the
 * first entry when there is one. Each record is wrapped with its ItemName as the display text.
 * Visibility, Enabled and SelectedItem raise change notifications through Prism's SetProperty, so
 * bindings refresh when they change. The list collection is assigned once, in the constructor.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingUserDefInfoViewModel : BindableBase
    {
        public bool Visibility
        {
            get { return _visibility; }
            set { SetProperty(ref _visibility, value, nameof(Visibility)); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, nameof(Enabled)); }
        }

        public WelrevelComboBoxItem<UserDefinedInformationRecord> SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value, nameof(SelectedItem)); }
        }

        public ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> UserDefInfoRecordCombobox
        {
            get { return _userDefInfoRecordCombobox; }
            // This setter raises no change notification, so replacing the collection after
            // construction would not reach bindings. Only changes to its contents notify, through
            // ObservableCollection.
            private set { _userDefInfoRecordCombobox = value; }
        }

        private bool _visibility;
        private bool _enabled;
        private UserDefinedInformationList _availableParameters;
        private WelrevelComboBoxItem<UserDefinedInformationRecord> _selectedItem;
        private ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> _userDefInfoRecordCombobox;

        public ListItemSettingUserDefInfoViewModel(UserDefinedInformationList userDefinedInformationList)
        {
            _availableParameters = userDefinedInformationList;
            List<WelrevelComboBoxItem<UserDefinedInformationRecord>> list = new List<WelrevelComboBoxItem<UserDefinedInformationRecord>>();
            // Records is enumerated as key/value pairs and only each Value is used, so combo-box
            // order follows the enumeration order of Records.
            foreach (var item in _availableParameters.Records)
            {
                list.Add(new WelrevelComboBoxItem<UserDefinedInformationRecord>(item.Value, item.Value.ItemName));
            }
            UserDefInfoRecordCombobox = new ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>>(list);
            // With no records, SelectedItem stays null.
            if (UserDefInfoRecordCombobox.Count != 0)
            {
                SelectedItem = UserDefInfoRecordCombobox[0];
            }
        }
    }
}
