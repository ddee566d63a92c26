/*
 * Converts a GroupTrait back into the SDK's _CMMISDK_ToleranceType, reversing the values produced
 * by ConvertToGroupTrait and ConvertToGroupTraitForMultiAngle. The trait is first tested against
 * GroupTrait.Sci and GroupTrait.Sce. If it matches neither and its Properties is non-null, its
 * Property is compared against eighteen Geometry values in turn, and the first match decides.
 * Anything that matches nothing comes out as TOLETYPE_SPEC.
 */
using System;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public static class GroupTraitExtensions
    {
        public static _CMMISDK_ToleranceType ConvertToCMMISDKToleranceType(this GroupTrait groupTrait)
        {
            // TOLETYPE_SPEC doubles as the fallback. A trait that is neither Sci nor Sce and has
            // null Properties, or a Property outside the eighteen Geometry values, also returns
            // it. A SPEC result therefore does not by itself show that the input was Sci.
            _CMMISDK_ToleranceType toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;

            // Sci and Sce are tested with Equals before any Property lookup, so a trait equal to
            // either never reaches the Geometry comparisons.
            if (GroupTrait.Sci.Equals(groupTrait))
            {
                toleranceType      = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
            }
            else if (GroupTrait.Sce.Equals(groupTrait))
            {
                toleranceType      = _CMMISDK_ToleranceType.TOLETYPE_SCE;
            }
            else
            {
                // The Geometry comparisons read Property only when Properties is non-null;
                // otherwise the fallback SPEC is kept.
                if (groupTrait.Properties != null)
                {
                    // Multi-angle - DP
                    if(Geometry.Geo_45_m15as_DP == groupTrait.Property)
                    {
                        // DP geometries come back as the DP_ANGLE members, each angle to the
                        // member with the same angle in its name.
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_M15;
                    }
                    else if (Geometry.Geo_45_15as_DP == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_15;
                    }
                    else if (Geometry.Geo_45_25as_DP == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_25;
                    }
                    else if (Geometry.Geo_45_45as_DP == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_45;
                    }
                    else if (Geometry.Geo_45_75as_DP == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_75;
                    }
                    else if (Geometry.Geo_45_110as_DP == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_DP_ANGLE_110;
                    }
                    // Multi-angle - Left
                    else if (Geometry.Geo_45_m15as_Left == groupTrait.Property)
                    {
                        // Left -15 and Left 15 return SPEC and SCE, matching how
                        // ConvertToGroupTraitForMultiAngle produced them. The remaining Left
                        // angles use L_ANGLE members.
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                    }
                    else if (Geometry.Geo_45_15as_Left == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SCE;
                    }
                    else if (Geometry.Geo_45_25as_Left == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_25;
                    }
                    else if (Geometry.Geo_45_45as_Left == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_45;
                    }
                    else if (Geometry.Geo_45_75as_Left == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_75;
                    }
                    else if (Geometry.Geo_45_110as_Left == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_L_ANGLE_110;
                    }
                    // Multi-angle - Right
                    else if (Geometry.Geo_45_m15as_Right == groupTrait.Property)
                    {
                        // Right geometries return R_ANGLE members from -15 through 110. Example: a
                        // trait whose Property is Geo_45_110as_Right returns TOLETYPE_R_ANGLE_110.
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_M15;
                    }
                    else if (Geometry.Geo_45_15as_Right == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_15;
                    }
                    else if (Geometry.Geo_45_25as_Right == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_25;
                    }
                    else if (Geometry.Geo_45_45as_Right == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_45;
                    }
                    else if (Geometry.Geo_45_75as_Right == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_75;
                    }
                    else if (Geometry.Geo_45_110as_Right == groupTrait.Property)
                    {
                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_R_ANGLE_110;
                    }
                }
            }
            return toleranceType;
        }
    }
}
