/*
 * Edits a text search criterion for one list item: a value plus a match mode of equal, starts
 * with, ends with or contains. A new criterion starts from a list item. An existing
 * StringSearchEvaluationItem is edited and kept as OriginalItem. Setting Value or
 * SelectedCondition recomputes EvaluationModified against the saved value and mode. The condition
 * list must be loaded before a condition is selected. GetItem builds a new item from the current
 * value and mode only when modified, and otherwise returns the saved instance.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using System.Linq;


namespace DradeVio.Welrevel.Libs.Nx
{
    public class StringSearchEvaluationItemViewModel : BindableBase, ISearchEvaluationItemViewModel
    {
        #region Fields

        string _value;
        IListItem _listItem = null;
        WelrevelComboBoxItem<StringSearchCondition> _condition;
        bool _modified;

        readonly string name;
        ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>> stringSearchConditionList;
        readonly ISearchEvaluationItem originalItem;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Value stays null, and Match, the first list entry, is preselected. With no OriginalItem
        /// the criterion counts as modified regardless.
        /// </summary>
        public StringSearchEvaluationItemViewModel(IListItem item)
        {
            name = item.DispString_Selected();
            _listItem = item;

            LoadComboBoxItem();

            SelectedCondition = StringSearchConditionList.First();

            EvaluationModified = true;
        }

        public StringSearchEvaluationItemViewModel(StringSearchEvaluationItem item)
        {
            name = item.Name;
            // Value is set before originalItem, so its setter sees no original and marks the item
            // modified. SelectedCondition is assigned after originalItem and is compared against
            // it. The final assignment forces the loaded state to unmodified either way.
            Value = item.Value;
            originalItem = item;
            _listItem = item.OriginalItem;

            LoadComboBoxItem();

            SelectedCondition = StringSearchConditionList.FirstOrDefault(i => i.Value == item.StringSearchCondition);

            EvaluationModified = false;
        }

        #endregion Constructors

        #region Properties

        public string Name => name;

        public IListItem ListItem => _listItem;

        public string Value
        {
            get { return _value; }
            set
            {
                SetProperty(ref _value, value);

                JudgeModification();
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>> StringSearchConditionList
        {
            get => stringSearchConditionList;
            private set => stringSearchConditionList = value;
        }

        public WelrevelComboBoxItem<StringSearchCondition> SelectedCondition
        {
            get { return _condition; }
            set
            {
                SetProperty(ref _condition, value);

                JudgeModification();
            }
        }

        public ISearchEvaluationItem OriginalItem => originalItem;

        public bool EvaluationModified
        {
            get => _modified;
            set => SetProperty(ref _modified, value);
        }

        #endregion Properties

        /// <summary>
        /// Reads SelectedCondition.Value, so a condition must be selected whenever the item is
        /// modified.
        /// </summary>
        public ISearchEvaluationItem GetItem()
        {
            if (EvaluationModified)
                return new StringSearchEvaluationItem(Name, Value, SelectedCondition.Value, _listItem);

            return OriginalItem;
        }
        /// <summary>
        /// The order sets the default: Match is first, and new criteria preselect the first entry.
        /// Labels come from localized resource keys.
        /// </summary>
        void LoadComboBoxItem()
        {
            StringSearchConditionList = new ObservableCollection<WelrevelComboBoxItem<StringSearchCondition>>();
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.Match, TheGlobalization.Default.T("IDS_EQUAL")));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.StartWith, TheGlobalization.Default.T("IDS_STARTWITH")));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.EndWith, TheGlobalization.Default.T("IDS_ENDWITH")));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<StringSearchCondition>(StringSearchCondition.Contain, TheGlobalization.Default.T("IDS_CONTAIN")));
        }
        void JudgeModification()
        {
            if (OriginalItem == null)
            {
                EvaluationModified = true;
                return;
            }

            var original = OriginalItem as StringSearchEvaluationItem;

            // String inequality here is ordinal and case-sensitive, so changing "ABC" to "abc"
            // counts as modified.
            EvaluationModified = this.Value != original.Value || SelectedCondition.Value != original.StringSearchCondition;
        }


    }
}
