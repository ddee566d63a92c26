/*
 * Backs the dialog that chooses which optional columns the skin data list shows. Each optional
 * list item becomes a checkable entry, pre-checked when its ID appears in the current active
 * column list. Complete rebuilds the active list from the checked entries and assigns it to the
 * passed-in collection, then calls CloseAction. Cancel only closes and leaves the collection as it
 * was. IsSave tells the owner which of the two paths was taken.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using System.Windows.Input;
using System;

namespace DradeVio.NewCMSA.Core
{
    public class DisplayedColumnSettingViewModel : BindableBase
    {
        #region Constructor
        public DisplayedColumnSettingViewModel(SkinListItemCollection collection)
        {
            ListItemCollection = collection;
            OptionalListItems = new List<OptionalListItemCondition>();

            // The entries must exist before SetActiveListItems runs, since that method only marks
            // entries that are already there.
            SetOptionalListItem(collection.OptionalSkinList.ToList());
            SetActiveListItems(collection.ActiveColumnSkinList.ToList());

            CompleteDisplayedColumnSettingCmd = new DelegateCommand(CompleteDispListItemSetting);
            CancelDisplayedColumnSettingCmd = new DelegateCommand(CancelDispListItemSetting);
        }
        #endregion

        public ICommand CompleteDisplayedColumnSettingCmd { get; }
        public ICommand CancelDisplayedColumnSettingCmd { get; }
        public Action CloseAction;
        public bool IsSave { get; private set; }

        #region Properties
        public List<OptionalListItemCondition> OptionalListItems { get; set; }
        public SkinListItemCollection ListItemCollection { get; private set; }
        #endregion

        #region Methods
        private void SetOptionalListItem(List<SkinListItem> optionalListItems)
        {
            foreach (var optionalListItem in optionalListItems)
            {
                OptionalListItems.Add(new OptionalListItemCondition(optionalListItem));
            }
        }

        private void SetActiveListItems(List<SkinListItem> activeListItems)
        {
            for (int i = 0; i < activeListItems.Count; i++)
            {
                for (int j = 0; j < OptionalListItems.Count; j++)
                {
                    // Matching is by ID. Every optional entry that shares an active item's ID is
                    // checked. Active items with no optional counterpart are ignored here and so
                    // are dropped on save.
                    if (activeListItems[i].ID == OptionalListItems[j].DispSkinLiteItem.ID)
                    {
                        OptionalListItems[j].IsChecked = true;
                    }
                }
            }
        }

        private void CompleteDispListItemSetting()
        {
            // IsSave must be set first, because SaveActiveColumnList writes nothing unless it is
            // true.
            IsSave = true;
            SaveActiveColumnList();
            CloseAction?.Invoke();
        }

        private void CancelDispListItemSetting()
        {
            IsSave = false;
            CloseAction?.Invoke();
        }

        private void SaveActiveColumnList()
        {
            if (IsSave == true)
            {
                List<SkinListItem> activeList = SetActiveList();
                // Replaces the whole list on the shared collection object.
                ListItemCollection.ActiveColumnSkinList = activeList;
            }
        }

        /// <summary>
        /// The result follows the optional list order, not the previous active order. For example,
        /// optional A, B, C with active C, A saves as A, C.
        /// </summary>
        private List<SkinListItem> SetActiveList()
        {
            List<SkinListItem> activeList = new List<SkinListItem>();
            foreach (OptionalListItemCondition item in OptionalListItems)
            {
                if (item.IsChecked)
                {
                    activeList.Add(item.DispSkinLiteItem);
                }
            }
            return activeList;
        }
        #endregion
    }
}
