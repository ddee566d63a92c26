/*
 * Caches statistical evaluation results for list items and computes missing entries on demand. It
 * keeps two caches: one over all data ("total") and one per group row ("bank"). Both are keyed
 * first by StatisticsItem and then by list item, and the bank cache holds one dictionary per row.
 * A row number maps to a GroupTrait through the evaluator's trait list, in that list's order.
 * Every GetOrCalculateResult overload first asks the evaluator whether it can evaluate, fills a
 * missing entry through AddEvaluate, and for digit-aware items returns a copy at the item's
 * decimal digit instead of the cached result.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class StatisticsEvaluation : IEvaluation
    {
        /// <summary>
        /// Position of each trait in _groupTraitsList, which is also that trait's index into every
        /// bank array.
        /// </summary>
        private readonly IDictionary<GroupTrait, int> _groupRowIndexDictionary;
        private IReadOnlyList<GroupTrait> _groupTraitsList;
        /// <summary>
        /// Results over all data: statistic, then list item, then result; entries are added lazily
        /// by AddEvaluate.
        /// </summary>
        private IDictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> _statisticsTotalEvaluationResults;
        /// <summary>
        /// Per-row results: for each statistic an array indexed by row, each element mapping list
        /// item to result.
        /// </summary>
        private IDictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> _statisticsBankEvaluationResults;
        private StatisticsEvaluator _evaluator;
        private IEnumerable<Evaluation> _evaluations;

        /// <summary>
        /// Always NotApplicable; no total judgement is computed here.
        /// </summary>
        public Judgement TotalJudgement => Judgement.NotApplicable;

        /// <summary>
        /// The row count is read from the Average array, so the bank dictionary given to the
        /// constructor must contain StatisticsItem.Average, or this throws KeyNotFoundException.
        /// </summary>
        public int Rows => _statisticsBankEvaluationResults[StatisticsItem.Average].GetLength(0);

        public StatisticsEvaluation(IEnumerable<Evaluation> evaluations, StatisticsEvaluator evaluator, Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> total, Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> bank)
        {
            this._evaluations = evaluations;
            this._statisticsTotalEvaluationResults = total;
            this._statisticsBankEvaluationResults = bank;
            this._evaluator = evaluator;
            this._groupTraitsList = evaluator.EvaluationGroupTraits;
            int rowIndex = 0;
            // ToDictionary visits traits in list order, so the captured counter yields 0, 1, 2,
            // and so on: traits [A, B] map to A→0 and B→1. A duplicate trait makes ToDictionary
            // throw ArgumentException.
            this._groupRowIndexDictionary = this._groupTraitsList.ToDictionary(key => key, value => rowIndex++);
        }

        public IEvaluationResult GetOrCalculateResult(int row, IListItem listItem, StatisticsItem statisticsItem)
        {
            if (!_evaluator.CanEvaluate())
            {
                return new NotAvailableEvaluationResult();
            }

            // An out-of-range row throws from GetGroupTrait instead of giving a NotAvailable
            // result; a valid row is turned back into its index by the trait overload.
            GroupTrait groupTrait = GetGroupTrait(row);
            return GetOrCalculateResult(groupTrait, listItem, statisticsItem);
        }

        public IEvaluationResult GetOrCalculateResult(IListItem listItem, StatisticsItem statisticsItem)
        {
            if (!_evaluator.CanEvaluate())
            {
                return new NotAvailableEvaluationResult();
            }

            // A missing entry is evaluated now and stored in both caches before being read back.
            if (!this._statisticsTotalEvaluationResults[statisticsItem].ContainsKey(listItem))
            {
                AddEvaluate(listItem, statisticsItem);
            }

            IEvaluationResult evaluationResult = this._statisticsTotalEvaluationResults[statisticsItem][listItem];

            if (listItem is IListItemDigit)
            {
                IListItemDigit digitListItem = listItem as IListItemDigit;
                // A digit of -1 keeps the cached precision. Example: cached digit 2 and item digit
                // 3 give a new result with the same value and tolerance at digit 3, while the
                // cached entry stays at 2.
                if (digitListItem.DecimalDigit > -1)
                {
                    NumericalEvaluationResult numericalEvlautionResult = evaluationResult as NumericalEvaluationResult;

                    if (numericalEvlautionResult != null && digitListItem.DecimalDigit != numericalEvlautionResult.DecimalDigit)
                    {
                        return new NumericalEvaluationResult(numericalEvlautionResult.Value, digitListItem.DecimalDigit, numericalEvlautionResult.Tolerance);
                    }
                }
                if (digitListItem.DecimalDigit > -1)
                {
                    ColorimetricEvaluationResult colorimetricEvaluationResult = evaluationResult as ColorimetricEvaluationResult;
                    if (colorimetricEvaluationResult != null && digitListItem.DecimalDigit != colorimetricEvaluationResult.DecimalDigit)
                    {
                        return new ColorimetricEvaluationResult(colorimetricEvaluationResult.Value, digitListItem.DecimalDigit);
                    }
                }
            }

            return evaluationResult;
        }

        /// <summary>
        /// Evaluates just this item into fresh total and bank dictionaries and copies only the
        /// requested statistic's entries into the caches. Dictionary.Add throws if the key exists,
        /// so the item must be absent from the total cache and from every row for this statistic at
        /// once.
        /// </summary>
        private void AddEvaluate(IListItem item, StatisticsItem statisticsItem)
        {
            ListItemCollection listItemCollection = new ListItemCollection(new List<IListItem> { item });
            Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> total;
            Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> bank;

            _evaluator.EvaluateListItems(listItemCollection, out total, out bank);

            _statisticsTotalEvaluationResults[statisticsItem].Add(item, total[statisticsItem][item]);

            // Rows are matched by position, so the fresh bank array is taken to use the same row
            // order as the stored one.
            for (int row = 0; row < bank[statisticsItem].GetLength(0); row++)
            {
                _statisticsBankEvaluationResults[statisticsItem][row].Add(item, bank[statisticsItem][row][item]);
            }
        }

        public GroupTrait GetGroupTrait(int row)
        {
            try
            {
                return this._groupTraitsList[row];
            }
            catch
            {
                // Any exception from the list indexer, such as for an out-of-range row, propagates
                // unchanged.
                throw;
            }
        }

        public IEvaluationResult GetOrCalculateResult(GroupTrait groupTrait, IListItem listItem, StatisticsItem statisticsItem)
        {
            if (!_evaluator.CanEvaluate())
            {
                return new NotAvailableEvaluationResult();
            }

            int rowIndex = GetRowIndex(groupTrait);
            // -1 means the trait is not among the evaluator's traits, which yields NotAvailable
            // rather than an exception.
            if (rowIndex < 0)
            {
                return new NotAvailableEvaluationResult();
            }

            // Only the bank row is checked here, but AddEvaluate also adds to the total cache for
            // this statistic.
            if (!this._statisticsBankEvaluationResults[statisticsItem][rowIndex].ContainsKey(listItem))
            {
                AddEvaluate(listItem, statisticsItem);
            }

            IEvaluationResult evaluationResult = this._statisticsBankEvaluationResults[statisticsItem][rowIndex][listItem];

            if (listItem is IListItemDigit)
            {
                IListItemDigit digitListItem = listItem as IListItemDigit;
                if (digitListItem.DecimalDigit > -1)
                {
                    NumericalEvaluationResult numericalEvlautionResult = evaluationResult as NumericalEvaluationResult;

                    if (numericalEvlautionResult != null && digitListItem.DecimalDigit != numericalEvlautionResult.DecimalDigit)
                    {
                        return new NumericalEvaluationResult(numericalEvlautionResult.Value, digitListItem.DecimalDigit, numericalEvlautionResult.Tolerance);
                    }
                }
                if (digitListItem.DecimalDigit > -1)
                {
                    ColorimetricEvaluationResult colorimetricEvaluationResult = evaluationResult as ColorimetricEvaluationResult;
                    if (colorimetricEvaluationResult != null && digitListItem.DecimalDigit != colorimetricEvaluationResult.DecimalDigit)
                    {
                        return new ColorimetricEvaluationResult(colorimetricEvaluationResult.Value, digitListItem.DecimalDigit);
                    }
                }
            }

            return evaluationResult;
        }

        public int GetRowIndex(GroupTrait groupTrait)
        {
            int rowIndex;
            if (this._groupRowIndexDictionary.TryGetValue(groupTrait, out rowIndex))
            {
                return rowIndex;
            }
            else
            {
                // Unknown traits give -1 instead of throwing, so callers must test for a negative
                // index.
                return -1;
            }
        }
    }
}
