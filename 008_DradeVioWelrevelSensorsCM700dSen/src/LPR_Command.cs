/*
 * Describes the "LPR" exchange, which sends nothing. It reads a response code followed by one
 * integer standby transfer time. The integer is read through Recv_StandbyTransferTime, the same
 * object held in RecvParams, and this class attaches no unit to it.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class LPR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LPR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LPR_Command() : base("LPR")
        {
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_StandbyTransferTime);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// A plain IntCommandParameter, the same type LPS_Command sends, so no type conversion
        /// stands between the two.
        /// </summary>
        private readonly IntCommandParameter _standbyTransferTime = IntCommandParameter.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6984);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Recv_StandbyTransferTime => _standbyTransferTime;
    }
}
