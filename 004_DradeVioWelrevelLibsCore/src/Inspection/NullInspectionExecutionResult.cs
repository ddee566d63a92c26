/*
 * Fixed-value implementation of an execution result: every property returns a constant, and
 * UpdateInspectionStatus does nothing.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 点検実行結果なし
    /// </summary>
    public class NullInspectionExecutionResult : IInspectionExecutionResult
    {
        /// <summary>
        /// Single shared instance; the class holds no state, so one copy serves every caller.
        /// </summary>
        public static readonly NullInspectionExecutionResult Instance = new NullInspectionExecutionResult();

        public InspectionInstrumentStatusEnum InspectionStatus
        {
            get { return InspectionInstrumentStatusEnum.None; }
        }

        public DateTimeOffset? NextInspectionDate
        {
            get { return null; }
        }

        public DateTimeOffset? LastInspectionDate
        {
            get { return null; }
        }

        /// <summary>
        /// Reports no warning even though the status is None, which InspectionExecutionResult flags
        /// as a warning.
        /// </summary>
        public bool IsWarning
        {
            get { return false; }
        }

        public bool IsUsing
        {
            get { return false; }
        }

        /// <summary>
        /// Still localized, so it shows the unconfirmed text rather than an empty string.
        /// </summary>
        public string InspectionStatusString
        {
            get { return InspectionInstrumentStatus.DispString(InspectionStatus); }
        }

        public string WarningTooltip
        {
            get { return string.Empty; }
        }

        public void UpdateInspectionStatus()
        {
        }
    }
}
