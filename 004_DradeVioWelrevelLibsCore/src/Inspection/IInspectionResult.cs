/*
 * One inspection result: a state, a nullable date, an int named N_th, and a conversion to a DTO.
 */
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionResult
  {
    InspectionState State { get; }

    DateTimeOffset? Date { get; }

    int N_th { get; }

    IInspectionResultDTO ToDTO();
  }
}
