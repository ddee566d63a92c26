/*
 * Builds a TTD request that sends a target number and a default area as two integers and reads
 * back one response code.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TTD_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TTD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TTD_Command() : base("TTD")
        {
            // Each parameter is created right before it is added, so no property is null when
            // appended.
            response_responseCode_ = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // The target number is sent before the default area.
            send_targetNo_ = IntCommandParameter.Create();
            SendParams.Add(Send_TargetNo);
            send_defaultArea_ = IntCommandParameter.Create();
            SendParams.Add(Send_DefaultArea);
        }

        private readonly ResponseCommandParameter response_responseCode_;
        private readonly IntCommandParameter send_targetNo_;
        private readonly IntCommandParameter send_defaultArea_;

        public string Id => nameof(TTD_Command);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public IntCommandParameter Send_TargetNo => send_targetNo_;

        public IntCommandParameter Send_DefaultArea => send_defaultArea_;
    }
}
