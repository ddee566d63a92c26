/*
 * Describes the "DPS" exchange. It sends four enum-typed display settings (data protect, list
 * indication, measure screen, target screen) and reads back only a response code. The four
 * SendParams Add calls fix the order of these settings in SendParams, so moving one changes their
 * order in the outgoing parameters. Callers set the values through the Send_ properties, which
 * return the objects registered here.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DPS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DPS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DPS_Command() : base("DPS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_DataProtect);
            SendParams.Add(Send_ListIndication);
            SendParams.Add(Send_MeasureScreenSetting);
            SendParams.Add(Send_TargetScreenSetting);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// These enums are DPS_ types, distinct from the DPR_ types that DPR_Command reads. A value
        /// read there must be converted before it can be set here.
        /// </summary>
        private readonly EnumCommandParameter<DPS_DataProtectEnum> _dataProtect = EnumCommandParameter<DPS_DataProtectEnum>.Create();

        private readonly EnumCommandParameter<DPS_ListIndicationEnum> _listIndication = EnumCommandParameter<DPS_ListIndicationEnum>.Create();

        private readonly EnumCommandParameter<DPS_MeasureScreenSettingEnum> _measureScreenSetting = EnumCommandParameter<DPS_MeasureScreenSettingEnum>.Create();

        private readonly EnumCommandParameter<DPS_TargetScreenSettingEnum> _targetScreenSetting = EnumCommandParameter<DPS_TargetScreenSettingEnum>.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6780);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<DPS_DataProtectEnum> Send_DataProtect => _dataProtect;

        public EnumCommandParameter<DPS_ListIndicationEnum> Send_ListIndication => _listIndication;

        public EnumCommandParameter<DPS_MeasureScreenSettingEnum> Send_MeasureScreenSetting => _measureScreenSetting;

        public EnumCommandParameter<DPS_TargetScreenSettingEnum> Send_TargetScreenSetting => _targetScreenSetting;
    }
}
