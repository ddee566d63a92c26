/*
 * Describes the "LPS" exchange. It sends one integer standby transfer time and reads back only a
 * response code. Before the command is used, callers set Send_StandbyTransferTime, which returns
 * the object registered in SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class LPS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LPS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LPS_Command() : base("LPS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_StandbyTransferTime);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// Nothing in this class bounds the integer, so any range limit has to come from
        /// IntCommandParameter or from the caller.
        /// </summary>
        private readonly IntCommandParameter _standbyTransferTime = IntCommandParameter.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7040);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Send_StandbyTransferTime => _standbyTransferTime;
    }
}
