/*
 * Maps each skin data type to a localized display label by looking up a resource key through the
 * default globalization instance.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core
{
    public static class SkinDataTypeEnumExtensions
    {
        public static string ToDispString(this SkinDataTypeEnum type)
        {
            switch (type)
            {
                case SkinDataTypeEnum.MeasuredSkinData:
                    return TheGlobalization.Default.T("IDS_CMSA_WPF_SKINDATA_LIST_VIEW_MEASURED_DATA_LABEL");
                case SkinDataTypeEnum.AverageData:
                    return TheGlobalization.Default.T("IDS_CMSA_WPF_SKINDATA_LIST_VIEW_AVERAGE_LABEL");
                case SkinDataTypeEnum.StandardDeviationData:
                    return TheGlobalization.Default.T("IDS_CMSA_WPF_SKINDATA_LIST_VIEW_STANDARD_DEVIATION_LABEL");
                // Any other enum value falls back to the literal, untranslated text Unknown.
                default:
                    return "Unknown";
            }
        }
    }
}
