/*
 * Describes the USS exchange, which sends one USS_UserCalibrationStatusEnum value and reads back
 * only a response code.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class USS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "USS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public USS_Command() : base("USS")
        {
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // A caller sets the status on Send_UserCalibrationStatus before the command is run,
            // since it is the same object added here. Its type is separate from USR_Command's
            // status enum, so values moving between the two need converting.
            send_UserCalibrationStatus = EnumCommandParameter<USS_UserCalibrationStatusEnum>.Create();
            SendParams.Add(Send_UserCalibrationStatus);
        }

        public string Id => "USS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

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
