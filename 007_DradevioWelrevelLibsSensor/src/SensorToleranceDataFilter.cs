/*
 * Merges two lists of tolerance records and normalizes their warning levels. Update matches each
 * entry of the first list against an analyzed copy of the second list by its primary-key fields
 * and prefers the match. It then stamps every result with the highest WarningLevel found in the
 * second list. RoundWarningLevel clamps a whole list to one bound when any item falls outside it.
 * Neither method keeps state between calls.
 */
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using System.Linq;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorToleranceDataFilter
    {
        #region public Methods

        /// <summary>
        /// 許容値登録情報(srcList1)のWarningLevelを最新(srcList2)のものに変更
        /// </summary>
        /// <param name="srcList1"></param>
        /// <param name="srcList2"></param>
        /// <param name="destList"></param>
        public void Update(IList<ISensorToleranceData> srcList1, IList<ISensorToleranceData> srcList2, out IList<ISensorToleranceData> destList)
        {
            // destList is created first, so the null-input return below hands back an empty list
            // rather than null.
            destList = new List<ISensorToleranceData>();

            if (srcList1 == null || srcList2 == null)
            {
                return;
            }

            // The analyzer is built from srcList2 only, so all lookups below search the newer
            // list.
            var analyzer = new SensorToleranceDataAnalyzer().Analyze(srcList2);

            foreach (var data1 in srcList1)
            {
                ISensorToleranceData data = analyzer.GetSensorToleranceDatasByPrimaryKey(data1.ToleranceType, data1.ToleranceId,
                    data1.Observer, data1.Illuminant, data1.ParametricValueL, data1.ParametricValueC, data1.ParametricValueH);

                var icr400 = data1 as ICR400ToleranceJudge;
                // For ICR400 judges, a key match whose ToleranceJudgeMethod differs is discarded,
                // so the srcList1 entry is kept instead.
                if (icr400 != null)
                {
                    var icr4002 = data as ICR400ToleranceJudge;
                    if (icr4002 != null)
                    {
                        if (icr400.ToleranceJudgeMethod != icr4002.ToleranceJudgeMethod)
                        {
                            data = null;
                        }
                    }
                }

                // Every srcList1 entry adds exactly one item, so destList has the same count and
                // order as srcList1.
                if (data != null)
                {
                    destList.Add(data);
                }
                else
                {
                    destList.Add(data1);
                }
            }

            // Warnigrをすべて最新のwarnigrにする
            int val = -1;
            // Example: srcList2 levels 30 and 50 give 50 to every destList item. An empty srcList2
            // leaves the levels untouched. The items are the objects from the input lists, so they
            // change in place.
            val = srcList2.Any() ? srcList2.Max(x => x.WarningLevel) : -1;

            if (val != -1)
            {
                foreach (ISensorToleranceData data in destList)
                {
                    data.WarningLevel = val;
                }
            }
        }

        /// <summary>
        /// warningLevelを最小値あるいは最大値に補正します。最大値以上あるいは最小値以下の値を持つのであれば、最大値あるいは最小値に合わせるように補正。
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値。0-100以外を入力した場合は、補正しない。</param>
        public void RoundWarningLevel(ref IList<ISensorToleranceData> dataList, int minValue, int maxValue=100)
        {
            // Bounds outside 0..100 skip all correction. The lower check wins: with min 10 and
            // levels 5 and 80, every item becomes 10, even the one above max.
            if (maxValue > 100 || minValue < 0) { return; }
            if (dataList.Any(x => x.WarningLevel < minValue))
            {
                foreach (var data in dataList)
                {
                    data.WarningLevel = minValue;
                }
            }
            else if (dataList.Any(x => x.WarningLevel > maxValue))
            {
                foreach (var data in dataList)
                {
                    data.WarningLevel = maxValue;
                }
            }
        }
        #endregion public Methods
    }
}
