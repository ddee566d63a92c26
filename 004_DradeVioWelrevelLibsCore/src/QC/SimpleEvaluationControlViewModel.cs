/*
 * Turns an Evaluation into a table of results keyed by group trait and list item label, for a
 * simple evaluation view. Callers set Evaluation, EditMode, DisplayGroupTraits and the list items,
 * usually through SetLoadSaveMethodLIstItemSettings, and then call BuildData, which fills Data.
 * When ShowOnlyAbsolute is on, assigning the group traits or the item list adds a GroupTraits item
 * to the list itself or removes it, depending on whether there is more than one group trait. Each
 * raised change of DisplayListItems goes to the stored save callback, so replacing the list also
 * saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class SimpleEvaluationControlViewModel : BindableBase
    {
        private IReadOnlyDictionary<(string groupTrait, string item), object> _data;
        private IList<IListItem> _displayListItems;
        private Action<IEnumerable<IListItem>> _saveMethodListItemSettingsAction;
        private Func<IEnumerable<IListItem>> _loadMethodLIstItemSettingsFunc;
        private ObservationConditionItem _defaultObserverItem;
        private UserDefinedInformationList _userDefinedInformationList;
        private bool _existDataTag;
        private Func<ObservationConditionItem> _loadMethodDefaultObserverSettingsFunc;
        private bool _visibilityEditListItemSettingButton;
        private string _listItemEditTooltip;
        private JudgementSettings _judgementSettings;
        private IEnumerable<GroupTrait> _displayGroupTraits;
        private bool _showOnlyAbsolute;
        private bool _canColumnResize;

        public string ListItemEditTooltip
        {
            get => _listItemEditTooltip;
            set => SetProperty(ref _listItemEditTooltip, value, nameof(ListItemEditTooltip));
        }

        
        /// <summary>
        /// Subscribes to its own PropertyChanged so that list item changes reach the save callback.
        /// The default observer item keeps the library default until a load function replaces it.
        /// </summary>
        public SimpleEvaluationControlViewModel()
        {
            _listItemEditTooltip = TheGlobalization.Default.T(Resources.SettingListItemsToDisplayWhenEvaluatingSampleData);
            PropertyChanged += OnPropertyChanged_SimpleEvaluationControlViewModel;
            _defaultObserverItem = ObservationConditionItem.DefaultObservationConditionItem;
        }

        public Evaluation Evaluation { get; set; }
        /// <summary>
        /// GroupTrait名編集の有無を示す
        /// </summary>
        public bool EditMode { get; set; }

        /// <summary>
        /// 表示する Group Trait
        /// </summary>
        public IEnumerable<GroupTrait> DisplayGroupTraits
        {
            get => _displayGroupTraits;
            // Raises no change notification, so nothing is saved here. It only re-applies the
            // GroupTraits item rule to the current list in place, so the traits take effect only
            // if ShowOnlyAbsolute is already set.
            set
            {
                _displayGroupTraits = value;
                ModifyListItemCollection(DisplayListItems);
            }
        }

        /// <summary>
        /// ユーザー定義の計算式のコレクション
        /// </summary>
        public UserEquationCollection UserEquationCollection { get; set; }
        /// <summary>
        /// ユーザー定義の光源のコレクション
        /// </summary>
        public UserIlluminantCollection UserIlluminantColection { get; set; }

        /// <summary>
        /// 保存用のリストアイテム表示順
        /// </summary>
        public ListItemHistory ListItemHistory { get; set; }

        /// <summary>
        /// ビューの絶対モードのトグルの状態
        /// </summary>
        public bool ShowOnlyAbsolute
        {
            get => _showOnlyAbsolute;
            // Read only when the traits or the list are assigned, so changing it later leaves the
            // current list as it is until one of them is set again.
            set => _showOnlyAbsolute = value;
        }

        public IList<IListItem> DisplayListItems
        {
            get => _displayListItems;
            set
            {
                // The incoming list is changed in place before it is stored, so the caller's own
                // list also gains or loses the GroupTraits item. SetProperty raises
                // PropertyChanged only when the reference differs, so assigning the same list
                // again neither notifies nor saves.
                ModifyListItemCollection(value);
                SetProperty(ref _displayListItems, value, nameof(DisplayListItems));
            }
        }

        public bool VisibilityEditListItemSettingButton
        {
            get => _visibilityEditListItemSettingButton;
            set => SetProperty(ref _visibilityEditListItemSettingButton, value, nameof(VisibilityEditListItemSettingButton));
        }

        /// <summary>
        /// Dataタグ（のようなもの）の有無
        /// 外部から渡されてセットされる
        /// datPath != null で判定する（指定バッジデータとして使っているため、それ以外の情報は持たされないため）
        /// </summary>
        public bool ExistDataTag
        {
            get => _existDataTag;
            set => SetProperty(ref _existDataTag, value, nameof(ExistDataTag));
        }

        public ObservationConditionItem DefaultObserverItem
        {
            get => _defaultObserverItem;
            set => SetProperty(ref _defaultObserverItem, value, nameof(DefaultObserverItem));
        }

        public UserDefinedInformationList UserDefinedInformationList
        {
            get => _userDefinedInformationList;
            set => SetProperty(ref _userDefinedInformationList, value, nameof(UserDefinedInformationList));
        }

        public IReadOnlyDictionary<(string groupTrait, string item), object> Data
        {
            get => _data;
            private set => SetProperty(ref _data, value, nameof(Data)); 
        }

        public bool CanColumnResize
        {
            get => _canColumnResize;
            set => _canColumnResize = value;
        }

        public JudgementSettings JudgementSettings
        {
            get => _judgementSettings;
            set => _judgementSettings = value;
        }

        public void BuildData()
        {
            // If any input is missing it returns silently, and Data keeps its previous value.
            if (Evaluation == null || DisplayGroupTraits == null || DisplayListItems == null) return;
            Data = ConvertData(Evaluation);
            // The edit button follows EditMode only after data has been built.
            VisibilityEditListItemSettingButton = EditMode;
        }

        public void SetLoadSaveMethodLIstItemSettings(Func<IEnumerable<IListItem>> loadFunc, Action<IEnumerable<IListItem>> saveAction)
        {
            _loadMethodLIstItemSettingsFunc = loadFunc;
            // The list loads before the save action is stored, so this first assignment does not
            // call the new save callback. A null loadFunc sets DisplayListItems to null.
            DisplayListItems = _loadMethodLIstItemSettingsFunc?.Invoke().ToList();
            _saveMethodListItemSettingsAction = saveAction;
        }

        public void SetLoadMethodDefaultObservationConditionSettings(Func<ObservationConditionItem> loadFunc)
        {
            _loadMethodDefaultObserverSettingsFunc = loadFunc;
            // Writes the field directly, so no change notification is raised, and a null loadFunc
            // leaves the item null.
            _defaultObserverItem = _loadMethodDefaultObserverSettingsFunc?.Invoke();
        }

        /// <summary>
        /// Builds one entry for each pair of group trait and list item, so 2 traits and 3 items
        /// give 6 entries. Dictionary.Add throws if two traits share a display string or two items
        /// give the same converted label.
        /// </summary>
        private IReadOnlyDictionary<(string groupTrait, string item), object> ConvertData(Evaluation evaluation)
        {
            var data = new Dictionary<(string groupTrait, string item), object>();

            foreach (var groupTrait in DisplayGroupTraits)
            {
                foreach (var listItem in DisplayListItems)
                {
                    string checkedTest = CheckAndConvertValidTextForSquareBrackets(listItem);
                    // EachBank items are calculated once per group trait. Other items get one
                    // result for the whole evaluation, repeated under every group trait.
                    if (listItem.Scope == ListItemScope.EachBank)
                    {
                        var res = Evaluation.GetOrCalculateResult(groupTrait, listItem);
                        data.Add((groupTrait.DispString(), checkedTest), res);
                    }
                    else
                    {
                        var res = Evaluation.GetOrCalculateResult(listItem);
                        data.Add((groupTrait.DispString(), checkedTest), res);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// ListItemのラベルに角括弧があった場合、全角に変換する
        /// DevExpress 19.2.16のバグ対策（表示がおかしくなるため）
        /// </summary>
        private string CheckAndConvertValidTextForSquareBrackets(IListItem item)
        {
            // The replacements run in this order. For example, "[Lvh]" becomes "（Lvh）" and then
            // "（L*h）", while "[L*vh]" becomes "（L*vh）" and then "（Lv*h）".
            return item.DispString_Selected().Replace("[", "（").Replace("]", "）").Replace("（Lvh", "（L*h").Replace("（L*vh", "（Lv*h");
        }

        private void OnPropertyChanged_SimpleEvaluationControlViewModel(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            if (!(sender is SimpleEvaluationControlViewModel vm)) return;
            // プロパティの変更による処理
            if (eventArgs.PropertyName == nameof(DisplayListItems))
            {
                // Runs for every raised DisplayListItems change, including assignments made
                // through the setter by the view.
                _saveMethodListItemSettingsAction?.Invoke(DisplayListItems);
            }
        }

        private void ModifyListItemCollection(IList<IListItem> defaultCollection)
        {
            if (!ShowOnlyAbsolute) return;
            if (DisplayGroupTraits == null) return;
            if (defaultCollection == null) return;

            // With more than one trait the list gets a GroupTraits item at the front. With one
            // trait or none, that item is removed.
            if (DisplayGroupTraits?.Count() > 1)
            {
                ModifyListItemCollectionWithGroupTraits(defaultCollection);
            }
            else
            {
                ModifyListItemCollectionWithoutGroupTraits(defaultCollection);
            }
        }

        private void ModifyListItemCollectionWithGroupTraits(IList<IListItem> defaultCollection)
        {
            // GroupTraitsのアイテムがあったら何もしない
            if (defaultCollection.Any(listItem => listItem.Id == (int)ListItemCode.GroupTraits)) return;
            // Index 0 puts the item first. The Id check above stops it from being added twice when
            // the setters run again.
            defaultCollection.Insert(0, ListItemFactory.Create(ListItemCode.GroupTraits));

            // 上記処理でDisplayCollectionに対して変更しているため、代入の処理は行わない
        }

        private void ModifyListItemCollectionWithoutGroupTraits(IList<IListItem> defaultCollection)
        {
            // Removes by equality with a newly created GroupTraits item, so it depends on how that
            // item type defines equality. Nothing happens if no such item is present.
            defaultCollection.Remove(ListItemFactory.Create(ListItemCode.GroupTraits));
        }
    }
}
