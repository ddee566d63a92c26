/*
 * Flags that name which parts of the data a revision changed. Each value is a separate bit, so
 * DataTag | Tolerance is 5.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core
{
  [Flags]
  public enum RevisionContents
  {
    None = 0,
    DataTag = 1,
    AdditionalInfo = 2,
    Tolerance = 4,
    SampleMeasurementCondition = 8,
    VisualJudgement = 16, // 0x00000010
    DataName = 32, // 0x00000020
  }
}
