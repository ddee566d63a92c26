/*
 * Turns a color calculation result into an evaluation result. The last four decimal digits of its
 * Id pick a code, a few codes get special handling, and all other codes fall back on the result's
 * output type. Numeric values equal to float.MaxValue raise a calculation failure. Pseudo-color
 * values are unpacked from an integer into a Color, and conversion errors are logged and become an
 * error result.
 */
using static Selretec.ColorCore.CalculateColorHelper;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using System;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Color
{
    /// <summary>
    /// Contains extension methods about Selretec.ColorCore.CalculateColorHelper.ColorResult
    /// </summary>
    internal static class ColorResultExtension
    {
        /// <summary>
        /// Converts the supplied Selretec.ColorCore.CalculateColorHelper.ColorResult
        /// to the generic equivalent QC.IEvaluationResult.
        /// </summary>
        public static IEvaluationResult ToEvaluationResult(this ColorResult result)
        {
            // Only the remainder after dividing by 10000 is matched, so an Id of 120045 is treated
            // as code 45; a negative Id gives a negative remainder.
            ListItemCode resultCode = (ListItemCode)(result.Id % 10000);
            switch (resultCode)
            {
                case ListItemCode.STRING_RESULT_SQAAPFAILUREVALID:
                    return new ColorAssessmentEvaluationResult(result.CharValue, false);

                case ListItemCode.STRING_RESULT_SQAAPVALID:
                    return new ColorAssessmentEvaluationResult(result.CharValue, true);

                case ListItemCode.Munsell_C_Hue:
                case ListItemCode.Munsell_D65_Hue:
                    return new StringEvaluationResult(HueConverter.GetAppliedLanguage(result.CharValue));

                case ListItemCode.Pseudo_Color:
                    return ToPseudoColoEvaluationResult(result.ResultValue);

                default:
                    // Codes without special handling are read by output type: 0 takes the numeric
                    // value, 1 takes the text value, and any other type gives a not-available
                    // result.
                    switch (result.TypeOutput)
                    {
                        case 0:
                            return ToNumericalEvaluationResult(result.ResultValue);

                        case 1:
                            return new StringEvaluationResult(result.CharValue);

                        default:
                            return new NotAvailableEvaluationResult();
                    }
            }

        }

        public static NumericalEvaluationResult ToNumericalEvaluationResult(this double resultValue)
        {
            // Since float.Epsilon is the smallest positive float, this is in effect an exact match
            // on float.MaxValue, which is treated as a calculation that did not run.
            if (Math.Abs(resultValue - float.MaxValue) < float.Epsilon)
            {
                throw new CalculationFailedApplicationException("ERROR_MESSAGE_CALC_NOT_OPERATED", "");
            }

            return new NumericalEvaluationResult(resultValue, 2);
        }

        public static StringEvaluationResult ToStringEvaluationResult(string charValue)
        {
            return new StringEvaluationResult(charValue);
        }

        private static IEvaluationResult ToPseudoColoEvaluationResult(double resultValue)
        {
            if (!ConvertRgbToColor(resultValue, out System.Drawing.Color convertedColor))
            {
                return new ErrorEvaluationResult();
            }

            return new PseudoColorEvaluationResult(convertedColor);
        }
        private static bool ConvertRgbToColor(double d, out System.Drawing.Color color)
        {
            try
            {
                // Convert.ToInt32 rounds to the nearest integer and throws on NaN or on values
                // outside the Int32 range, so the catch below turns such input into a false
                // return.
                var convertValue = Convert.ToInt32(d);
                // The integer is split as 0xRRGGBB, so 0x123456 gives blue 0x56, green 0x34 and
                // red 0x12; the masks keep each part within 0 to 255 and drop the top byte.
                var blue = convertValue & 0xff;
                var green = (convertValue & 0xff00) >> 8;
                var red = (convertValue & 0xff0000) >> 16;

                color = System.Drawing.Color.FromArgb(blue, green, red);
                return true;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message, "ConvertRgbToColor", "ColorResultExtension.cs", 802);
            }
            // The out parameter must be set on every path, so a failure yields an empty default
            // Color.
            color = new System.Drawing.Color();
            return false;
        }
    }
}
