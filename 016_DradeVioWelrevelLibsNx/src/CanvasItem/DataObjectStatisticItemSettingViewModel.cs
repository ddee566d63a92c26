/*
 * Backs a dialog that edits one StatisticItem. SetStatisticItem copies the item's list item and
 * flags into bindable properties, and SetListItems fills the combo-box choices. OkCommand writes
 * the edited values back onto that same StatisticItem and raises CloseView. A combo-box selection
 * reaches ListItem through OnPropertyChanged, so the value saved is the last selection. Checking
 * IsDataAll turns all five statistic flags on and disables editing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataObjectStatisticItemSettingViewModel : BindableBase
    {
        /// <summary>
        /// ExecuteOk raises this without a null check, so a handler must be attached before OK
        /// runs.
        /// </summary>
        public event EventHandler<EventArgs> CloseView;

        private readonly ICommand _okCommand;
        public ICommand OkCommand => _okCommand;

        private bool _isDataAll;

        public bool IsDataAll
        {
            get => _isDataAll;
            set
            {
                // The field is updated first so that StatisticItemEnabled and
                // SetStatisticItemCheck see the new value; both run even when the value is
                // unchanged.
                SetProperty(ref _isDataAll, value);
                StatisticItemEnabled = !_isDataAll;
                SetStatisticItemCheck();
            }
        }

        private bool _isMaxValue;
        public bool IsMaxValue
        {
            get => _isMaxValue;
            set => SetProperty(ref _isMaxValue, value);
        }

        private bool _isMinValue;
        public bool IsMinValue
        {
            get => _isMinValue;
            set => SetProperty(ref _isMinValue, value);
        }

        private bool _isAverageValue;
        public bool IsAverageValue
        {
            get => _isAverageValue;
            set => SetProperty(ref _isAverageValue, value);
        }

        private bool _isStandardDeviation;
        public bool IsStandardDeviation
        {
            get => _isStandardDeviation;
            set => SetProperty(ref _isStandardDeviation, value);
        }

        private bool _isRange;
        public bool IsRange
        {
            get => _isRange;
            set => SetProperty(ref _isRange, value);
        }

        private bool _statisticItemEnabled;
        public bool StatisticItemEnabled
        {
            get => _statisticItemEnabled;
            private set => SetProperty(ref _statisticItemEnabled, value);
        }

        public IListItem ListItem { get; set; }

        public ObservationConditionItem DefaultObservationConditionItem { get; set; }

        private StatisticItem _statisticItem;
        public StatisticItem StatisticItem { get => _statisticItem; set => _statisticItem = value; }

        private ObservableCollection<WelrevelComboBoxItem<IListItem>> _listItems;
        public ObservableCollection<WelrevelComboBoxItem<IListItem>> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        private IListItem _selectedListItems;
        public IListItem SelectedListItem
        {
            get => _selectedListItems;
            set
            {
                SetProperty(ref _selectedListItems, value);
            }
        }

        private IEnumerable<IListItem> _initialListItems;

        private IListItem _customListItem = null;

        public DataObjectStatisticItemSettingViewModel()
        {
            _okCommand = new DelegateCommand(ExecuteOk, () => true);
        }

        public void SetStatisticItem(StatisticItem statisticItem)
        {
            StatisticItem = statisticItem;

            ListItem = statisticItem.ListItem;
            // The individual flags are assigned after IsDataAll, so the stored values replace the
            // ones IsDataAll forced on.
            IsDataAll = statisticItem.IsDataAll;
            IsMaxValue = statisticItem.IsMaxValue;
            IsMinValue = statisticItem.IsMinValue;
            IsAverageValue = statisticItem.IsAverageValue;
            IsStandardDeviation = statisticItem.IsStandardDeviation;
            IsRange = statisticItem.IsRange;
        }

        public void SetListItems(
            IEnumerable<IListItem> listItems,
            IListItem selectedListItem = null)
        {
            // Only the first call keeps a snapshot, which becomes the base list that
            // AddAndSelectListItem rebuilds from. For example, with a base of [A,B], adding C
            // shows [C,A,B]; adding D afterwards shows [D,A,B], not [D,C,A,B].
            if (_initialListItems == null)
            {
                _initialListItems = listItems.ToList();
            }

            ListItems = new ObservableCollection<WelrevelComboBoxItem<IListItem>>(
                listItems.Select(x => new WelrevelComboBoxItem<IListItem>(x, x.DispString_Selected())).ToList()
                );

            if (selectedListItem != null)
            {
                var item = ListItems.FirstOrDefault(x => x.Value.DispString_Selected() == selectedListItem.DispString_Selected());
                SelectedListItem = item?.Value;
            }

            // A selection that is still set is kept, even if it is not in the new list; an empty
            // list leaves the selection null.
            SelectedListItem ??= _listItems?.FirstOrDefault()?.Value;
        }

        public void AddAndSelectListItem(IListItem listItem)
        {
            // The value kept for GetCustomListItem comes from DeepClone, while the list receives
            // listItem itself.
            _customListItem = listItem.DeepClone();

            // SetListItems must have been called before this; otherwise _initialListItems is null
            // and ToList throws ArgumentNullException.
            IList<IListItem> initialListItemList = _initialListItems.ToList();

            if (!initialListItemList.Any(x => x.DispString_Selected() == listItem.DispString_Selected()))
            {
                // The item is put at the front only when no entry has the same display string;
                // otherwise the existing entry is the one that gets selected.
                initialListItemList.Insert(0, listItem);
            }

            SetListItems(initialListItemList, listItem);
        }

        public bool HasCustomListItem()
        {
            return GetCustomListItem() != null;
        }

        public IListItem GetCustomListItem()
        {
            return _customListItem;
        }

        /// <summary>
        /// Every change to SelectedListItem, including those made by SetListItems, overwrites
        /// ListItem. A later SetListItems call can therefore replace the value loaded by
        /// SetStatisticItem.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);

            if (args.PropertyName == nameof(SelectedListItem))
            {
                ListItem = SelectedListItem;
            }
        }

        private void SetStatisticItem()
        {
            // This changes the object passed to SetStatisticItem in place and throws if that
            // method was never called.
            this.StatisticItem.ListItem = this.ListItem;
            this.StatisticItem.IsDataAll = IsDataAll;
            this.StatisticItem.IsMaxValue = IsMaxValue;
            this.StatisticItem.IsMinValue = IsMinValue;
            this.StatisticItem.IsAverageValue = IsAverageValue;
            this.StatisticItem.IsStandardDeviation = IsStandardDeviation;
            this.StatisticItem.IsRange = IsRange;
        }

        /// <summary>
        /// This only turns flags on; unchecking IsDataAll leaves them all set.
        /// </summary>
        private void SetStatisticItemCheck()
        {
            if (IsDataAll)
            {
                IsMaxValue = true;
                IsMinValue = true;
                IsAverageValue = true;
                IsStandardDeviation = true;
                IsRange = true;
            }
        }

        private void ExecuteOk()
        {
            SetStatisticItem();

            CloseView(this, EventArgs.Empty);
        }
    }
}
