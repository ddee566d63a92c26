

/*
 * Mutable pair of an inspection result and the ID of the condition it was run under.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 点検結果履歴
    /// </summary>
    public class InspectionResultHistory
    {
        /// <summary>
        /// Shared sentinel for no history. InspectionExecutionResult compares against this exact
        /// instance by reference and counts it as not inspected, and it treats any other history
        /// whose result is UNKNOWN the same way.
        /// </summary>
        public readonly static InspectionResultHistory Unknown = new InspectionResultHistory(InspectionResultEnum.UNKNOWN, string.Empty);

        private InspectionResultEnum _inspectionResult;
        private string _conditionSettingID;

        public InspectionResultHistory(InspectionResultEnum inspectionResultEnum, string conditionSettingID)
        {
            this.InspectionResult = inspectionResultEnum;
            this.ConditionSettingID = conditionSettingID;
        }

        /// <summary>
        /// 点検実行結果
        /// </summary>
        public InspectionResultEnum InspectionResult
        {
            get { return _inspectionResult; }
            set
            {
                _inspectionResult = value;
            }
        }

        /// <summary>
        /// 点検条件ID
        /// </summary>
        public string ConditionSettingID
        {
            get { return _conditionSettingID; }
            set
            {
                _conditionSettingID = value;
            }
        }
    }
}
