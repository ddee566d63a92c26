/*
 * Edits a NumericItem's list item, measurement-type flags and display item.
 * SetNumericItem(NumericItem) loads the values. SetListItems fills the combo box and picks a
 * selection, and AddAndSelectListItem puts a custom item in front of the first list that was
 * supplied. OnPropertyChanged copies each change of SelectedListItem into ListItem, and OkCommand
 * copies everything back into the same NumericItem before raising CloseView.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataObjectNumericItemSettingViewModel : BindableBase
    {
        public DataObjectNumericItemSettingViewModel()
        {
            OkCommand = new DelegateCommand(ExecuteOk, () => true);
        }

        private DisplayItemEnum _selectedDisplayItem;

        private bool _isTarget;

        private bool _isSample;

        private bool _masterTargetEnabled;

        /// <summary>
        /// Combo box entries; each one pairs an IListItem with its DispString_Selected text.
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<IListItem>> _listItems;

        private IListItem _selectedListItems;

        /// <summary>
        /// Copy of the first list passed to SetListItems. Later calls do not replace it, so
        /// AddAndSelectListItem always rebuilds from the original list and not from one that
        /// already holds an earlier custom item.
        /// </summary>
        private IEnumerable<IListItem> _initialListItems;

        /// <summary>
        /// Deep copy of the most recent custom item; it stays null until AddAndSelectListItem runs,
        /// and HasCustomListItem tests for that null.
        /// </summary>
        private IListItem _customListItem;

        public event EventHandler<EventArgs> CloseView;

        #region COMMANDS
        public ICommand OkCommand { get; }
        #endregion

        public IListItem ListItem { get; set; }
        public ObservableCollection<WelrevelComboBoxItem<IListItem>> ListItems
        {
            get
            {
                return _listItems;
            }
            set
            {
                SetProperty(ref _listItems, value);
            }
        }

        public IListItem SelectedListItem
        {
            get
            {
                return _selectedListItems;
            }
            set
            {
                SetProperty(ref _selectedListItems, value);
            }
        }

        public bool IsTarget
        {
            get
            {
                return _isTarget;
            }
            set
            {
                // As with the other setting dialogs, MasterTargetEnabled follows IsTarget, so the
                // master-target option is usable only while target is set.
                MasterTargetEnabled = value;
                SetProperty(ref _isTarget, value);
            }
        }

        public bool MasterTargetEnabled
        {
            get { return _masterTargetEnabled; }
            private set { SetProperty(ref _masterTargetEnabled, value); }
        }

        public bool IsSample
        {
            get
            {
                return _isSample;
            }
            set
            {
                SetProperty(ref _isSample, value);
            }
        }

        public bool HasMasterTarget { get; set; }

        public NumericItem NumericItem { get; private set; }

        public DisplayItemEnum SelectedDisplayItem
        {
            get
            {
                return _selectedDisplayItem;
            }
            set
            {
                SetProperty(ref _selectedDisplayItem, value);
            }
        }

        #region METHODS
        /// <summary>
        /// This parameterless overload is the write-back used by OK. It needs
        /// SetNumericItem(NumericItem) to have run first, so that NumericItem and its
        /// MeasurementType are set.
        /// </summary>
        void SetNumericItem()
        {
            NumericItem.ListItem = ListItem;
            NumericItem.MeasurementType.IsTarget = IsTarget;
            NumericItem.MeasurementType.HasMasterTarget = HasMasterTarget;
            NumericItem.MeasurementType.IsSample = IsSample;
            NumericItem.DisplayItem = SelectedDisplayItem;
        }

        void ExecuteOk()
        {
            SetNumericItem();
            CloseView(this, EventArgs.Empty);
        }
        #endregion

        #region Functions

        /// <summary>
        /// Sets NumericItem.
        /// </summary>
        /// <param name="numericItem"> NumericItem. </param>
        public void SetNumericItem(NumericItem numericItem)
        {
            NumericItem = numericItem;
            ListItem = numericItem.ListItem;
            IsTarget = numericItem.MeasurementType.IsTarget;
            HasMasterTarget = numericItem.MeasurementType.HasMasterTarget;
            IsSample = numericItem.MeasurementType.IsSample;
            // The field is assigned directly, so no change notification is raised for
            // SelectedDisplayItem, unlike the flags above, which go through their setters.
            _selectedDisplayItem = numericItem.DisplayItem;
        }

        /// <summary>
        /// Set list items.
        /// </summary>
        /// <param name="listItems"> List items. </param>
        /// <param name="selectedListItem"> Selected list item. </param>
        public void SetListItems(IEnumerable<IListItem> listItems, IListItem selectedListItem = null)
        {
            // Only the first call records the list; calls that come later, including those from
            // AddAndSelectListItem, leave it unchanged.
            if (_initialListItems == null)
            {
                _initialListItems = listItems.ToList();
            }

            // Each call replaces the whole collection through the property, so the view is told
            // that ListItems changed.
            ListItems = new ObservableCollection<WelrevelComboBoxItem<IListItem>>(listItems.Select(x => new WelrevelComboBoxItem<IListItem>(x, x.DispString_Selected())).ToList());

            if (selectedListItem != null)
            {
                // The match is made by DispString_Selected text, not by reference, so an
                // equal-text object selects the list's own entry. If no text matches, the
                // selection becomes null.
                WelrevelComboBoxItem<IListItem> selectedItem = _listItems.FirstOrDefault(x => x.Value.DispString_Selected() == selectedListItem.DispString_Selected());
                SelectedListItem = selectedItem?.Value;
            }
            else
            {
                // With no requested item, the first entry is selected, or null if the list is
                // empty.
                SelectedListItem = _listItems.FirstOrDefault()?.Value;
            }
        }

        /// <summary>
        /// Add the custom list item and set the added item to _selectedListItems.
        /// </summary>
        /// <param name="listItem"> List item. </param>
        public void AddAndSelectListItem(IListItem listItem)
        {
            // The deep copy is kept for GetCustomListItem, while the original listItem is the one
            // placed in the list. SetListItems must have been called before this, because
            // _initialListItems is read next.
            _customListItem = listItem.DeepClone();
            IList<IListItem> initialListItems = _initialListItems.ToList();
            // Example: with initial items A and B, a custom item whose text equals B's adds
            // nothing and B's entry is selected. A custom item with new text C gives the list C,
            // A, B with C selected.
            if (!initialListItems.Any(x => x.DispString_Selected() == listItem.DispString_Selected()))
            {
                initialListItems.Insert(0, listItem);
            }

            SetListItems(initialListItems, listItem);
        }

        /// <summary>
        /// HasCustomListItem method.
        /// </summary>
        /// <returns> HasCustomListItem. </returns>
        public bool HasCustomListItem()
        {
            return GetCustomListItem() != null;
        }

        /// <summary>
        /// GetCustomListItem method.
        /// </summary>
        /// <returns> IListItem. </returns>
        public IListItem GetCustomListItem()
        {
            return _customListItem;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            // Keeps ListItem in step with the combo box selection, so that OK writes the chosen
            // entry back. This also covers selections changed by SetListItems, because SetProperty
            // raises the notification whenever the value changes.
            if (args.PropertyName == nameof(SelectedListItem))
            {
                ListItem = SelectedListItem;
            }
        }
        #endregion
    }
}
