/*
 * Defines the serial command that reads the device's current measurement conditions. It sends no
 * parameters and parses a reply made of a response code followed by area, mode, waiting time,
 * automatic average and manual average count. Each value is held by a readonly parameter object
 * created once per command instance and is read through the matching Recv_ property. CPS_Command
 * carries the same five conditions in the sending direction.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [1.6.2] 读出测量条件 
    /// </summary>
    internal class CPR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CPR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CPR_Command() : base("CPR")
        {
            // No SendParams are added, so the request carries only the command code. Reading
            // follows this list, so reordering these calls would put reply fields into the wrong
            // properties.
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_MeasCondArea);
            RecvParams.Add(Recv_MeasCondMode);
            RecvParams.Add(Recv_WaitingTime);
            RecvParams.Add(Recv_AutoAverage);
            RecvParams.Add(Recv_ManualAverageCount);
        }

        #region SerialCommand + Source Generatorによる自動生成

        private readonly ResponseCommandParameter _recv_ResponseCode_ = new ResponseCommandParameter();

        /// <summary>
        /// Area and mode are parsed into CPR-specific enum types, not the CPS ones, so a value read
        /// here has to be converted before CPS_Command can send it.
        /// </summary>
        private readonly EnumCommandParameter<CPR_MeasCondAreaEnum> _recv_MeasCondArea_ =
            EnumCommandParameter<CPR_MeasCondAreaEnum>.Create();

        private readonly EnumCommandParameter<CPR_MeasCondModeEnum> _recv_MeasCondMode_ =
            EnumCommandParameter<CPR_MeasCondModeEnum>.Create();

        /// <summary>
        /// Waiting time and both average settings are plain integers, and no range is checked here.
        /// </summary>
        private readonly IntCommandParameter _recv_WaitingTime_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_AutoAverage_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_ManualAverageCount_ = IntCommandParameter.Create();

        /// <summary>
        /// Returns the same code that the constructor passes to the base class, so the two must be
        /// kept in step.
        /// </summary>
        public string Id => "CPR";

        // コマンドの説明
        public string Info => string.Empty;

        /// <summary>
        /// [Recv]応答符号
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => _recv_ResponseCode_;

        /// <summary>
        /// [Recv]測定条件(測定領域)
        /// </summary>
        internal EnumCommandParameter<CPR_MeasCondAreaEnum> Recv_MeasCondArea => _recv_MeasCondArea_;

        /// <summary>
        /// [Recv]測定条件(測定モード)
        /// </summary>
        internal EnumCommandParameter<CPR_MeasCondModeEnum> Recv_MeasCondMode => _recv_MeasCondMode_;

        /// <summary>
        /// [Recv]待ち時間
        /// </summary>
        public IntCommandParameter Recv_WaitingTime => _recv_WaitingTime_;

        /// <summary>
        /// [Recv]自動平均回数
        /// </summary>
        public IntCommandParameter Recv_AutoAverage => _recv_AutoAverage_;

        /// <summary>
        /// [Recv]手動平均回数
        /// </summary>
        public IntCommandParameter Recv_ManualAverageCount => _recv_ManualAverageCount_;

        #endregion
    }
}
