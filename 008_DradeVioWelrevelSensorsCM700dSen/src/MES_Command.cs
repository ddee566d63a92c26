/*
 * Describes the MES exchange, which sends one MES_MeasurementControlEnum value and reads back only
 * a response code.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class MES_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "MES" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public MES_Command() : base("MES")
        {
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // The send value is created before its Add because Send_MeasurementControl returns the
            // field. A caller sets the wanted value on that property before the command is run,
            // since it is the same object held in SendParams.
            send_MeasurementControl = EnumCommandParameter<MES_MeasurementControlEnum>.Create();
            SendParams.Add(Send_MeasurementControl);
        }

        internal string Id => "MES";

        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        internal EnumCommandParameter<MES_MeasurementControlEnum> Send_MeasurementControl
        {
            get
            {
                return this.send_MeasurementControl;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly EnumCommandParameter<MES_MeasurementControlEnum> send_MeasurementControl;
    }
}
