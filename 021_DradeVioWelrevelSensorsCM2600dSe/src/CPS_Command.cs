/*
 * Describes the CPS serial exchange, which sends a measurement area and a measurement mode and
 * reads back a response code.
 */
#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定条件変更要求
    ///  - 測定条件を変更する
    /// </summary>
    internal class CPS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal CPS_Command()
            : base("CPS")
        {
            // The response-code line between the two sends goes to RecvParams, so SendParams still
            // holds area first and mode second.
            SendParams.Add(_MeasCondArea = EnumCommandParameter<CPS_MeasCondAreaEnum>.Create());
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
            SendParams.Add(_MeasCondMode = EnumCommandParameter<CPS_MeasCondModeEnum>.Create());
        }

        // request
        private readonly EnumCommandParameter<CPS_MeasCondAreaEnum> _MeasCondArea;

        //response
        private readonly ResponseCommandParameter _ResponseCode;

        /// <summary>
        /// Although it sits under the response heading, this field is registered in SendParams and
        /// exposed as Send_MeasCondMode.
        /// </summary>
        private readonly EnumCommandParameter<CPS_MeasCondModeEnum> _MeasCondMode;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(CPS_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        internal EnumCommandParameter<CPS_MeasCondAreaEnum> Send_MeasCondArea
        {
            get { return _MeasCondArea; }
        }

        #endregion

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }

        internal EnumCommandParameter<CPS_MeasCondModeEnum> Send_MeasCondMode
        {
            get { return _MeasCondMode; }
        }
    }
}
