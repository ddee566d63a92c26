/*
 * Supplies a maximum count and a per-item acceptance test for item history.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IListItemHistoryFilter
    {
        Int32 MaxNum { get; }

        Boolean Available(IListItem item);
    }
}
