/*
 * Holds a named user-defined information record used in searches, lets that record be updated, and
 * converts to a DTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface ISearchUserDefinedInfoItem
    {
        String Name { get; }

        UserDefinedInformationRecord Record { get; }

        void UpdateRecord(UserDefinedInformationRecord record);

        ISearchUserDefinedInfoItemDTO ToISearchUserDefinedInfoItemDTO();
    }
}
