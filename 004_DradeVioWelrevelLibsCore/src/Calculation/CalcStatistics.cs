using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    /// <summary>
    /// 統計計算: average, standard deviation, min, max and the pass/fail counts and rates of a set
    /// of values.
    /// </summary>
    public static class CalcStatistics
    {
        /// <summary>
        /// Statistics of plain values; the pass/fail counts and rates are not available (-1).
        /// </summary>
        public static StatisticalData Exec(IEnumerable<double> values)
        {
            return Exec(values.Select(v => (v, Judgement.NotApplicable)).ToList());
        }

        /// <summary>
        /// Statistics of judged values. OK and Warning count as pass, NG as fail; values that were
        /// not judged count in neither. With no judged value the counts and rates are -1.
        /// </summary>
        public static StatisticalData Exec(IList<(double value, Judgement judgement)> infos)
        {
            var values = infos.Select(i => i.value).ToList();
            if (values.Count == 0)
            {
                return new StatisticalData(double.NaN, double.NaN, double.NaN, double.NaN, -1, -1, -1, -1);
            }
            double average = values.Average();
            double standardDeviation = values.Count < 2
                ? double.NaN
                : Math.Sqrt(values.Sum(v => (v - average) * (v - average)) / (values.Count - 1));

            int passNumber = infos.Count(i => i.judgement == Judgement.OK || i.judgement == Judgement.Warning);
            int failNumber = infos.Count(i => i.judgement == Judgement.NG);
            int judged = passNumber + failNumber;
            if (judged == 0)
            {
                return new StatisticalData(average, standardDeviation, values.Min(), values.Max(), -1, -1, -1, -1);
            }
            return new StatisticalData(average, standardDeviation, values.Min(), values.Max(),
                passNumber, passNumber * 100.0 / judged, failNumber, failNumber * 100.0 / judged);
        }
    }
}
