/*
 * Builds the TIR command with one send parameter, the default area as an integer, and two receive
 * parameters, the response code followed by the default limit name as a variable-length string.
 */
using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＴＩＲ-遠隔計測条件通知（ターゲット番号モード）
    /// </summary>
    internal class TIR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TIR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TIR_Command() : base("TIR")
        {
            // This is created first but added to RecvParams last; the Add calls, not the order of
            // field creation, put the limit name after the response code.
            defaultLimitName = new VariableLengthStringCommandParameter(11);
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            defaultArea = IntCommandParameter.Create();
            SendParams.Add(Send_DefaultArea);
            RecvParams.Add(Recv_DefaultLimitName);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter defaultArea;
        private readonly VariableLengthStringCommandParameter defaultLimitName;

        public string Id => "TIR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        public IntCommandParameter Send_DefaultArea => this.defaultArea;
        public VariableLengthStringCommandParameter Recv_DefaultLimitName => this.defaultLimitName;
    }
}
