/*
 * Describes the "USR" query, which sends no values and reads a response code followed by one
 * integer, the user calibration enable value, exposed through the Recv_ properties.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class USR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal USR_Command()
            : base("USR")
        {
            // Order matters here: the response code is the first reply field and UserCalEnable the
            // second.
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(recv_UserCalEnable = IntCommandParameter.Create());
        }

        internal string Id => CommandTable.Usr;
        internal string Info => string.Empty;

        readonly ResponseCommandParameter recv_ResponseCode;
        readonly IntCommandParameter recv_UserCalEnable;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal IntCommandParameter Recv_UserCalEnable => recv_UserCalEnable;
    }
}
