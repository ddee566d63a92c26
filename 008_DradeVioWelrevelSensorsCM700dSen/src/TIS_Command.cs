/*
 * Builds the TIS command: the response code is received, and two integers are sent, the default
 * area followed by the default limit name. TIR reads the limit name back as a variable-length
 * string, while this command sends it as an integer.
 */
using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＴＩＳ-遠隔計測条件設定（ターゲット番号モード）
    /// </summary>
    internal class TIS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TIS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TIS_Command() : base("TIS")
        {
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Each field is assigned just before its Add, since the Send_ property returns the
            // field and would otherwise add null.
            defaultArea = IntCommandParameter.Create();
            SendParams.Add(Send_DefaultArea);
            defaultLimitName = IntCommandParameter.Create();
            SendParams.Add(Send_DefaultLimitName);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter defaultArea;
        private readonly IntCommandParameter defaultLimitName;

        public string Id => "TIS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        public IntCommandParameter Send_DefaultArea => this.defaultArea;
        public IntCommandParameter Send_DefaultLimitName => this.defaultLimitName;
    }
}
