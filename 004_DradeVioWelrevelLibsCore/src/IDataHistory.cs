/*
 * A read-only record of one data change: when it happened and who made it, plus display strings
 * for the changes, the related id and the reason, and a conversion to a DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IDataHistory
  {
    DateTimeOffset UpdatedDate { get; }

    string UpdatedBy { get; }

    string DispChanges { get; }

    string DispRelatedID { get; }

    string DispReason { get; }

    IDataHistoryDTO ToIDataHistoryDTO();
  }
}
