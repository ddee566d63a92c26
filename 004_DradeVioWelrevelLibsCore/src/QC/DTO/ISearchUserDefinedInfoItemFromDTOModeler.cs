/*
 * Maps a user-defined info DTO to its domain object by testing whether it is a string, numerical
 * or list-item DTO and passing it to that item type's FromDTO.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public static class ISearchUserDefinedInfoItemFromDTOModeler
    {
        public static ISearchUserDefinedInfoItem FromDTO(ISearchUserDefinedInfoItemDTO dto)
        {
            // A null DTO maps to null rather than throwing.
            if (dto == null) { return null; }

            // Checks run in order, so a DTO implementing several of these interfaces maps by the
            // first match.
            if (dto is IStringUserDefinedInfoItemDTO)
            {
                return StringUserDefinedInfoItem.FromDTO(dto as IStringUserDefinedInfoItemDTO);
            }

            if (dto is INumericalUserDefinedInfoItemDTO)
            {
                return NumericalUserDefinedInfoItem.FromDTO(dto as INumericalUserDefinedInfoItemDTO);
            }

            if (dto is IListItemUserDefinedInfoItemDTO)
            {
                return ListItemUserDefinedInfoItem.FromDTO(dto as IListItemUserDefinedInfoItemDTO);
            }

            // Any other DTO type throws here.
            throw new NotImplementedException();
        }
    }
}
