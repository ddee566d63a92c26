using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Sets the user calibration status; the only received value is the response code.
    /// </summary>
    internal class USS_Command : SerialCommandBase
    {
        public string Id => "USS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        /// <summary>
        /// Value sent to the instrument; USR_Command reads it back with its own enum type.
        /// </summary>
        public EnumCommandParameter<USS_UserCalibrationStatusEnum> Send_UserCalibrationStatus
        {
            get
            {
                return this.send_UserCalibrationStatus;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly EnumCommandParameter<USS_UserCalibrationStatusEnum> send_UserCalibrationStatus;
    }
}
