/*
 * Extension that turns an instrument status into display text by looking up a localized resource
 * string for each status.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 点検状態
    /// </summary>
    public static class InspectionInstrumentStatus
    {
        public static string DispString(this InspectionInstrumentStatusEnum param)
        {
            switch (param)
            {
                case InspectionInstrumentStatusEnum.Pass:
                    return TheGlobalization.Default.T(Resources.PASS);
                case InspectionInstrumentStatusEnum.Warning:
                    return TheGlobalization.Default.T(Resources.WARNING);
                case InspectionInstrumentStatusEnum.Fail:
                    return TheGlobalization.Default.T(Resources.FAIL);
                case InspectionInstrumentStatusEnum.InspectionExpired:
                    return TheGlobalization.Default.T(Resources.INSPECTION_EXPIRED);
                // None and any unlisted value both show the unconfirmed text, the same text a SKIP
                // result gets in InspectionResultEnumExtension.
                default:
                case InspectionInstrumentStatusEnum.None:
                    return TheGlobalization.Default.T(Resources.UNCONFIRMED);
            }
        }
    }
}
