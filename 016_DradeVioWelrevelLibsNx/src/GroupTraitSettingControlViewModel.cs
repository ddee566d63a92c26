/*
 * Builds the view model behind a dialog of group-trait check boxes. The constructor creates a
 * GroupTraitSettingModel and asks it for the default groups for the given mode. Each group is
 * wrapped in a toggle-button item, and the items are sorted into the category lists the view binds
 * to. Check states are then restored from a saved dictionary, and a first Result is taken. Result
 * is a snapshot that changes only when the OK command runs SetResult. The IsVisible properties
 * report whether a category has any items, so empty sections can be hidden.
 */
using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Libs.Core.QC.DataCollection;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class GroupTraitSettingControlViewModel : BindableBase
    {
        #region Private field
        /// <summary>
        /// Every item created, in the order GetDefaultGroups enumerates them. The category lists
        /// hold the same instances, so a box ticked in any list changes the item here too. Result
        /// is built from this full list, so it also includes items that fall into no category.
        /// </summary>
        private List<IToggleButtonModel> _toggleButtonModels;
        private readonly GroupTraitSettingModel _model;
        private readonly GroupTraitSettingModel.ModeEnum _mode;
        private readonly ICommand _okCommand;

        private readonly ICommand _cancelCommand;

        /// <summary>
        /// Snapshot of the check states. It is set once at construction and again on each
        /// SetResult. Toggling a box does not change it.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> _result;

        // CheckBox items
        private IList<IToggleButtonModel> _specularComponentList;
        private IList<IToggleButtonModel> _uvConditionList;
        private IList<IToggleButtonModel> _multiAngle3AnglesList;
        private IList<IToggleButtonModel> _multiAngle6AnglesLeftList;
        private IList<IToggleButtonModel> _multiAngle6AnglesRightList;
        private IList<IToggleButtonModel> _opacityHazeBackingList;
        private IList<IToggleButtonModel> _noGroupTraitButtonList;
        #endregion

        #region Constructor

        /// <summary>
        /// Passes null for the saved states, so every item starts unchecked.
        /// </summary>
        public GroupTraitSettingControlViewModel(
            GroupTraitSettingModel.ModeEnum mode,
            SensorPluginCollection collection,
            IEnumerable<string> useInstrumentNames,
            GroupTraitsRelatedInDataCollection dataGroupTraits
        ) : this(mode, collection, useInstrumentNames, dataGroupTraits, groupCheckedStateList: null)
        {
        }

        /// <summary>
        /// The model must be assigned before InitializeDisplayItems, which reads it through
        /// Model.GetDefaultGroups. If groupCheckedStateList is null, the items keep their default
        /// unchecked state.
        /// </summary>
        public GroupTraitSettingControlViewModel(
            GroupTraitSettingModel.ModeEnum mode,
            SensorPluginCollection collection,
            IEnumerable<string> useInstrumentNames,
            GroupTraitsRelatedInDataCollection dataGroupTraits,
            IReadOnlyDictionary<GroupTrait, bool> groupCheckedStateList)
        {
            _model = new GroupTraitSettingModel(collection,
                useInstrumentNames,
                dataGroupTraits);
            _mode = mode;
            // OK can always execute. It only copies the current check states into Result.
            _okCommand = new DelegateCommand(SetResult, () => true);

            InitializeDisplayItems(mode, groupCheckedStateList);
        }
        #endregion

        #region Properties
        public GroupTraitSettingModel Model
        {
            get { return _model; }
        }

        public GroupTraitSettingModel.ModeEnum Mode
        {
            get { return _mode; }
        }

        public ICommand OkCommand
        {
            get { return _okCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        // Result
        public IReadOnlyDictionary<GroupTrait, bool> Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        // CheckBox items

        /// <summary>
        /// Display UI item for "Specular component Coating Type" in group trait
        /// </summary>
        public IList<IToggleButtonModel> SpecularComponentList
        {
            // The setter assigns directly rather than through SetProperty, so replacing a list
            // raises no PropertyChanged for it or for its IsVisible property.
            get { return _specularComponentList; }
            set { _specularComponentList = value; }
        }

        /// <summary>
        /// Display UI item for " UV condition and Fluorescence "in group trait
        /// </summary>
        public IList<IToggleButtonModel> UvConditionList
        {
            get { return _uvConditionList; }
            set { _uvConditionList = value; }
        }

        /// <summary>
        /// Display UI item for "3 angles" in group trait
        /// </summary>
        public IList<IToggleButtonModel> MultiAngle3AnglesList
        {
            get { return _multiAngle3AnglesList; }
            set { _multiAngle3AnglesList = value; }
        }

        /// <summary>
        /// Display UI item for "6 angles (Left)" in group trait of Appearance Measurement
        /// </summary>
        public IList<IToggleButtonModel> MultiAngle6AnglesLeftList
        {
            get { return _multiAngle6AnglesLeftList; }
            set { _multiAngle6AnglesLeftList = value; }
        }

        /// <summary>
        /// Display UI item for "6 angles (Right)" in group trait of Appearance Measurement
        /// </summary>
        public IList<IToggleButtonModel> MultiAngle6AnglesRightList
        {
            get { return _multiAngle6AnglesRightList; }
            set { _multiAngle6AnglesRightList = value; }
        }

        /// <summary>
        /// Display UI item for "Opacity/haze/backing" in group trait
        /// </summary>
        public IList<IToggleButtonModel> OpacityHazeBackingList
        {
            get { return _opacityHazeBackingList; }
            set { _opacityHazeBackingList = value; }
        }

        /// <summary>
        /// Display UI item for "No group trait" in group trait
        /// </summary>
        public IList<IToggleButtonModel> NoGroupTraitButtonList
        {
            get { return _noGroupTraitButtonList; }
            set { _noGroupTraitButtonList = value; }
        }

        // If any item exists, then show the whole component otherwise hide it
        public bool IsVisibleSpecularComponent
        {
            // Reads a list that InitializeDisplayItems assigns during construction. The result
            // reflects whichever list is currently assigned.
            get { return SpecularComponentList.Any(); }
        }

        public bool IsVisibleUvCondition
        {
            get { return UvConditionList.Any(); }
        }

        public bool IsVisibleMultiAngle3Angles
        {
            get { return MultiAngle3AnglesList.Any(); }
        }

        public bool IsVisibleMultiAngle6LeftAngles
        {
            get { return MultiAngle6AnglesLeftList.Any(); }
        }

        public bool IsVisibleMultiAngle6LRightAngles
        {
            get { return MultiAngle6AnglesRightList.Any(); }
        }

        public bool IsVisibleOpacityHazeBacking
        {
            get { return OpacityHazeBackingList.Any(); }
        }

        public bool IsVisibleNoGroupTrait
        {
            get { return NoGroupTraitButtonList.Any(); }
        }
        #endregion

        #region Method

        public void SetResult()
        {
            Result = GetResult();
        }

        /// <summary>
        /// Keys come from the distinct keys of GetDefaultGroups, so Add sees each trait once; a
        /// repeated key would make Add throw. The dictionary is wrapped read-only so callers of
        /// Result cannot alter it.
        /// </summary>
        private IReadOnlyDictionary<GroupTrait, bool> GetResult()
        {
            var groupTraitStatusList = new Dictionary<GroupTrait, bool>();
            foreach (var model in _toggleButtonModels)
            {
                groupTraitStatusList.Add(model.Value, model.IsChecked);
            }

            return new ReadOnlyDictionary<GroupTrait, bool>(groupTraitStatusList);
        }

        /// <summary>
        /// Each category is a filter over the same items. Depending on the predicates, an item can
        /// land in several lists or in none. NoTrait is kept out of every category except
        /// NoGroupTraitButtonList by the IsNoTrait test.
        /// </summary>
        private void InitializeDisplayItems(GroupTraitSettingModel.ModeEnum mode, IReadOnlyDictionary<GroupTrait, bool> groupCheckedStateList)
        {
            _toggleButtonModels = new List<IToggleButtonModel>();

            // Add check box items
            AddCheckBoxList(_toggleButtonModels, Model.GetDefaultGroups(mode));

            // Classify check box items to the displayed UI items
            SpecularComponentList = _toggleButtonModels
                                                .Where(x => !x.Value.IsNoTrait && GroupTraitSettingModel.IsSpecularComponent(x.Value.Property))
                                                .ToList();

            UvConditionList = _toggleButtonModels
                                            .Where(x => !x.Value.IsNoTrait && GroupTraitSettingModel.IsUvCondition(x.Value.Property))
                                            .ToList();

            MultiAngle3AnglesList = _toggleButtonModels
                                            .Where(x => !x.Value.IsNoTrait && GroupTraitSettingModel.IsMultiAngle3Angles(x.Value.Property))
                                            .ToList();

            MultiAngle6AnglesLeftList = _toggleButtonModels
                                            .Where(x => !x.Value.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesLeft(x.Value.Property))
                                            .ToList();

            MultiAngle6AnglesRightList = _toggleButtonModels
                                            .Where(x => !x.Value.IsNoTrait && GroupTraitSettingModel.IsMultiAngle6AnglesRight(x.Value.Property))
                                            .ToList();

            // Black-backing and white-backing traits share one display list.
            OpacityHazeBackingList = _toggleButtonModels.
                                            Where(x => !x.Value.IsNoTrait && (GroupTraitSettingModel.IsBlackBacking(x.Value.Property) || GroupTraitSettingModel.IsWhiteBacking(x.Value.Property)))
                                            .ToList();

            NoGroupTraitButtonList = _toggleButtonModels.
                                            Where(x => x.Value.IsNoTrait)
                                            .ToList();

            // Set flags (highlight the selected items)
            InitializeCheckBoxItems(groupCheckedStateList);

            // Update the value of Result
            Result = GetResult();
        }

        /// <summary>
        /// Add group trait items to display.
        /// グループトレイトをレンダリング画面に表示されるアイテムを作成
        /// </summary>
        /// <param name="checkBoxModels">A list of items to be displayed on the rendering screen. Parameter output. // レンダリング画面に表示されるアイテムのリスト。（パラメータ出力）</param>
        /// <param name="groups">A list of group trait. // グループトレイトのリスト。</param>
        private void AddCheckBoxList(List<IToggleButtonModel> checkBoxModels, IReadOnlyDictionary<GroupTrait, bool> groups)
        {
            // Only the keys of groups are used; its bool values are ignored here, and each new
            // item starts unchecked. NoTrait and 6-angle traits get custom display text; every
            // other trait falls back to its own DispString.
            foreach (var group in groups)
            {
                // No group trait
                if (group.Key.Equals(GroupTrait.NoTrait))
                {
                    // The label comes from a localized resource string rather than from the trait
                    // itself.
                    checkBoxModels.Add(CreateToggleButtonModelForNoGroupTrait());
                    continue;
                }

                // Use custom display for 6 angles (Left) and 6 angles (Right)
                if (GroupTraitSettingModel.IsMultiAngle6Angles(group.Key.Property))
                {
                    // Gives Left and Right 6-angle items the text from GetGroupDispString instead
                    // of the trait's default text.
                    checkBoxModels.Add(CreateToggleButtonModelForMultiAngle(group.Key));
                    continue;
                }

                checkBoxModels.Add(new MyToggleButtonModel(group.Key));
            }
        }

        // Create a check box item for "No group trait"
        private IToggleButtonModel CreateToggleButtonModelForNoGroupTrait()
        {
            return new MyToggleButtonModel(GroupTrait.NoTrait) { DispString = TheGlobalization.Default.T(Properties.Resources.GroupTraitControl_NoGroup) };
        }

        // Create a check box item for "6 angles(Left)" or "6 angles(Right)"
        private IToggleButtonModel CreateToggleButtonModelForMultiAngle(GroupTrait group)
        {
            return new MyToggleButtonModel(group) { DispString = GroupTraitSettingModel.GetGroupDispString(group) };
        }

        // Initialize the status (check state) of all check box items
        private void InitializeCheckBoxItems(IReadOnlyDictionary<GroupTrait, bool> groups)
        {
            // With no saved states, every item keeps the unchecked state it was created with.
            if (groups == null)
            {
                return;
            }

            foreach (var model in _toggleButtonModels)
            {
                // Only a saved entry whose key equals the item's trait and whose value is true is
                // picked. For example, with saved {A: true, B: false}, item A is checked while
                // item B stays unchecked. Saved traits with no matching item are ignored.
                KeyValuePair<GroupTrait, bool> savedEntry = groups.Where(g => g.Key.Equals(model.Value) && g.Value == true).FirstOrDefault();
                // A picked entry always has Value true, and the default pair has false, so a real
                // match never equals the default. Only "no match found" leaves the item untouched.
                if (!savedEntry.Equals(default(KeyValuePair<GroupTrait, bool>)))
                {
                    // Items are only ever set to true here and never cleared.
                    model.IsChecked = true;
                }
            }
        }
        #endregion

        #region Class
        /// <summary>
        /// Item type for one check box. IsChecked notifies the view through BindableBase, and Value
        /// is fixed at construction.
        /// </summary>
        public class MyToggleButtonModel : BindableBase, IToggleButtonModel
        {
            private bool _isChecked;
            private string _dispString;
            private readonly GroupTrait _value;

            public MyToggleButtonModel(GroupTrait property) : this(property, isChecked: false)
            {
            }

            public MyToggleButtonModel(GroupTrait property, bool isChecked)
            {
                _isChecked = isChecked;
                _value = property;
            }

            public bool IsChecked
            {
                get { return _isChecked; }
                // SetProperty raises PropertyChanged only when the value actually changes, so
                // ticked boxes update their bindings.
                set { SetProperty(ref _isChecked, value); }
            }

            public GroupTrait Value
            {
                get { return _value; }
            }

            public string DispString
            {
                // Uses the override text when one was set, and otherwise the trait's own
                // DispString(). Setting the text raises no change notification, so it is meant to
                // be set before the item is shown.
                get { return _dispString ?? Value.DispString(); }
                set { _dispString = value; }
            }
        }

        // グループトレイトのチェックボックス項目を定義する
        public interface IToggleButtonModel
        {
            bool IsChecked { get; set; }

            /// <summary>
            /// Serves as the key in Result and as the match key when restoring saved states in
            /// InitializeCheckBoxItems.
            /// </summary>
            GroupTrait Value { get; }

            string DispString { get; }
        }

        #endregion
    }
}
