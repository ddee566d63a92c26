/*
 * Turns an evaluation result into the value shown to the user. The public entry point casts the
 * result to dynamic, so the overload is chosen at run time from the concrete result type. A type
 * with no matching overload fails when the call is bound.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class EvaluationResultExtension
    {
        public static dynamic ToDispObject(this IEvaluationResult r)
        {
            return ToDispObject_((dynamic)r);
        }

        private static dynamic ToDispObject_(NumericalEvaluationResult r)
        {
            var result = r.Value;
            // The digit count builds a fixed-point format, e.g. Value 3.14159 with DecimalDigit 2
            // gives "F2" and "3.14".
            return result.ToString("F" + r.DecimalDigit.ToString());
        }

        private static dynamic ToDispObject_(StringEvaluationResult r)
        {
            return r.Value;
        }

        private static dynamic ToDispObject_(JudgeEvaluationResult r)
        {
            return r.Value;
        }

        private static dynamic ToDispObject_(EllipseEvaluationResult r)
        {
            return r.Value;
        }

        private static dynamic ToDispObject_(ColorAssessmentEvaluationResult r)
        {
            return TheGlobalization.Default.T(r.IDS);
        }

        /// <summary>
        /// Not reached through ToDispObject. It joins the raw value and the translated text with a
        /// colon.
        /// </summary>
        public static dynamic ToDispEvaluationValue(ColorAssessmentEvaluationResult r)
        {
            return r.Value + ":" + TheGlobalization.Default.T(r.IDS);
        }

        private static dynamic ToDispObject_(ColorimetricEvaluationResult r)
        {
            double value;
            // Text that parses as a number is reformatted with DecimalDigit places. Other
            // non-empty text is shown as is, and null or empty text is shown as "-".
            if(double.TryParse(r.Value, out value))
            {
                return value.ToString("F" + r.DecimalDigit.ToString());
            }
            else if(!string.IsNullOrEmpty(r.Value))
            {
                return r.Value;
            }
            return "-";
            
        }

        private static dynamic ToDispObject_(NotAvailableEvaluationResult r)
        {
            return "-";
        }

        private static dynamic ToDispObject_(ErrorEvaluationResult r)
        {
           return TheGlobalization.Default.T(Resources.ErrorStr);
        }

        public static dynamic ToDispObject_(NoLicenseEvaluationResult r)
        {
            return TheGlobalization.Default.T(Resources.NoLicenseStr);
        }

        /// <summary>
        /// Pseudo-color results always display as an empty string.
        /// </summary>
        private static dynamic ToDispObject_(PseudoColorEvaluationResult r)
        {
            return string.Empty;
        }
    }
}
