/*
 * Edits which information item a canvas data object shows. SetInformationDisplayItem loads the
 * item's current choice into SelectedInformationDisplayItem, and the view offers the choices from
 * InformationDisplayList. OkCommand writes the choice back into that same InformationDisplayItem
 * object and then raises CloseView. SetInformationDisplayItem must run before OK, because the
 * write-back reads the object it stored.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataObjectInformationItemSettingViewModel : BindableBase
    {
        public DataObjectInformationItemSettingViewModel()
        {
            // The list holds one entry, the software version, whose text is looked up through
            // TheGlobalization for the current language.
            _informationDisplayList = new ObservableCollection<WelrevelComboBoxItem<InformationItemEnum>>()
            {
                new WelrevelComboBoxItem<InformationItemEnum>(
                    InformationItemEnum.SoftwareVersion, TheGlobalization.Default.T(nameof(IDString.str_DropDownListTxt_SoftwareVersion))),

            };
            // The can-execute delegate returns true, so OK is always enabled.
            OkCommand = new DelegateCommand(ExecuteOk, () => true);

        }

        private readonly ObservableCollection<WelrevelComboBoxItem<InformationItemEnum>> _informationDisplayList;

        public event EventHandler<EventArgs> CloseView;

        #region COMMANDS
        public ICommand OkCommand { get; }
        #endregion
        public InformationItemEnum SelectedInformationDisplayItem { get; set; }
        public InformationDisplayItem InformationDisplayItem { get; set; }
        public ObservableCollection<WelrevelComboBoxItem<InformationItemEnum>> InformationDisplayList
        {
            get { return _informationDisplayList; }
        }

        public bool IsInformationDisplayListEnable { get; set; }

        #region Functions

        /// <summary>
        /// Sets display item. In case of R4, there is only one item in InformationDisplayList.
        /// </summary>
        /// <param name="informationItem"> InformationDisplayItem. </param>
        public void SetInformationDisplayItem(InformationDisplayItem informationItem)
        {
            InformationDisplayItem = informationItem;
            SelectedInformationDisplayItem = InformationDisplayItem.InformationItem;
            // The constructor adds one entry, so Count is 1, 1 > 1 is false, and the list is shown
            // disabled.
            IsInformationDisplayListEnable = _informationDisplayList.Count > 1;
        }

        private void SetInformationDisplay()
        {
            // Writes into the object passed to SetInformationDisplayItem, so the caller sees the
            // change through its own reference without any return value.
            InformationDisplayItem.InformationItem = SelectedInformationDisplayItem;
        }
        #endregion

        #region METHODS
        private void ExecuteOk()
        {
            SetInformationDisplay();
            // The write-back happens before CloseView is raised, so handlers that read the item
            // already see the new value.
            CloseView(this, EventArgs.Empty);
        }

        #endregion
    }
}
