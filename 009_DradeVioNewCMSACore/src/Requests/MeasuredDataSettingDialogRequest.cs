/*
 * Carries a replaceable MeasuredDataSetting and an IsComplete flag, which the constructor leaves
 * at its default false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class MeasuredDataSettingDialogRequest : IWelrevelRequest
    {
        public MeasuredDataSettingDialogRequest(MeasuredDataSetting setting)
        {
            MeasuredDataSetting = setting;
        }
        public MeasuredDataSetting MeasuredDataSetting { get; set; }

        public bool IsComplete { get; set; }
    }
}
