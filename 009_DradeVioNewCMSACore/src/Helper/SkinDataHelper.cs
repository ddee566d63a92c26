/*
 * Separates measured entries from statistic ones in lists of skin data, and reads a measurement's
 * date through a SkinEvaluator.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.Core.Helper {
    /// <summary>
    /// 実測値と統計値を区別して扱うためのクラス
    /// </summary>
    public static class SkinDataHelper {
        /// <summary>
        /// 測定平均値の測定回数
        /// </summary>
        public static int AveragedCount;

        /// <summary>
        /// Builds a new list that keeps only RealSkinData and ManualAverageData entries, in their
        /// original order. The input list is not changed, and a null list throws as soon as the
        /// loop starts.
        /// </summary>
        public static List<ISkinData> FilterRealSkinData(List<ISkinData> originalList) {
            List<ISkinData> filteredList = new List<ISkinData>();
            foreach (ISkinData skinData in originalList) {
                if (!IsStatisticValue(skinData)) {
                    filteredList.Add(skinData);
                }
            }
            return filteredList;
        }

        /// <summary>
        /// Anything not of those two types counts as a statistic, including a null entry, so
        /// FilterRealSkinData drops nulls. Subclasses of either type count as real.
        /// </summary>
        public static bool IsStatisticValue(this ISkinData data) {
            bool isStatistic = true;
            if (data is RealSkinData) {
                isStatistic = false;
            }
            if (data is ManualAverageData) {
                isStatistic = false;
            }
            return isStatistic;
        }

        /// <summary>
        /// 指定した測定値の測定日を取得する
        /// </summary>
        /// <param name="skinEvaluator">スキン評価器</param>
        /// <param name="groupTrait">測定値</param>
        /// <returns>測定日の文字列</returns>
        public static string GetMeasuredDate(SkinEvaluator skinEvaluator, GroupTrait groupTrait) {
            var listItem = ListItemFactory.Create(ListItemCode.MeasurementDate);
            var evaluationResult = skinEvaluator.Evaluate(groupTrait, listItem) as StringEvaluationResult;

            // If Evaluate returns null, or a result that is not a StringEvaluationResult, the cast
            // gives null and an empty string is returned instead.
            if (evaluationResult != null) {
                return evaluationResult.Value;
            }
            return "";
        }
    }
}
