/*
 * Translates the SDK's _CMMISDK_ToleranceType into the library's GroupTrait in three ways that
 * callers choose between. One always yields NoTrait. One knows only TOLETYPE_SPEC and
 * TOLETYPE_SCE. One also covers the Left, Right and DP angle values by wrapping a Geometry value
 * in a new GroupTrait. Each method is a single switch with no shared state, and any value it does
 * not list becomes GroupTrait.NoTrait. GroupTraitExtensions.ConvertToCMMISDKToleranceType runs the
 * other way, and its Geometry branches return the same tolerance type for every value the
 * multi-angle switch lists.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public static class CMMISDK_ToleranceTypeExtensions
    {
        /// <summary>
        /// Ignores the tolerance type entirely: every input, listed or not, gives
        /// GroupTrait.NoTrait.
        /// </summary>
        public static GroupTrait ConvertToGroupTraitForNoTraitOnly(this Dradevio.CMMISDK.API._CMMISDK_ToleranceType toleranceType)
        {
            return GroupTrait.NoTrait;
        }
        /// <summary>
        /// Only the two plain tolerance types carry a trait here: TOLETYPE_SPEC becomes
        /// GroupTrait.Sci and TOLETYPE_SCE becomes GroupTrait.Sce. All Left, Right and DP angle
        /// values fall to the default, so use ConvertToGroupTraitForMultiAngle when those must keep
        /// their meaning.
        /// </summary>
        public static GroupTrait ConvertToGroupTrait(this Dradevio.CMMISDK.API._CMMISDK_ToleranceType toleranceType)
        {
            GroupTrait groupTrait = GroupTrait.NoTrait;

            switch (toleranceType)
            {
                case _CMMISDK_ToleranceType.TOLETYPE_SPEC:
                    groupTrait = GroupTrait.Sci;
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_SCE:
                    groupTrait = GroupTrait.Sce;
                    break;
                // Any other value, including an integer cast to the enum that names no member,
                // gives NoTrait without an error.
                default:
                    groupTrait = GroupTrait.NoTrait;
                    break;
            }
            return groupTrait;
        }

        /// <summary>
        /// Each listed tolerance type picks one Geometry value by side (Left, Right or DP) and by
        /// angle. No Left -15 or Left 15 member appears, so TOLETYPE_SPEC and TOLETYPE_SCE fill
        /// those two Left slots, and the reverse conversion sends those geometries back to SPEC and
        /// SCE. Example: TOLETYPE_R_ANGLE_45 gives a trait on Geo_45_45as_Right, which converts
        /// back to TOLETYPE_R_ANGLE_45.
        /// </summary>
        public static GroupTrait ConvertToGroupTraitForMultiAngle(this Dradevio.CMMISDK.API._CMMISDK_ToleranceType toleranceType)
        {
            GroupTrait groupTrait = GroupTrait.NoTrait;

            switch (toleranceType)
            {
                // Left
                case _CMMISDK_ToleranceType.TOLETYPE_SPEC:
                    // In this method SPEC means the Left -15 geometry, unlike ConvertToGroupTrait,
                    // where it means Sci.
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_m15as_Left);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_SCE:
                    // Likewise SCE stands for the Left 15 geometry here.
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_15as_Left);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_25:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_25as_Left);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_45:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_45as_Left);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_75:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_75as_Left);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_110:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_110as_Left);
                    break;
                // Right                            
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_M15:
                    // The Right side has its own R_ANGLE members for all six angles, starting at
                    // -15.
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_m15as_Right);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_15:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_15as_Right);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_25:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_25as_Right);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_45:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_45as_Right);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_75:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_75as_Right);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_110:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_110as_Right);
                    break;
                // DP                            
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_M15:
                    // The DP side mirrors the Right side's six angles with DP_ANGLE members.
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_m15as_DP);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_15:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_15as_DP);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_25:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_25as_DP);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_45:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_45as_DP);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_75:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_75as_DP);
                    break;
                case _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_110:
                    groupTrait = new GroupTrait(DradeVio.Welrevel.Libs.Core.Property.Geometry.Geo_45_110as_DP);
                    break;
                // Any value not listed above yields NoTrait, the same fallback the other two
                // methods use.
                default:
                    groupTrait = GroupTrait.NoTrait;
                    break;
            }
            return groupTrait;
        }
    }
}
