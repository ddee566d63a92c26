/*
 * Lets the user pick a judgement criterion for one list item in a search, and turns that pick into
 * a search evaluation item. One constructor starts a new criterion from a list item. The other
 * edits a saved JudgementSearchEvaluationItem and keeps it as OriginalItem. Both build the choice
 * list before setting the selection, because the selection setter recomputes EvaluationModified.
 * GetItem builds a new item only when the selection differs from the saved one, and otherwise
 * hands back the saved instance.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class JudgementSearchEvaluationItemViewModel : BindableBase, ISearchEvaluationItemViewModel
    {
        readonly string name;
        /// <summary>
        /// Null for a new criterion. JudgeModification treats null as "nothing to compare against".
        /// </summary>
        readonly ISearchEvaluationItem originalItem;

        bool _modified;
        WelrevelComboBoxItem<Judgement> _judgement;
        SignalColorIndexRule _rule;
        IListItem _listItem = null;

        public string Name => name;
        public ISearchEvaluationItem OriginalItem => originalItem;

        ObservableCollection<WelrevelComboBoxItem<Judgement>> selectListComboBoxItems;
        public ObservableCollection<WelrevelComboBoxItem<Judgement>> SelectListComboBoxItems { get => selectListComboBoxItems; private set => selectListComboBoxItems = value; }

        public WelrevelComboBoxItem<Judgement> SelectedSelectList
        {
            get => _judgement;
            set
            {
                SetProperty(ref _judgement, value);

                JudgeModification();
            }
        }

        public bool EvaluationModified
        {
            get => _modified;
            set => SetProperty(ref _modified, value);
        }

        /// <summary>
        /// A new criterion has no OriginalItem, so every selection counts as modified. The first
        /// entry (NotApplicable) is preselected.
        /// </summary>
        public JudgementSearchEvaluationItemViewModel(IListItem listItem, SignalColorIndexRule rule)
        {
            _listItem = listItem;
            name = listItem.DispString_Selected();
            _rule = rule;

            InitWelrevelComboBoxItemSelectListForListItem();

            SelectedSelectList = SelectListComboBoxItems.FirstOrDefault();
        }

        public JudgementSearchEvaluationItemViewModel(JudgementSearchEvaluationItem item, SignalColorIndexRule rule)
        {
            name = item.Name;
            originalItem = item;
            _listItem = item.OriginalItem;
            _rule = rule;
            // Set up front, but the selection assignment below recomputes it against the saved
            // condition. Reselecting the saved judgement therefore leaves it false.
            EvaluationModified = true;

            //load combo box
            InitWelrevelComboBoxItemSelectListForListItem();

            SelectedSelectList = SelectListComboBoxItems.FirstOrDefault(i => i.Value == item.JudgementSearchCondition);
        }

        /// <summary>
        /// For a SignalColorListItem, NotApplicable and NG are labelled with the rule's
        /// within-range and out-of-range texts. Other items use the judgement's own display
        /// strings.
        /// </summary>
        void InitWelrevelComboBoxItemSelectListForListItem()
        {
            SelectListComboBoxItems = new ObservableCollection<WelrevelComboBoxItem<Judgement>>();
            if (_listItem is SignalColorListItem)
            {
                SelectListComboBoxItems.Add(new WelrevelComboBoxItem<Judgement>(Judgement.NotApplicable, _rule.DisplayText_WithinRange));
                SelectListComboBoxItems.Add(new WelrevelComboBoxItem<Judgement>(Judgement.NG, _rule.DisplayText_OutofRange));
            }
            else
            {
                SelectListComboBoxItems.Add(new WelrevelComboBoxItem<Judgement>(Judgement.NotApplicable, JudgementEnumExtension.DispString(Judgement.NotApplicable)));
                SelectListComboBoxItems.Add(new WelrevelComboBoxItem<Judgement>(Judgement.NG, JudgementEnumExtension.DispString(Judgement.NG)));
                SelectListComboBoxItems.Add(new WelrevelComboBoxItem<Judgement>(Judgement.NotApplicable, JudgementEnumExtension.DispString(Judgement.NotApplicable)));
            }
        }

        void JudgeModification()
        {
            // With no saved item there is nothing to match, so any selection counts as a change.
            if (OriginalItem == null)
            {
                EvaluationModified = true;
                return;
            }

            var original = OriginalItem as JudgementSearchEvaluationItem;

            // A modified flag clears when the user reselects the saved judgement; with no
            // selection the saved criterion is kept.
            EvaluationModified = SelectedSelectList != null && SelectedSelectList.Value != original.JudgementSearchCondition;
        }

        /// <summary>
        /// When unmodified, the exact saved instance is returned rather than a copy.
        /// </summary>
        public ISearchEvaluationItem GetItem()
        {
            if (EvaluationModified)
                return new JudgementSearchEvaluationItem(Name, SelectedSelectList.Value, _listItem);

            return OriginalItem;
        }
    }
}
