/*
 * Defines the serial command that sets the device's measurement conditions. It sends area, mode,
 * waiting time, automatic average and manual average count, and reads back only a response code.
 * Each value is held by a readonly parameter object created once per command instance. Callers
 * fill the Send_ properties before the command goes out and check Recv_ResponseCode afterwards.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [1.6.3] 设置测量条件发送(*1) 
    /// </summary>
    internal class CPS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CPS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CPS_Command() : base("CPS")
        {
            // Receive and send parameters go into separate lists, so registering the response code
            // first does not place it ahead of the sent conditions. Within SendParams the five
            // conditions keep this order.
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_MeasCondArea);
            SendParams.Add(Send_MeasCondMode);
            SendParams.Add(Send_WaitingTime);
            SendParams.Add(Send_AutoAverage);
            SendParams.Add(Send_ManualAverageCount);
        }

        #region SerialCommand + Source Generatorによる自動生成

        private readonly ResponseCommandParameter _recv_ResponseCode_ = new ResponseCommandParameter();

        /// <summary>
        /// Area and mode use CPS-specific enum types, separate from the CPR ones returned when
        /// reading conditions back.
        /// </summary>
        private readonly EnumCommandParameter<CPS_MeasCondAreaEnum> _send_MeasCondArea_ =
            EnumCommandParameter<CPS_MeasCondAreaEnum>.Create();

        private readonly EnumCommandParameter<CPS_MeasCondModeEnum> _send_MeasCondMode_ =
            EnumCommandParameter<CPS_MeasCondModeEnum>.Create();

        /// <summary>
        /// Waiting time and both average settings are sent as plain integers, and no range is
        /// enforced here.
        /// </summary>
        private readonly IntCommandParameter _send_WaitingTime_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _send_AutoAverage_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _send_ManualAverageCount_ = IntCommandParameter.Create();

        /// <summary>
        /// Returns the same code that the constructor passes to the base class, so the two must be
        /// kept in step.
        /// </summary>
        public string Id => "CPS";

        // コマンドの説明
        public string Info => string.Empty;

        /// <summary>
        /// [Recv]応答符号
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => _recv_ResponseCode_;

        /// <summary>
        /// [Send]測定条件(測定領域)
        /// </summary>
        internal EnumCommandParameter<CPS_MeasCondAreaEnum> Send_MeasCondArea => _send_MeasCondArea_;

        /// <summary>
        /// [Send]測定条件(測定モード)
        /// </summary>
        internal EnumCommandParameter<CPS_MeasCondModeEnum> Send_MeasCondMode => _send_MeasCondMode_;

        /// <summary>
        /// [Send]待ち時間
        /// </summary>
        public IntCommandParameter Send_WaitingTime => _send_WaitingTime_;

        /// <summary>
        /// [Send]自動平均回数
        /// </summary>
        public IntCommandParameter Send_AutoAverage => _send_AutoAverage_;

        /// <summary>
        /// [Send]手動平均回数
        /// </summary>
        public IntCommandParameter Send_ManualAverageCount => _send_ManualAverageCount_;

        #endregion
    }
}
