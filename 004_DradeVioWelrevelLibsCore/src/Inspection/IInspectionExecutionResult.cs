/*
 * An instrument's inspection status, in both enum and text form. It also exposes nullable last and
 * next inspection dates, warning and in-use flags, a warning tooltip, and a method that updates
 * the status.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionExecutionResult
  {
    InspectionInstrumentStatusEnum InspectionStatus { get; }

    string InspectionStatusString { get; }

    DateTimeOffset? NextInspectionDate { get; }

    DateTimeOffset? LastInspectionDate { get; }

    bool IsWarning { get; }

    bool IsUsing { get; }

    string WarningTooltip { get; }

    void UpdateInspectionStatus();
  }
}
