/*
 * Describes the "TNR" serial command, which sends two integers and reads back a response code and
 * one integer. Each value is a parameter object placed in SendParams or RecvParams and exposed
 * through a matching Send_ or Recv_ property.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class TNR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TNR_Command(DeviceFirmwareVersion version)
            : base("TNR")
        {
            // Send and reply registrations are interleaved here, but they go to separate lists.
            // The sent order is therefore EnvironmentNo then SampleNo, and the reply order is
            // ResponseCode then TargetNo.
            SendParams.Add(send_EnvironmentNo = IntCommandParameter.Create());
            RecvParams.Add(recv_ResponseCode = new StringCommandParameter(4));
            SendParams.Add(send_SampleNo = IntCommandParameter.Create());
            RecvParams.Add(recv_TargetNo = IntCommandParameter.Create());
        }

        internal string Id => CommandTable.Tnr;
        internal string Info => string.Empty;

        readonly IntCommandParameter send_EnvironmentNo;
        readonly StringCommandParameter recv_ResponseCode;
        readonly IntCommandParameter send_SampleNo;
        readonly IntCommandParameter recv_TargetNo;

        internal IntCommandParameter Send_EnvironmentNo => send_EnvironmentNo;
        internal StringCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal IntCommandParameter Send_SampleNo => send_SampleNo;
        internal IntCommandParameter Recv_TargetNo => recv_TargetNo;
    }
}
