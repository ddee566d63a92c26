/*
 * Holds one sample's evaluation results as a total dictionary keyed by list item plus one
 * dictionary per row, and fills missing entries on demand by asking the evaluator to evaluate that
 * single item. Rows follow the order of the evaluator's group traits, captured when the object is
 * built. Reads through GetOrCalculateResult cache new results via AddEvaluate and may return a
 * copy rounded to the item's decimal digit. Rule changes first pass the rule to the evaluator.
 * They then either drop and recompute selected cached items or take both dictionaries from a fresh
 * Evaluate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Libs.Core.TotalJudgementJudge;
using static DradeVio.Welrevel.Libs.Infrastructure.WelrevelAssert;
using DradeVio.Welrevel.Libs.Core.Factory;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class Evaluation : IEvaluation
    {


        /// <summary>
        /// Maps each group trait to its row number. It is built once in a constructor, so later
        /// changes to the evaluator's traits are not reflected here.
        /// </summary>
        private readonly IDictionary<GroupTrait, int> _groupRowIndexDictionary;


        /// <summary>
        /// Group traits in row order. Row i here is used with _bankEvaluationResult[i], so both are
        /// expected to follow the same order.
        /// </summary>
        private IReadOnlyList<GroupTrait> _groupTraitsList;

        private Sample _sample;
        private Target _target;

        private IEvaluator _evaluator;

        /// <summary>
        /// Whole-sample results keyed by list item. This is the dictionary object passed in by the
        /// caller, and AddEvaluate and RemoveEvaluate change it in place.
        /// </summary>
        private Dictionary<IListItem, IEvaluationResult> _totalEvaluateResult;

        /// <summary>
        /// One result dictionary per row. Rows reports this array's length, not the trait count.
        /// </summary>
        private Dictionary<IListItem, IEvaluationResult>[] _bankEvaluationResult;

        private TotalJudgementRule _totalJudgementRule;

        internal Evaluation(Sample s, Target t,
            IEvaluator evaluator,
            Dictionary<IListItem, IEvaluationResult> total,
            Dictionary<IListItem, IEvaluationResult>[] bank)
        {
            // Only the sample is checked; the target may be null.
            Assert(s != null, "EVALUATION");
            _sample = s;
            _target = t;

            _evaluator = evaluator;
            _totalEvaluateResult = total;
            _bankEvaluationResult = bank;
            _groupTraitsList = evaluator.EvaluationGroupTraits;

            int rowIndex = 0;
            // The counter rises once per element, so traits [A, B, C] get A=0, B=1, C=2. A
            // duplicate trait makes ToDictionary throw.
            _groupRowIndexDictionary = _groupTraitsList.ToDictionary(key => key, value => rowIndex++);

        }

        /// <summary>
        /// Sample and Target stay null with this constructor.
        /// </summary>
        internal Evaluation(
            IEvaluator evaluator,
            Dictionary<IListItem, IEvaluationResult> total,
            Dictionary<IListItem, IEvaluationResult>[] bank)
        {
            _evaluator = evaluator;
            _totalEvaluateResult = total;
            _bankEvaluationResult = bank;

            _groupTraitsList = evaluator.EvaluationGroupTraits;

            int rowIndex = 0;
            _groupRowIndexDictionary = _groupTraitsList.ToDictionary(key => key, value => rowIndex++);

        }

        public Target Target => _target;
        public Sample Sample => _sample;
        public TotalJudgementRule TotalJudgementRule
        {
            get => _totalJudgementRule;
            private set
            {
                _totalJudgementRule = value;
            }
        }

        public IDictionary<GroupTrait, Judgement> BankJudgement => _evaluator.BankJudge;
        public Judgement TotalRowJudgement => _evaluator.TotalRowJudge;
        /// <summary>
        /// Counts the items in the total dictionary, which grows as items are evaluated on demand.
        /// </summary>
        public int Cols => _totalEvaluateResult.Keys.Count;
        public int Rows => _bankEvaluationResult.GetLength(0);




        public Judgement TotalJudgement => _evaluator.TotalJudge;

        public int GetRowIndex(GroupTrait groupTrait)
        {
            // -1 marks an unknown trait; GetOrCalculateResult turns it into the not-available
            // result.
            return _groupRowIndexDictionary.TryGetValue(groupTrait, out var val) ? val : -1;
        }
        public GroupTrait GetGroupTrait(int row)
        {
            try
            {
                // An out-of-range row throws from the list indexer, and the catch rethrows it
                // unchanged.
                return _groupTraitsList[row];
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the cached result for the trait's row and evaluates the item first if that row
        /// lacks it. An unknown trait, or a row past the bank array, gives the shared not-available
        /// instance.
        /// </summary>
        public IEvaluationResult GetOrCalculateResult(GroupTrait groupTrait, IListItem listItem)
        {
            int rowIndex = GetRowIndex(groupTrait);
            if (rowIndex < 0 || rowIndex >= _bankEvaluationResult.Count())
            {
                return NotAvailableEvaluationResult.TheInstance;
            }
            // AddEvaluate fills every bank and the total at once, so a miss here also fills the
            // other rows.
            if (!_bankEvaluationResult[rowIndex].ContainsKey(listItem))
            {
                AddEvaluate(listItem);
            }

            IEvaluationResult result = _bankEvaluationResult[rowIndex][listItem];
            if (listItem is IListItemDigit itemDigit)
            {
                // A DecimalDigit of -1 or less keeps the stored rounding. Otherwise a numeric or
                // colorimetric result with different digits is returned as a new object, and the
                // cached entry is left as it was. Example: the stored result has 3 digits and the
                // item asks for 1, so a new result with 1 digit is returned, with value and
                // tolerance copied.
                if (itemDigit.DecimalDigit > -1)
                {
                    if (result is NumericalEvaluationResult numerical && itemDigit.DecimalDigit != numerical.DecimalDigit)
                    {
                        return new NumericalEvaluationResult(numerical.Value, itemDigit.DecimalDigit, numerical.Tolerance);
                    }
                }
                if (itemDigit.DecimalDigit > -1)
                {
                    if (result is ColorimetricEvaluationResult colorRes && itemDigit.DecimalDigit != colorRes.DecimalDigit)
                    {
                        return new ColorimetricEvaluationResult(colorRes.Value, itemDigit.DecimalDigit);
                    }
                }
            }

            return result;
        }

        public IEvaluationResult GetOrCalculateResult(int row, IListItem listItem)
        {
            GroupTrait groupTrait = GetGroupTrait(row);
            return GetOrCalculateResult(groupTrait, listItem);
        }

        /// <summary>
        /// Unlike the row overload, this builds a new result whenever DecimalDigit is above -1,
        /// even when the digits already match.
        /// </summary>
        public IEvaluationResult GetOrCalculateResult(IListItem listItem)
        {
            if (!_totalEvaluateResult.ContainsKey(listItem))
            {
                AddEvaluate(listItem);
            }
            var result = _totalEvaluateResult[listItem];

            if (listItem is IListItemDigit itemDigit)
            {
                if (itemDigit.DecimalDigit > -1)
                {
                    if (result is NumericalEvaluationResult numerical)
                    {
                        return new NumericalEvaluationResult(numerical.Value, itemDigit.DecimalDigit, numerical.Tolerance);
                    }
                }
                if (itemDigit.DecimalDigit > -1)
                {
                    if (result is ColorimetricEvaluationResult colorRes)
                    {
                        return new ColorimetricEvaluationResult(colorRes.Value, itemDigit.DecimalDigit);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only the first cached item with Id 9501 is recomputed; other cached items keep the
        /// results made under the old rule.
        /// </summary>
        public void ChangeJudgementRule(TotalJudgementRule rule)
        {
            _evaluator.SetTotalJudgementRule(rule);
            TotalJudgementRule = rule;


      var pseudoColors = _totalEvaluateResult.Keys.Where(x => x.Id == 9501);  //PseudoColor
            if (pseudoColors.Any())
            {
                ReEvaluate(pseudoColors.First());
            }
        }
        public void ChangeSignalColorIndexRuleAndReEvaluate(SignalColorIndexRule rule, ListItemCollection listItemCollection)
        {
            // The checkbox states are updated from the collection before the rule is handed to the
            // evaluator.
            rule.UpdateEachSignalColorIndexCheckBoxByListItems(listItemCollection);

            _evaluator.SetSignalColorJudgementRule(rule);

            // The returned Evaluation is discarded, so the cached dictionaries are not replaced;
            // only the items below are recomputed.
            _evaluator.Evaluate();

                var pseudoColors = _totalEvaluateResult.Keys.Where(x => x.Id == 9501).ToList();
                if (pseudoColors.Any())
                {
                    foreach (var pseudoColor in pseudoColors)
                    {
                        ReEvaluate(pseudoColor);
                    }
                }

        }
        public void ChangeSignalColorIndexRuleAndReEvaluate(SignalColorIndexRule rule)
        {
            _evaluator.SetSignalColorJudgementRule(rule);

            _evaluator.Evaluate();

            var pseudoColors = _totalEvaluateResult.Keys.Where(x => x.Id == 9501).ToList();
            if (pseudoColors.Any())
            {
                foreach (var pseudoColor in pseudoColors)
                {
                    ReEvaluate(pseudoColor);
                }
            }

        }
        public void VisualJudgementChanged()
        {
            // Recomputes every cached item whose Id is 9003 or 9501.
            var visualJudgeItems = _totalEvaluateResult.Keys.Where(x => x.Id == 9003 || x.Id == 9501).ToList();
            if (visualJudgeItems.Any())
            {
                foreach (var visualJudgeItem in visualJudgeItems)
                {
                    ReEvaluate(visualJudgeItem);
                }
            }
        }

        public void PropertyEdited()
        {
            // Every cached item with Id above 9000 is recomputed; items at 9000 or below keep
            // their results.
            var ListItems = _totalEvaluateResult.Keys.Where(x => x.Id > 9000).ToList();
            if (ListItems.Any())
            {
                foreach (var listItem in ListItems)
                {
                    ReEvaluate(listItem);
                }
            }
        }
        /// <summary>
        /// Removing first is needed because AddEvaluate only adds missing keys; without it the old
        /// result would stay.
        /// </summary>
        public void ReEvaluate(IListItem listItem)
        {
            RemoveEvaluate(listItem);
            AddEvaluate(listItem);
        }

        public void ReEvaluateAll(SignalColorIndexRule rule)
        {
            _evaluator.SetSignalColorJudgementRule(rule);

            // Only the dictionaries of the new Evaluation are taken; the traits and row map built
            // at construction stay.
            Evaluation reevaluatedData = _evaluator.Evaluate();

            _totalEvaluateResult = reevaluatedData._totalEvaluateResult;
            _bankEvaluationResult = reevaluatedData._bankEvaluationResult;

        }

        public void ReEvaluateAll()
        {
            Evaluation reevaluatedData = _evaluator.Evaluate();

            _totalEvaluateResult = reevaluatedData._totalEvaluateResult;
            _bankEvaluationResult = reevaluatedData._bankEvaluationResult;

        }
        /// <summary>
        /// Drops the bank-judgement item from every bank and from the total so the next read
        /// recomputes it, then lets the evaluator refresh with the banks. The lookup finds the
        /// cached entry only if the newly created item compares equal to it.
        /// </summary>
        public void RefreshBankJudgement()
        {
            var judgementListItem = ListItemFactory.Create(ListItemCode.BankJudgement);
            foreach (var evalResult in _bankEvaluationResult)
            {
                if (evalResult.ContainsKey(judgementListItem))
                {
                    evalResult.Remove(judgementListItem);
                }
            }
            if (_totalEvaluateResult.ContainsKey(judgementListItem))
            {
                _totalEvaluateResult.Remove(judgementListItem);
            }
            _evaluator.RefreshBankJudgement(_bankEvaluationResult);
        }

        /// <summary>
        /// Evaluates a one-item collection, then adds a result only where the key is missing. An
        /// item the evaluator did not return is stored as not available.
        /// </summary>
        private void AddEvaluate(IListItem item)
        {
            ListItemCollection temporaryItemList = new ListItemCollection(new List<IListItem>() { item });
            Dictionary<IListItem, IEvaluationResult> total;
            Dictionary<IListItem, IEvaluationResult>[] banks;
            _evaluator.EvaluateListItems(temporaryItemList, out total, out banks);
            // An averaging evaluator answers only the items it averaged; any other item is not
            // available there.
            if (!_totalEvaluateResult.ContainsKey(item)) { _totalEvaluateResult.Add(item, total.TryGetValue(item, out var t) ? t : NotAvailableEvaluationResult.TheInstance); }
            // Stored banks are indexed by the position of each bank the evaluator returned.
            for (int i = 0; i < banks.GetLength(0); i++)
            {
                if (!_bankEvaluationResult[i].ContainsKey(item)) { _bankEvaluationResult[i].Add(item, banks[i].TryGetValue(item, out var b) ? b : NotAvailableEvaluationResult.TheInstance); }
            }
        }

        /// <summary>
        /// Removing a key that is absent does nothing, so this also works for an item that was
        /// never cached.
        /// </summary>
        private void RemoveEvaluate(IListItem item)
        {
            for (int i = 0; i < _bankEvaluationResult.GetLength(0); i++)
            {
                _bankEvaluationResult[i].Remove(item);
            }
            _totalEvaluateResult.Remove(item);
        }
    }
}
