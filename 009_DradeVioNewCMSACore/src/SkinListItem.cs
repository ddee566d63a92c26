using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Column of the skin list, wrapping a list item with its display name and whether average and
    /// standard deviation may be shown.
    /// </summary>
    public class SkinListItem
    {
        public SkinListItem(IListItem item)
        {
            OriginalItem = item;
            // OriginalItem must be set first, because the name and both calculable flags are
            // derived from it.
            DisplayedName = GetDisplayedName();
            ID = item.Id;
            CanCalculateAverage = IsAverageCalculable();
            CanCalculateStandardDeviation = IsStandardDeviationCalculable();
        }

        public IListItem OriginalItem { get; }
        public string DisplayedName { get; }
        public int ID { get; }

        /// <summary>
        /// Indicates that statistical values of averages can be calculated.
        /// Typical examples of items that can not: 
        /// - Memo; users can input any value and it will be "average" and "standard deviation" meaningless.
        /// - Observation Condition; It is a label in common with measurement data, and it becomes meaningless when an index value is calculated.
        /// - HUE (no quantitative spec)
        /// </summary>
        public bool CanCalculateAverage { get; private set; }
        /// <summary>
        /// Indicates that statistical values of standard deviations can be calculated.
        /// Typical examples of items that can not: 
        /// - Memo; users can input any value and it will be "average" and "standard deviation" meaningless.
        /// - Observation Condition; It is a label in common with measurement data, and it becomes meaningless when an index value is calculated.
        /// - HUE (no quantitative spec)
        /// - ΔE2000
        /// - ITA category
        /// </summary>
        public bool CanCalculateStandardDeviation { get; private set; }

        /// <summary>
        /// Only version 1 item settings can be restored; any other version throws
        /// NotSupportedException.
        /// </summary>
        public static SkinListItem FromDTO(ISkinListItemDTO dto)
        {
            if (dto.Version == 1)
            {
                return FromDTO_V1((SkinListItemDTO_V1)dto);
            }
            throw new System.NotSupportedException();
        }

        public ISkinListItemDTO ToDTO()
        {
            return new SkinListItemDTO_V1(OriginalItem.ToIListItemDTO());
        }

        private static SkinListItem FromDTO_V1(SkinListItemDTO_V1 dto)
        {
            return new SkinListItem(IListItemModelerFromDTO.FromDTO(dto.OriginalItem, null));
        }

        /// <summary>
        /// These items get skin-specific names; all others fall back to the item's own display
        /// string.
        /// </summary>
        private string GetDisplayedName()
        {
            switch (OriginalItem.Id)
            {
                case (int)ListItemCode.DataComment:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_COMMENT");
                case (int)ListItemCode.Munsell_C_Hue:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_HUE");
                case (int)ListItemCode.Munsell_C_Value:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_VALUE");
                case (int)ListItemCode.Munsell_C_Chroma:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_CHROMA");
                case (int)ListItemCode.ColorObservationCondition:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_OBSERVATION_CONDITION");
                case (int)ListItemCode.ITA_Category:
                    return TheGlobalization.Default.T("IDS_CMSA_CORE_SKINLISTITEMNAME_ITA_CATEGORY");
                default:
                    return OriginalItem.DispString();
            }
        }

        private bool IsAverageCalculable()
        {
            // Property items and observation condition labels, and Hue, have no meaningful
            // average.
            if (OriginalItem is PropertyListItem) { return false; }
            if (OriginalItem is ColorObservationConditionListItem) { return false; }
            if (OriginalItem.Id == (int)ListItemCode.Munsell_C_Hue) { return false; }

            return true;
        }

        /// <summary>
        /// Standard deviation is stricter than average: ΔE2000 and ITA category allow an average
        /// but not a standard deviation.
        /// </summary>
        private bool IsStandardDeviationCalculable()
        {
            if (OriginalItem is PropertyListItem) { return false; }
            if (OriginalItem is ColorObservationConditionListItem) { return false; }
            if (OriginalItem.Id == (int)ListItemCode.Munsell_C_Hue) { return false; }
            if (OriginalItem.Id == (int)ListItemCode.Delta_E00) { return false; }
            if (OriginalItem.Id == (int)ListItemCode.ITA_Category) { return false; }

            return true;
        }
    }
}
