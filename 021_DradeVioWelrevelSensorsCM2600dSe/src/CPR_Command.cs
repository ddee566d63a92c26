/*
 * Describes the CPR serial exchange, which registers no send parameters and reads back a response
 * code followed by the current measurement area and measurement mode.
 */
#region

using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定条件読み出し要求
    ///   - 要求同時に測定条件を送信する
    /// </summary>
    internal class CPR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal CPR_Command()
            : base("CPR")
        {
            // The order of these lines is the order of the reply fields: response code first, then
            // area, then mode. Swapping two lines would assign reply values to the wrong
            // parameters.
            RecvParams.Add(_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(_MeasCondArea = EnumCommandParameter<CPR_MeasCondAreaEnum>.Create());
            RecvParams.Add(_MeasCondMode = EnumCommandParameter<CPR_MeasCondModeEnum>.Create());
        }


        //response
        private readonly ResponseCommandParameter _ResponseCode;

        /// <summary>
        /// Received area value, exposed as Recv_MeasCondArea once the reply has been read.
        /// </summary>
        private readonly EnumCommandParameter<CPR_MeasCondAreaEnum> _MeasCondArea;

        private readonly EnumCommandParameter<CPR_MeasCondModeEnum> _MeasCondMode;

        #region メンバー変数

        internal string Id
        {
            get { return nameof(CPR_Command); }
        }

        internal string Info
        {
            get { return string.Empty; }
        }

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return _ResponseCode; }
        }

        internal EnumCommandParameter<CPR_MeasCondAreaEnum> Recv_MeasCondArea
        {
            get { return _MeasCondArea; }
        }

        internal EnumCommandParameter<CPR_MeasCondModeEnum> Recv_MeasCondMode
        {
            get { return _MeasCondMode; }
        }

        #endregion
    }
}
