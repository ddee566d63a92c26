/*
 * Describes the USR exchange, which sends nothing and reads a response code followed by one
 * USR_UserCalibrationStatusEnum value.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class USR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "USR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public USR_Command() : base("USR")
        {
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Added after the response code, so it sits at index 1 of RecvParams. Its enum type
            // differs from the USS_UserCalibrationStatusEnum that USS_Command sends, so passing a
            // value read here to USS_Command needs a conversion between the two types.
            recv_UserCalibrationStatus = EnumCommandParameter<USR_UserCalibrationStatusEnum>.Create();
            RecvParams.Add(Recv_UserCalibrationStatus);
        }

        public string Id => "USR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        public EnumCommandParameter<USR_UserCalibrationStatusEnum> Recv_UserCalibrationStatus
        {
            get
            {
                return this.recv_UserCalibrationStatus;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly EnumCommandParameter<USR_UserCalibrationStatusEnum> recv_UserCalibrationStatus;
    }
}
