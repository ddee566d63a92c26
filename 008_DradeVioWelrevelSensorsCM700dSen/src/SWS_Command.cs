/*
 * Describes the SWS exchange, which sends one SWS_RemoteStatusEnum value and reads back only a
 * response code.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class SWS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "SWS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public SWS_Command() : base("SWS")
        {
            // The send value is assigned and added first. Since it goes to SendParams and the
            // response code goes to RecvParams, swapping the two pairs would change neither list.
            send_RemoteStatus = EnumCommandParameter<SWS_RemoteStatusEnum>.Create();
            SendParams.Add(Send_RemoteStatus);
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
        }

        internal string Id => "SWS";

        /// <summary>
        /// This is the only non-empty Info among these command classes; the others return
        /// string.Empty.
        /// </summary>
        internal string Info => "[REMOTE COMMAND]";

        internal EnumCommandParameter<SWS_RemoteStatusEnum> Send_RemoteStatus
        {
            get
            {
                return this.send_RemoteStatus;
            }
        }

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        private readonly EnumCommandParameter<SWS_RemoteStatusEnum> send_RemoteStatus;

        private readonly ResponseCommandParameter recv_ResCode;
    }
}
