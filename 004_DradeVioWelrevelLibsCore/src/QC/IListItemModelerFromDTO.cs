/*
 * Turns a list-item DTO into its runtime list-item object. It tests the DTO against each DTO
 * interface in a fixed order and hands the cast DTO to the static FromDTO of the matching item
 * class. A null DTO gives null. A DTO matching none of the interfaces throws
 * InvalidReadDataApplicationException with an empty message.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public static class IListItemModelerFromDTO
    {
        /// <summary>
        /// The first matching interface wins, so a DTO implementing more than one of these
        /// interfaces is built by the earliest branch; reordering the checks can change which item
        /// class a stored record becomes.
        /// </summary>
        public static IListItem FromDTO(IListItemDTO dto, UserDefinedInformationList userDef = null)
        {
            if (dto == null)
            {
                // A missing DTO is returned as null here, whereas the per-class FromDTO methods,
                // such as KsListItem.FromDTO, throw on null.
                return null;
            }
            else if (dto is IColorListItemDTO)
            {
                return ColorListItem.FromDTO(dto as IColorListItemDTO);
            }
            else if (dto is IMultiConditionColorListItemDTO)
            {
                return MultiConditionColorListItem.FromDTO(dto as IMultiConditionColorListItemDTO);
            }
            else if (dto is IPropertyListItemDTO)
            {
                return PropertyListItem.FromDTO(dto as IPropertyListItemDTO);
            }
            else if (dto is ISpectralListItemDTO)
            {
                return SpectralListItem.FromDTO(dto as ISpectralListItemDTO);
            }
            else if (dto is IJudgeListItemDTO)
            {
                return JudgeListItem.FromDTO(dto as IJudgeListItemDTO);
            }
            else if (dto is IPhysicalListItemDTO)
            {
                return PhysicalListItem.FromDTO(dto as IPhysicalListItemDTO);
            }
            else if (dto is IKsListItemDTO)
            {
                return KsListItem.FromDTO(dto as IKsListItemDTO);
            }
            else if (dto is IGroupTraitListItemDTO)
            {
                return GroupTraitListItem.FromDTO(dto as IGroupTraitListItemDTO);
            }
            else if (dto is DTO.IUserEquationListItemDTO)
            {
                return UserEquationListItem.FromDTO(dto as DTO.IUserEquationListItemDTO);
            }
            else if (dto is DTO.IColorObservationConditionListItemDTO)
            {
                return ColorObservationConditionListItem.FromDTO(dto as DTO.IColorObservationConditionListItemDTO);
            }
            else if(dto is DTO.ITargetNameListItemDTO)
            {
                return TargetNameListItem.FromDTO(dto as DTO.ITargetNameListItemDTO);
            }
            else if (dto is DTO.IUserDefInfoListItemDTO)
            {
                // This is the only branch that uses userDef, which stays null unless the caller
                // supplies it.
                return UserDefInfoListItem.FromDTO(dto as DTO.IUserDefInfoListItemDTO, userDef);
            }
            else if (dto is DTO.ISignalColorListItemDTO)
            {
                return SignalColorListItem.FromDTO(dto as DTO.ISignalColorListItemDTO);
            }
            else if (dto is DTO.IAutoAdjustListItemDTO)
            {
                return AutoAdjustListItem.FromDTO(dto as DTO.IAutoAdjustListItemDTO);
            }
            else if (dto is DTO.IDataTagListItemDTO)
            {
                return DataTagListItem.FromDTO(dto as DTO.IDataTagListItemDTO);
            }

            // Reached only when no branch matched.
            throw new InvalidReadDataApplicationException("");
        }
    }
}
