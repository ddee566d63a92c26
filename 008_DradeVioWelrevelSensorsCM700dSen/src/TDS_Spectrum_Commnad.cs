using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that sends spectral reflectance data for the target at Send_TargetIndex.
    /// </summary>
    internal class TDS_Spectrum_Commnad : SerialCommandBase
    {
        private readonly ResponseCommandParameter response_responseCode_;
        /// <summary>
        /// One parameter per reflectance value; the array length sets how many values are sent.
        /// </summary>
        private readonly PoweredFloatCommandParameter[] send_reflectanceData_;
        private readonly IntCommandParameter send_targetIndex_;

        public string Id => nameof(TDS_Spectrum_Commnad);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public PoweredFloatCommandParameter[] Send_ReflectanceData => send_reflectanceData_;

        public IntCommandParameter Send_TargetIndex => send_targetIndex_;
    }
}
