/*
 * Pairs a result enum and an inspection type with a plain DateTime, whereas the other inspection
 * contracts use DateTimeOffset.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionResultInfo
  {
    DateTime DateTime { get; }

    InspectionResultEnum ResultEnum { get; }

    InspectionType InspectionType { get; }
  }
}
