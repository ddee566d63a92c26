/*
 * Turns an evaluation result into an object for display by choosing, at run time, the overload
 * that matches the result's concrete type. Numerical results are formatted to their decimal digit
 * count, and string, color assessment and colorimetric results return their value. Error,
 * not-available and NG judge results show "**".
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System;

namespace DradeVio.Welrevel.Libs.Nx.SerialPrinter
{
    internal static class EvaluationResultExtension
    {
        public static Object ToDispObject(this IEvaluationResult r)
        {
            // Casting to dynamic makes overload resolution use the actual runtime type; a result
            // type with no matching overload throws a RuntimeBinderException.
            return ToDispObject_(r as dynamic);
        }

        static Object ToDispObject_(NumericalEvaluationResult r)
        {
            var value = r.Value;
            // For example, Value 1.23456 with DecimalDigit 2 builds the format "F2" and gives
            // "1.23", using the current culture's decimal separator.
            return value.ToString("F" + r.DecimalDigit);
        }

        static Object ToDispObject_(StringEvaluationResult r)
        {
            return r.Value;
        }

        static Object ToDispObject_(ErrorEvaluationResult r)
        {
            return "**";
        }

        static Object ToDispObject_(JudgeEvaluationResult r)
        {
            // NG shows "**"; any other value shows the judgement's display string.
            if (r.Value == Judgement.NG) return "**";
            else return r.Judgement.DispString();
        }

        static Object ToDispObject_(ColorAssessmentEvaluationResult r)
        {
            return r.Value;
        }

        static Object ToDispObject_(ColorimetricEvaluationResult r)
        {
            return r.Value;
        }

        static Object ToDispObject_(NotAvailableEvaluationResult r)
        {
            return "**";
        }
    }
}
