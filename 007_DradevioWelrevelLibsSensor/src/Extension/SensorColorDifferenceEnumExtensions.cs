/*
 * Returns the localized display name of a color-difference formula by passing a resource key to
 * TheGlobalization.Default.T. CMC_Disabled and DE1994_Disabled share the key of their enabled
 * forms, so the label does not show the disabled state. A value without a case returns an empty
 * string.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// 色差式の表示用名称を返すExtensionメソッドクラス
    /// </summary>
    public static class SensorColorDifferenceEnumExtensions
    {
        /// <summary>
        /// 表示用の色差式名称を返します
        /// </summary>
        /// <param name="e">色差式</param>
        /// <returns>表示用の色差式名称</returns>
        public static string DispString(this SensorColorDifferenceEnum e)
        {
            // An unmapped formula yields an empty label rather than an exception.
            var dispString = string.Empty;
            switch (e)
            {
                case SensorColorDifferenceEnum.DE1976:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_1976");
                    break;
                // Both CMC variants fall through to the same key, and the two DE1994 variants
                // below do the same.
                case SensorColorDifferenceEnum.CMC:
                case SensorColorDifferenceEnum.CMC_Disabled:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_CMC");
                    break;
                case SensorColorDifferenceEnum.DE1994:
                case SensorColorDifferenceEnum.DE1994_Disabled:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_1994");
                    break;
                case SensorColorDifferenceEnum.DE2000:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_2000");
                    break;
                // The resource keys for DEH, DEP, DEC and DE99o do not follow the enum member
                // names. When editing, keep each case paired with its key as written.
                case SensorColorDifferenceEnum.DEH:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_DH");
                    break;
                case SensorColorDifferenceEnum.DEP:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_DSH");
                    break;
                case SensorColorDifferenceEnum.DEC:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_DCH");
                    break;
                case SensorColorDifferenceEnum.DE99o:
                    dispString = TheGlobalization.Default.T("#T_Tolerance_DeltaE_DEOK");
                    break;
            }
            return dispString;
        }
    }
}
