/*
 * Turns an evaluation result into the value shown to the user. The public extension casts to
 * dynamic so the runtime picks the ToDispObject_ overload for the result's concrete type. Numbers
 * are formatted fixed-point, identifiers are translated, and missing or unavailable data becomes
 * JudgeEvaluationResult.NoInformation.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    internal static class EvaluationResultExtension
    {
        /// <summary>
        /// If no overload accepts the runtime type, the dynamic call fails at runtime with a binder
        /// exception.
        /// </summary>
        public static object ToDispObject(this IEvaluationResult r) => ToDispObject_((dynamic)r);
        private static object ToDispObject_(NumericalEvaluationResult r)
        {
            // For example, DecimalDigit 2 gives the format "f2", so a value of 3.14159 displays as
            // "3.14".
            var decimalDigits = "f" + r.DecimalDigit.ToString();
            return r.Value.ToString(decimalDigits);
        }
        private static object ToDispObject_(StringEvaluationResult r) => r.Value;
        private static object ToDispObject_(ColorAssessmentEvaluationResult r)
        {
            var ids = r.IDS;
            return TheGlobalization.Default.T(ids);
        }
        private static object ToDispObject_(ErrorEvaluationResult r)
        {
            string ids = "IDS_EVALUATION_ERROR";
            return TheGlobalization.Default.T(ids);
        }
        private static object ToDispObject_(JudgeEvaluationResult r)
        {
            if (r.Value == Judgement.NotApplicable) return JudgeEvaluationResult.NoInformation;
            return r.Judgement.DispString();
        }
        private static object ToDispObject_(ColorimetricEvaluationResult r)
        {
            // The parse uses the current culture. A string that parses, such as "1.2345" with
            // DecimalDigit 1, is shown as "1.2". Other non-empty text is shown unchanged, and null
            // or empty gives NoInformation.
            if (double.TryParse(r.Value, out double val))
            {
                var decimalDigits = "f" + r.DecimalDigit.ToString();
                return val.ToString(decimalDigits);
            }
            else if(!string.IsNullOrEmpty(r.Value)) return r.Value;
            return JudgeEvaluationResult.NoInformation;
        }
        private static object ToDispObject_(PseudoColorEvaluationResult r) => r.Value;
        private static object ToDispObject_(NotAvailableEvaluationResult r) => JudgeEvaluationResult.NoInformation;
        private static object ToDispObject_(NoLicenseEvaluationResult r) => JudgeEvaluationResult.NoInformation;
    }
}
