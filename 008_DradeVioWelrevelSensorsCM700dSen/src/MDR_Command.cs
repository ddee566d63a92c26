/*
 * Describes the MDR exchange, which sends one enum value and reads a reply of a response code
 * followed by a fixed run of reflectance values. With n equal to (int)WLS_31, RecvParams ends up
 * with n + 1 entries: the response code at index 0 and reflectance i at index i + 1.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class MDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "MDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public MDR_Command() : base("MDR")
        {
            // The array must exist before the foreach below, because Recv_Ref returns this field
            // and iterating a null array would throw. Every element is built with the same
            // arguments.
            recv_REFLECTANCEDATA = Enumerable.Range(0, (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31).Select(_ => new PoweredFloatCommandParameter(5, 2)).ToArray();
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            foreach (var parameter in Recv_Ref)
            {
                RecvParams.Add(parameter);
            }
            send_MeasCondMode = EnumCommandParameter<MDR_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
        }

        internal string Id => "MDR";

        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        internal PoweredFloatCommandParameter[] Recv_Ref
        {
            get
            {
                return this.recv_REFLECTANCEDATA;
            }
        }

        internal EnumCommandParameter<MDR_MeasCondModeEnum> Send_MeasCondMode
        {
            get
            {
                return this.send_MeasCondMode;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly PoweredFloatCommandParameter[] recv_REFLECTANCEDATA;

        private readonly EnumCommandParameter<MDR_MeasCondModeEnum> send_MeasCondMode;
    }
}
