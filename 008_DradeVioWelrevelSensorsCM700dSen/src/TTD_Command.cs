using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that sets the default area for one target number.
    /// </summary>
    internal class TTD_Command : SerialCommandBase
    {
        private readonly ResponseCommandParameter response_responseCode_;
        private readonly IntCommandParameter send_targetNo_;
        /// <summary>
        /// Sent as a plain integer, while the property command sends its area as an enum.
        /// </summary>
        private readonly IntCommandParameter send_defaultArea_;

        public string Id => nameof(TTD_Command);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public IntCommandParameter Send_TargetNo => send_targetNo_;

        public IntCommandParameter Send_DefaultArea => send_defaultArea_;
    }
}
