
/*
 * Holds the identifier of an inspection condition. InspectionExecutionResult compares the static
 * None instance by reference, and when it matches, no inspection is counted as carried out.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 点検条件
    /// </summary>
    public class InspectionConditionSetting
    {
        private string _conditionSettingID;

        public InspectionConditionSetting(string id)
        {
            this.ConditionSettingID = id;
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

        /// <summary>
        /// 点検条件無し
        /// </summary>
        public static readonly InspectionConditionSetting None = new InspectionConditionSetting(string.Empty);
    }
}
