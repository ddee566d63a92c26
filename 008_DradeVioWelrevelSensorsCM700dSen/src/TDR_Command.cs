/*
 * Describes the TDR exchange, which sends two values, an integer then an enum. The reply is a
 * response code followed by (int)WLS_31 reflectance values, the same reply shape as MDR_Command
 * and RDR_Command.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDR_Command() : base("TDR")
        {
            // Created before the foreach below, which reads it through Recv_ReflectanceData and
            // would throw on a null array. Every element uses the same constructor arguments.
            recv_REFLECTANCEDATA = Enumerable.Range(0, (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31).Select(_ => new PoweredFloatCommandParameter(5, 2)).ToArray();
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            foreach (var parameter in Recv_ReflectanceData)
            {
                RecvParams.Add(parameter);
            }
            // The order of these two Add calls fixes the SendParams order, with TargetNo at index
            // 0 and MeasCondMode at index 1. A caller sets both through the Send_ properties,
            // which return the objects in the list.
            send_TargetNo = IntCommandParameter.Create();
            SendParams.Add(Send_TargetNo);
            send_MeasCondMode = EnumCommandParameter<TDR_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
        }

        public string Id => "TDR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        public PoweredFloatCommandParameter[] Recv_ReflectanceData
        {
            get
            {
                return this.recv_REFLECTANCEDATA;
            }
        }

        public IntCommandParameter Send_TargetNo
        {
            get
            {
                return this.send_TargetNo;
            }
        }

        public EnumCommandParameter<TDR_MeasCondModeEnum> Send_MeasCondMode
        {
            get
            {
                return this.send_MeasCondMode;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly PoweredFloatCommandParameter[] recv_REFLECTANCEDATA;

        private readonly IntCommandParameter send_TargetNo;

        private readonly EnumCommandParameter<TDR_MeasCondModeEnum> send_MeasCondMode;
    }
}
