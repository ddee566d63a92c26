/*
 * Describes the RDR exchange, which sends one RDR_MeasCondModeEnum value and reads a reply of a
 * response code followed by (int)WLS_31 reflectance values, the same reply shape as MDR_Command.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class RDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "RDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public RDR_Command() : base("RDR")
        {
            // Built first so that the foreach below, which reads the field through Recv_Ref, has
            // an array to walk.
            recv_Ref = Enumerable.Range(0, (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31).Select(_ => new PoweredFloatCommandParameter(5, 2)).ToArray();
            // The send value is added before the receive values here, unlike in MDR_Command; since
            // SendParams and RecvParams are separate lists, this ordering changes neither list.
            send_MeasCondMode = EnumCommandParameter<RDR_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
            recv_ResponseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            foreach (var parameter in Recv_Ref)
            {
                RecvParams.Add(parameter);
            }
        }

        internal string Id => "RDR";

        internal string Info => string.Empty;

        internal EnumCommandParameter<RDR_MeasCondModeEnum> Send_MeasCondMode
        {
            get
            {
                return this.send_MeasCondMode;
            }
        }

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResponseCode;
            }
        }

        internal PoweredFloatCommandParameter[] Recv_Ref
        {
            get
            {
                return this.recv_Ref;
            }
        }

        private readonly EnumCommandParameter<RDR_MeasCondModeEnum> send_MeasCondMode;

        private readonly ResponseCommandParameter recv_ResponseCode;

        private readonly PoweredFloatCommandParameter[] recv_Ref;
    }
}
