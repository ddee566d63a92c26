/*
 * Extension that turns a raw inspection result into localized display text. Unlike the instrument
 * status mapping, it returns an empty string for UNKNOWN or any unlisted value.
 */
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    public static class InspectionResultEnumExtension
    {
        public static string DispString(this InspectionResultEnum param)
        {
            switch (param)
            {
                case InspectionResultEnum.PASS:
                    return TheGlobalization.Default.T(Resources.PASS);
                case InspectionResultEnum.WARNING:
                    return TheGlobalization.Default.T(Resources.WARNING);
                case InspectionResultEnum.FAIL:
                    return TheGlobalization.Default.T(Resources.FAIL);
                // SKIP shares the unconfirmed text with the None instrument status.
                case InspectionResultEnum.SKIP:
                    return TheGlobalization.Default.T(Resources.UNCONFIRMED);
                case InspectionResultEnum.UNKNOWN:
                default:
                    return string.Empty;
            }
        }
    }
}
