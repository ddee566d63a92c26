/*
 * Maps an evaluation-item DTO to its domain object by testing which of three DTO interfaces it
 * implements and passing it to the matching item type's FromDTO.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public static class ISearchEvaluationFromDTOModeler
    {
        public static ISearchEvaluationItem FromDTO(ISearchEvaluationItemDTO dto)
        {
            // A null DTO maps to null rather than throwing.
            if (dto == null) { return null; }

            // Checks run in order, so a DTO implementing several of these interfaces maps by the
            // first match.
            if(dto is IStringSearchEvaluationItemDTO)
            {
                return StringSearchEvaluationItem.FromDTO(dto as IStringSearchEvaluationItemDTO);
            }

            if (dto is INumericalSearchEvaluationItemDTO)
            {
                return NumericalSearchEvaluationItem.FromDTO(dto as INumericalSearchEvaluationItemDTO);
            }

            if (dto is IJudgementSearchEvaluationItemDTO)
            {
                return JudgementSearchEvaluationItem.FromDTO(dto as IJudgementSearchEvaluationItemDTO);
            }

            // Any DTO implementing none of the three interfaces throws here.
            throw new NotImplementedException();
        }
    }
}
