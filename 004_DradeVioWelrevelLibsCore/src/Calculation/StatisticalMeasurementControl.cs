/*
 * Picks, from a list of evaluations, the subset of ValidDataNumber members whose colour spread is
 * smallest. CalculateMinimumStandardDeviation enumerates every index subset of that size.
 * CalculateSDForAllCombinationAndBank gives each subset one combined L*a*b* standard deviation per
 * group trait, and PickMaxSDForEachData keeps each subset's largest value; the subset with the
 * smallest such maximum is marked. The static _calcItems list holds the three Lab items and is
 * rebuilt for every subset, so it is shared by all instances, and CalculateStandardDeviation reads
 * whatever the last rebuild left. ValidDataNumber and Threshold should be set first, as both start
 * at 0.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    public class StatisticalMeasurementControl
    {
        /// <summary>
        /// Starts with L*, a* and b* under the default observation condition;
        /// CalculateSDForAllCombinationAndBank replaces its contents for each subset.
        /// </summary>
        private static List<IListItem> _calcItems = new List<IListItem>()
        {
            new ColorListItem((int)ListItemCode.Lab_L, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算L*", "LS_MEASUREMENT_AND_CALC_L_VALUE", 2),
            new ColorListItem((int)ListItemCode.Lab_a, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算a*", "LS_MEASUREMENT_AND_CALC_A_VALUE", 2),
            new ColorListItem((int)ListItemCode.Lab_b, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算b*", "LS_MEASUREMENT_AND_CALC_B_VALUE", 2)
        };

        private readonly int _acceptableValueForValidDataNumber;
        private double _threshold;
        private int _validDataNumber;

        /// <summary>
        /// 標準偏差の閾値.
        /// </summary>
        public double Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        public StatisticalMeasurementControl(int acceptableValueForValidDataNumber = 5)
        {
            _acceptableValueForValidDataNumber = acceptableValueForValidDataNumber;
        }

        /// <summary>
        /// ロット内最適組み合わせ算出に必要な最小インデックス数
        /// </summary>
        public int ValidDataNumber
        {
            get { return _validDataNumber; }
            set
            {
                // Only 3 to 10 inclusive is accepted.
                if (3 > value || 10 < value)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _validDataNumber = value;
            }
        }

        /// <summary>
        /// 組み合わせの中で最も標準偏差が小さい組み合わせのうち、標準偏差が最も大きくなっているものの値を出力
        /// </summary>
        /// <param name="evaluations">Evaluationリスト</param>
        /// <param name="pickedEvaluations">最適の組み合わせのbool[Evaluationの数(=anylysisNumber)]、trueならその組み合わせを採用</param>
        /// <param name="isValid">算出した値が閾値以下かどうか</param>
        public double CalculateMinimumStandardDeviation(List<Evaluation> evaluations, out List<bool> pickedEvaluations, out bool isValid)
        {
            // The allowed count runs from ValidDataNumber up to ValidDataNumber plus the
            // constructor's allowance: with 3 and the default 5, counts 3 to 8 pass and 9 throws.
            if (evaluations.Count() < ValidDataNumber || ValidDataNumber + _acceptableValueForValidDataNumber < evaluations.Count())
            {
                throw new ArgumentOutOfRangeException();
            }

            // This is a deferred LINQ sequence: it is enumerated again at the ToList below and
            // yields the same subsets in the same order, which keeps indexOfBest aligned with the
            // SD lists.
            IEnumerable<List<int>> evaluationCombination = Combinations(evaluations.Count(), _validDataNumber);
            IEnumerable<List<Evaluation>> evaluationCombinationList = evaluationCombination.Select(c => c.Select(num => evaluations[num]).ToList());

            CalculateSDForAllCombinationAndBank(evaluationCombinationList, out List<bool> validInAllGroupTraitList, out List<Dictionary<GroupTrait, double>> eachStandardDeviation);

            // isValid is true when at least one subset has every group trait within the threshold;
            // that subset need not be the one picked below.
            if (validInAllGroupTraitList.Count(x => x) == 0)
            {
                isValid = false;
            }
            else
            {
                isValid = true;
            }

            // 各データにおいて一番大きな標準偏差を選んでリストにする
            List<double> eachMaxStandardDeviation = PickMaxSDForEachData(validInAllGroupTraitList, eachStandardDeviation);

            // 組み合わせの中で最大標準偏差が最も小さいもののインデックス
            pickedEvaluations = new List<bool>();
            // One flag per input evaluation, all false until the chosen subset's indices are set.
            for (int i = 0; i < evaluations.Count; i++)
            {
                pickedEvaluations.Add(false);
            }

            // IndexOf returns the first match, so on a tie the earliest subset in enumeration
            // order wins; maxima [0.8, 0.5, 0.5] pick index 1.
            int indexOfBest = eachMaxStandardDeviation.IndexOf(eachMaxStandardDeviation.Min());
            List<int> best = evaluationCombination.ToList()[indexOfBest];
            foreach (var num in best)
            {
                pickedEvaluations[num] = true;
            }
            return eachMaxStandardDeviation.Min();
        }

        /// <summary>
        /// 各データにおいて一番大きな標準偏差を選んでリストにして返す
        /// </summary>
        private List<double> PickMaxSDForEachData(List<bool> validInAllGroupTraitList, List<Dictionary<GroupTrait, double>> eachStandardDeviation)
        {
            List<double> ret = new List<double>();
            // Both lists have one entry per subset; Max throws if a subset's dictionary is empty,
            // which happens when the first evaluation has no rows.
            for (int i = 0; i < validInAllGroupTraitList.Count; i++)
            {
                ret.Add(eachStandardDeviation[i].Values.Max());
            }
            return ret;
        }

        /// <summary>
        /// 全組み合わせに対してのバンクとSDの算出
        /// </summary>
        /// <param name="evaluationCombinationList">組み合わせリスト</param>
        /// <param name="validInAllGroupTraitList">組み合わせリストに対して各標準偏差が算出できるかのboolリスト</param>
        /// <param name="eachStandardDeviation">組み合わせリストに対して各標準偏差リスト</param>
        private void CalculateSDForAllCombinationAndBank(IEnumerable<List<Evaluation>> evaluationCombinationList, out List<bool> validInAllGroupTraitList, out List<Dictionary<GroupTrait, double>> eachStandardDeviation)
        {
            validInAllGroupTraitList = new List<bool>();
            eachStandardDeviation = new List<Dictionary<GroupTrait, double>>();

            foreach (List<Evaluation> evaluations in evaluationCombinationList)
            {
                // The first evaluation's sample decides the observation condition for the whole
                // subset.
                var sample = evaluations.First().Sample;
                // When colour bank data exists, the L*, a*, b* items are rebuilt with the first
                // observation condition of the first sample in this combination; otherwise they
                // are rebuilt with the default observation condition.
                if (sample.Data.HasColorBankData())
                {
                    // Takes the first observation condition listed for the first colour.
                    var observationConditionItem = sample.Data.Colors.First().GetObservationConditionList(null).First();
                    _calcItems.Clear();
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_L, observationConditionItem, ListItemScope.EachBank, "測定・計算L*", "LS_MEASUREMENT_AND_CALC_L_VALUE", 2));
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_a, observationConditionItem, ListItemScope.EachBank, "測定・計算a*", "LS_MEASUREMENT_AND_CALC_A_VALUE", 2));
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_b, observationConditionItem, ListItemScope.EachBank, "測定・計算b*", "LS_MEASUREMENT_AND_CALC_B_VALUE", 2));
                }
                else
                {
                    _calcItems.Clear();
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_L, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算L*", "LS_MEASUREMENT_AND_CALC_L_VALUE", 2));
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_a, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算a*", "LS_MEASUREMENT_AND_CALC_A_VALUE", 2));
                    _calcItems.Add(new ColorListItem((int)ListItemCode.Lab_b, ObservationConditionItem.DefaultObservationConditionItem, ListItemScope.EachBank, "測定・計算b*", "LS_MEASUREMENT_AND_CALC_B_VALUE", 2));
                }

                bool sdValidInThisCombination = true;
                var standardDetionviationOfDataInThisCombination = new Dictionary<GroupTrait, double>();
                // Group traits come from the first evaluation's rows; Dictionary.Add throws if two
                // rows give the same trait.
                for (int i = 0; i < evaluations[0].Rows; i++)
                {
                    var groupTrait = evaluations[0].GetGroupTrait(i);
                    var sd = CalculateStandardDeviation(evaluations, groupTrait, out bool isValid);
                    standardDetionviationOfDataInThisCombination.Add(groupTrait, sd);
                    // One trait over the threshold marks the subset invalid, but the loop goes on
                    // so every trait still gets its SD.
                    if (!isValid) sdValidInThisCombination = false;
                }

                validInAllGroupTraitList.Add(sdValidInThisCombination);
                eachStandardDeviation.Add(standardDetionviationOfDataInThisCombination);
            }
        }

        /// <summary>
        /// 標準偏差の算出
        /// </summary>
        public double CalculateStandardDeviation(IEnumerable<Evaluation> evaluations, GroupTrait groupTrait, out bool isValid)
        {
            var arrayOfResults = new List<double>();
            var results = new List<double>();

            // Each of the three Lab items yields one variance across all evaluations in the
            // subset.
            foreach (var calcItem in _calcItems)
            {
                results.Clear();
                foreach (var evaluation in evaluations)
                {
                    // A missing or non-numeric result is logged and aborts the whole calculation
                    // with NotSupportedException.
                    if (evaluation.GetOrCalculateResult(groupTrait, calcItem) is NumericalEvaluationResult result)
                    {
                        results.Add(result.Value);
                    }
                    else
                    {
                        TheLogger.Error("標準偏差の計算で欠損値が存在します", "LIST");
                        throw new NotSupportedException("標準偏差の計算で欠損値が存在します");
                    }
                }

                var stat = CalcStatistics.Exec(results);
                // Squared to a variance so that the three axes can be summed.
                arrayOfResults.Add(stat.StandardDeviation * stat.StandardDeviation);
            }

            double sum = 0;
            foreach (var result in arrayOfResults)
            {
                sum += result;
            }

            // The combined SD is the root of the summed variances: SDs of 0.3, 0.4 and 0 give
            // √(0.09 + 0.16) = 0.5, which is valid only if Threshold is at least 0.5.
            double sqrt = Math.Sqrt(sum);
            isValid = sqrt <= _threshold;

            return sqrt;
        }

        /// <summary>
        /// n個の中からk個を取り出した組み合わせを考える
        /// </summary>
        private IEnumerable<List<int>> Combinations(int n, int k)
        {
            // Starts with the singletons 0 to n−k, then k−1 times extends each list with every
            // index above its largest. Lists that reach n−1 too early get an empty range and drop
            // out. For n = 4 and k = 3 this yields {0,1,2}, {0,1,3}, {0,2,3} and {1,2,3}, in that
            // order.
            var a0 = Enumerable.Range(0, n - k + 1).Select(num => new List<int> { num });
            var combList = Enumerable.Range(0, k - 1).Aggregate(a0, (list, _) => list.SelectMany(c => Enumerable.Range(c.Max() + 1, n - c.Max() - 1).Select(num => new List<int>(c) { num })));
            return combList;
        }
    }
}
