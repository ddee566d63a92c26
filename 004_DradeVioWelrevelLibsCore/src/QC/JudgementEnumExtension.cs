/*
 * Turns each Judgement value into localized display text by looking up a fixed key through
 * TheGlobalization.Default.T. Any value other than the four handled ones throws ArgumentException
 * instead of returning fallback text.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class JudgementEnumExtension
    {
        public static string DispString(this Judgement judgement)
        {
            switch (judgement)
            {
                case Judgement.NotApplicable:
                    return TheGlobalization.Default.T("#HC*XXXXX_INDICATE_NO_NEED_TO_PASS");
                case Judgement.OK:
                    return TheGlobalization.Default.T("#HC*XXXXX_MANUAL_QUALIFIED");
                case Judgement.Warning:
                    return TheGlobalization.Default.T("#HC*XXXXX_OK_MANUAL_CALUCULATION");
                case Judgement.NG:
                    return TheGlobalization.Default.T("#HC*XXXXX_MANUAL_NG");
                default:
                    throw new ArgumentException("Unsupported judgement");
            }
        }
    }
}
