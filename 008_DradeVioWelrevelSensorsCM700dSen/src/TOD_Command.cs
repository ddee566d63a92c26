using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＴＯＤ-通信動作モード解除
    /// </summary>
    internal class TOD_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TOD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TOD_Command() : base("TOD")
        {
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            defaultArea = IntCommandParameter.Create();
            SendParams.Add(Send_DefaultArea);
        }

        private readonly ResponseCommandParameter responseCode;
        private readonly IntCommandParameter defaultArea;

        /// <summary>
        /// Command that leaves remote operation mode. It sends only an integer area, with no
        /// conditions.
        /// </summary>
        public string Id => "TOD";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        /// <summary>
        /// This area is typed as a plain integer, while TOS uses TOS_DefaultAreaEnum for its area.
        /// </summary>
        public IntCommandParameter Send_DefaultArea => this.defaultArea;
    }
}
