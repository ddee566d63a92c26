/*
 * Wraps a list item under a name for searches and converts itself to a DTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface ISearchEvaluationItem
    {
        String Name { get; }

        IListItem OriginalItem { get;}

        ISearchEvaluationItemDTO ToISearchEvaluationDTO();
    }
}
