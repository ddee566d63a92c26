/*
 * Describes the "USS" command, the sending side of USR: one integer, the user calibration enable
 * value, goes out, and a single response code comes back.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class USS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal USS_Command()
            : base("USS")
        {
            // The integer is the only sent value and the response code the only reply field, each
            // held in its own list.
            SendParams.Add(send_UserCalEnable = IntCommandParameter.Create());
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        internal string Id => CommandTable.Uss;
        internal string Info => string.Empty;

        readonly IntCommandParameter send_UserCalEnable;
        readonly ResponseCommandParameter recv_ResponseCode;

        internal IntCommandParameter Send_UserCalEnable => send_UserCalEnable;
        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
