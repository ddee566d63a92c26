/*
 * Converts a sensor tolerance type into the app's GroupTrait. SCI and SCE map to the
 * GroupTrait.Sci and GroupTrait.Sce members, and each multi-angle type constructs a GroupTrait
 * from the Geometry member whose name carries the same angle token and side. Physical and any
 * unlisted value both return null. Callers therefore cannot tell Physical apart from an unknown
 * type by the return value alone, and must check for null before use.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// センサ色差公式のExtensionメソッドクラス
    /// </summary>
    public static class SensorToleranceTypeEnumExtension
    {
        /// <summary>
        /// Appの色差公式情報に切り替えます（グループ情報クラスに切り替えます）
        /// </summary>
        /// <param name="myInstance">自クラスインスタンス</param>
        /// <returns>Appの色差公式情報に切り替えた値</returns>
        public static GroupTrait ConvertToGroupTrait(this SensorToleranceTypeEnum myInstance)
        {
            // Null is the fallback for the default branch and is also the explicit Physical
            // result.
            GroupTrait g = null;

            switch (myInstance)
            {
                // SCI and SCE return the predefined GroupTrait members rather than calling the
                // constructor as the multi-angle cases do.
                case SensorToleranceTypeEnum.SpecularComponent_SCI:
                    g = GroupTrait.Sci;
                    break;
                case SensorToleranceTypeEnum.SpecularComponent_SCE:
                    g = GroupTrait.Sce;
                    break;
                // Physical deliberately leaves the result null, the same value as an unmapped
                // type.
                case SensorToleranceTypeEnum.Physical:
                    g = null;
                    break;
                // Each multi-angle case copies its angle token (m15, 15, 25, 45, 75 or 110) and
                // its side (Left, Right or DP) into the Geometry name. Example:
                // MultiAngle_25_Right becomes Geo_45_25as_Right.
                case SensorToleranceTypeEnum.MultiAngle_m15_Left:
                    // Each call builds a new GroupTrait. Two calls with the same input give
                    // distinct objects, which compare equal only if GroupTrait defines its own
                    // equality.
                    g = new GroupTrait(Geometry.Geo_45_m15as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_15_Left:
                    g = new GroupTrait(Geometry.Geo_45_15as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_25_Left:
                    g = new GroupTrait(Geometry.Geo_45_25as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_45_Left:
                    g = new GroupTrait(Geometry.Geo_45_45as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_75_Left:
                    g = new GroupTrait(Geometry.Geo_45_75as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_110_Left:
                    g = new GroupTrait(Geometry.Geo_45_110as_Left);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_m15_Right:
                    g = new GroupTrait(Geometry.Geo_45_m15as_Right);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_15_Right:
                    g = new GroupTrait(Geometry.Geo_45_15as_Right);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_25_Right:
                    g = new GroupTrait(Geometry.Geo_45_25as_Right);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_45_Right:
                    g = new GroupTrait(Geometry.Geo_45_45as_Right);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_75_Right:
                    g = new GroupTrait(Geometry.Geo_45_75as_Right);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_110_Right:
                    g = new GroupTrait(Geometry.Geo_45_110as_Right);
                    break;
                // The DP group follows the same angle sequence as Left and Right, so adding an
                // angle means adding a case for all three sides.
                case SensorToleranceTypeEnum.MultiAngle_m15_DP:
                    g = new GroupTrait(Geometry.Geo_45_m15as_DP);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_15_DP:
                    g = new GroupTrait(Geometry.Geo_45_15as_DP);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_25_DP:
                    g = new GroupTrait(Geometry.Geo_45_25as_DP);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_45_DP:
                    g = new GroupTrait(Geometry.Geo_45_45as_DP);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_75_DP:
                    g = new GroupTrait(Geometry.Geo_45_75as_DP);
                    break;
                case SensorToleranceTypeEnum.MultiAngle_110_DP:
                    g = new GroupTrait(Geometry.Geo_45_110as_DP);
                    break;
                // Unlisted tolerance types fall through and return the null fallback.
                default:
                    break;
            }
            return g;
        }
    }
}
