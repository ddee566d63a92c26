using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Observation condition rules for quality-control list items, keyed by the item's numeric Id.
    /// </summary>
    public static class ColorListItemExtension
    {
        /// <summary>
        /// Returns false for the listed strength, paper colour, brightness and UV items, which do
        /// not depend on an observer or illuminant; every other Id, including unknown ones, returns
        /// true.
        /// </summary>
        public static bool IsNecessaryObservationCondition(this ColorListItem colorListItem)
        {
            switch (colorListItem.Id)
            {
                case (int)ListItemCode.DSrStrengthApp:
                case (int)ListItemCode.DsStrengthMax:
                case (int)ListItemCode.DsPaperColor:
                case (int)ListItemCode.DsStrength:
                case (int)ListItemCode.IsoBrightness:
                case (int)ListItemCode.UV:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Tells whether the item's observation condition is one its index is defined for; items
        /// without a rule here always match.
        /// </summary>
        public static bool IsMatchObservationCondition(this ColorListItem colorListItem)
        {
            var observer = colorListItem.ObservationConditionItem.Observer;
            var illuminant = colorListItem.ObservationConditionItem.Illuminant;
            // A user-defined illuminant never matches any restricted item, whatever the observer
            // and illuminant values read above.
            var hasUserIlluminant = colorListItem.ObservationConditionItem.HasUserIlluminant();

            var isMatch = false;
            // Each restricted item should agree with the pair that ConvertToListItemCode requires
            // for it, or an item could be produced and then rejected.
            switch ((ListItemCode)colorListItem.Id)
            {
                case ListItemCode.OFTENASIN:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.A;
                    break;
                case ListItemCode.OFTENCSIN:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.WIASTME313:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTen && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.WINBS:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.WITaube:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.WIHunter:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.YINBS:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                // Only the illuminant is checked, so both observers match with D65.
                case ListItemCode.WIASTM313:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.WIASTME313C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.WIASTME313D50:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D50;
                    break;
                case ListItemCode.WIASTME313D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.YIASTM313:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.YIASTME313C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.YIASTME313D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.TintASTME313:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTen && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.TintASTM313:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.TintASTME313C:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.TintASTME313D50:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D50;
                    break;
                case ListItemCode.TintASTME313D65:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.GrayScaleSN:
                    isMatch = !hasUserIlluminant && illuminant == IlluminantEnum.C;
                    break;
                // Requires the 2 degree observer, while the C grayscale item above accepts any
                // observer.
                case ListItemCode.GrayScaleE313:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.DSRSTRENGTHDE:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.DSRSTRENGTHDE10:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTen && illuminant == IlluminantEnum.D65;
                    break;
                case ListItemCode.StainTestWhOffset:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTwo && illuminant == IlluminantEnum.C;
                    break;
                case ListItemCode.StainTestOffWh:
                    isMatch = !hasUserIlluminant && observer == ObserverEnum.ObserverTen && illuminant == IlluminantEnum.D65;
                    break;
                // Items with no listed restriction match under any condition, a user illuminant
                // included.
                default:
                    isMatch = true;
                    break;
            }
            return isMatch;
        }
    }
}
