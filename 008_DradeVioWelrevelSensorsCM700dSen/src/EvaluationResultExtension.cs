/*
 * Converts evaluation results into objects for display. The public extension method hands off to a
 * private overload chosen by the result's runtime type. Numbers are formatted to their decimal
 * digits, and strings and color values pass through unchanged. Errors go to the core library's
 * converter, and judgements with a default or not-available value show the shared unknown string.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// 評価結果ベースを変換拡張クラス
    /// </summary>
    internal static class EvaluationResultExtension
    {
        /// <summary>
        /// 評価結果ベースを表示用オブジェクトに変換する
        /// </summary>
        /// <param name="r">評価結果ベース</param>
        /// <returns>表示用オブジェクト</returns>
        public static object ToDispObject(this IEvaluationResult r)
        {
            // Casting to dynamic moves overload resolution to run time, so the concrete result
            // class selects which ToDispObject_ runs. A result type with no matching overload
            // fails at run time.
            return ToDispObject_(r as dynamic);
        }

        /// <summary>
        /// 数値評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">数値評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(NumericalEvaluationResult r)
        {
            // Rounds to DecimalDigit places with a fixed-point format. For example, a Value of
            // 1.236 with DecimalDigit 2 gives 1.24.
            return r.Value.ToString("F" + r.DecimalDigit).Replace(".", ".");
        }

        /// <summary>
        /// 文字列評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">文字列評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(StringEvaluationResult r)
        {
            return r.Value;
        }

        /// <summary>
        /// 色評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">色評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(ColorAssessmentEvaluationResult r)
        {
            return r.Value;
        }

        /// <summary>
        /// エラー評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">エラー評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(ErrorEvaluationResult r)
        {
            // The full name is needed because an unqualified ToDispObject would bind to this
            // class's own extension method and dispatch straight back into this overload.
            return DradeVio.Welrevel.Libs.Core.QC.EvaluationResultExtension.ToDispObject(r);
        }

        /// <summary>
        /// 合否判定評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">合否判定評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(JudgeEvaluationResult r)
        {
            // The check is made on Value, but a non-default result is shown from the Judgement
            // property.
            if (r.Value == default(Judgement))
            {
                return JudgeConstants.DISPSTR_UNKNOWN;
            }

            return r.Judgement.DispString();
        }

        /// <summary>
        /// 情報なし評価結果を表示オブジェクトに変換する
        /// </summary>
        /// <param name="r">情報なし評価結果</param>
        /// <returns>表示用オブジェクト</returns>
        private static object ToDispObject_(NotAvailableEvaluationResult r)
        {
            return JudgeConstants.DISPSTR_UNKNOWN;
        }
    }
}
