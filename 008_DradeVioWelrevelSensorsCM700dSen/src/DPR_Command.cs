/*
 * Describes the "DPR" exchange, which sends nothing of its own. It reads a response code followed
 * by four enum-typed display settings: data protect, list indication, measure screen and target
 * screen. Each setting has its own enum type, and the order of the Add calls fixes the order the
 * settings hold in RecvParams. Callers read the values through the Recv_ properties, which return
 * the very objects registered here.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DPR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DPR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DPR_Command() : base("DPR")
        {
            // C# runs field initializers before the base constructor, so every Recv_ getter
            // already returns a non-null object when this body adds it.
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_DataProtect);
            RecvParams.Add(Recv_ListIndication);
            RecvParams.Add(Recv_MeasureScreenSetting);
            RecvParams.Add(Recv_TargetScreenSetting);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly EnumCommandParameter<DPR_DataProtectEnum> _dataProtect = EnumCommandParameter<DPR_DataProtectEnum>.Create();

        private readonly EnumCommandParameter<DPR_ListIndicationEnum> _listIndication = EnumCommandParameter<DPR_ListIndicationEnum>.Create();

        private readonly EnumCommandParameter<DPR_MeasureScreenSettingEnum> _measureScreenSetting = EnumCommandParameter<DPR_MeasureScreenSettingEnum>.Create();

        private readonly EnumCommandParameter<DPR_TargetScreenSettingEnum> _targetScreenSetting = EnumCommandParameter<DPR_TargetScreenSettingEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6734);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<DPR_DataProtectEnum> Recv_DataProtect => _dataProtect;

        public EnumCommandParameter<DPR_ListIndicationEnum> Recv_ListIndication => _listIndication;

        public EnumCommandParameter<DPR_MeasureScreenSettingEnum> Recv_MeasureScreenSetting => _measureScreenSetting;

        public EnumCommandParameter<DPR_TargetScreenSettingEnum> Recv_TargetScreenSetting => _targetScreenSetting;
    }
}
