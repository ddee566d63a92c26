/*
 * Answers two questions about a ColorListItem identified by its ListItemCode: whether the item
 * depends on an observation condition at all, and whether the item's current observer and
 * illuminant are ones that code accepts. For codes also produced by the SDK tolerance mapping, the
 * accepted pairs mirror the ones used there; Diff_WI_CIE1982, for instance, needs the 2-degree
 * observer and illuminant C in both places. Items with a user-defined illuminant fail every
 * restricted code.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Stateless extension methods; both decide by ColorListItem.Id.
    /// </summary>
    public static class ColorListItemExtension
    {
        /// <summary>
        /// Returns false only for the six codes listed below and true for every other Id, including
        /// integers that match no ListItemCode member.
        /// </summary>
        public static bool IsNecessaryObservationCondition(this ColorListItem colorListItem)
        {
            // Id is an int, so each enum case is cast to int for the comparison.
            switch (colorListItem.Id)
            {
                case (int)ListItemCode.KS_Strength_Apparent:
                case (int)ListItemCode.KS_Strength_Max_Abs:
                case (int)ListItemCode.KS_Strength_Max_Abs_Wl:
                case (int)ListItemCode.KS_Strength_User:
                case (int)ListItemCode.Diff_Brightness_ISO_2470:
                case (int)ListItemCode.UvSettings:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Checks the item's observation condition against the fixed requirement of its code; codes
        /// with no requirement, and unknown Ids, return true. Example: Diff_GreyScale_2_D65 with
        /// Deg2, D65 and no user illuminant is true; switching to Deg10 makes it false.
        /// </summary>
        public static bool IsMatchObservationCondition(this ColorListItem colorListItem)
        {
            var observer = colorListItem.ObservationConditionItem.Observer;
            var illuminant = colorListItem.ObservationConditionItem.Illuminant;
            // Read once up front, so HasUserIlluminant is called even for codes that end in the
            // default case.
            var hasUserIlluminant = colorListItem.ObservationConditionItem.HasUserIlluminant();

            var isMatch = false;
            switch ((ListItemCode)colorListItem.Id)
            {
                // Each restricted case first requires that no user illuminant is set, then the
                // standard observer and/or illuminant.
                case ListItemCode.Diff_Opacity_TAPPI_T452_89:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.A;
                    break;
                case ListItemCode.Diff_Opacity_ISO_2471:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_WI_Ganz:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg10 && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_WI_CIE1982:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_WI_TAUBE:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_WI_Hunter:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_YI_ASTM_D1925:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                // The ASTM E313 and CIE tint cases test only the illuminant, so either Deg2 or
                // Deg10 passes; for example, Diff_WI_ASTM_E313_73 with Deg10 and D65 is true.
                case ListItemCode.Diff_WI_ASTM_E313_73:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_WI_ASTM_E313_98_C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_WI_ASTM_E313_98_D50:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D50;
                    break;
                case ListItemCode.Diff_WI_ASTM_E313_98_D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_YI_ASTM_E313_73:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_YI_ASTM_E313_98_C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_YI_ASTM_E313_98_D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_Tint_Ganz:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg10 && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_Tint_CIE:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_Tint_ASTM_E313_98_C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_Tint_ASTM_E313_98_D50:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D50;
                    break;
                case ListItemCode.Diff_Tint_ASTM_E313_98_D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                // Diff_GreyScale accepts illuminant C with any observer, while
                // Diff_GreyScale_2_D65 also pins the observer to Deg2.
                case ListItemCode.Diff_GreyScale:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_GreyScale_2_D65:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.KS_Strength_E_2_C:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.KS_Strength_E_10_D65:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg10 && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.Diff_StainTest_2_C:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg2 && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.Diff_StainTest_10_D65:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.Deg10 && illuminant == IlluminantEnum.D65;
                    break;
                // Codes without a listed requirement are treated as matching any condition, user
                // illuminant included.
                default:
                    isMatch = true;
                    break;
            }
            return isMatch;
        }
    }
}
