/*
 * Builds a TDS request that sends an array of reflectance float parameters followed by a target
 * index, and reads back one response code. The array length comes from an enum value, and each
 * element is appended to SendParams on its own before the index.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TDS_Spectrum_Commnad : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDS_Spectrum_Commnad() : base("TDS")
        {
            // Enumerable.Range(0, n) yields n items, so there is one parameter per unit of
            // WLS_31's integer value, and Select runs the lambda once per item, making each
            // element a distinct object.
            send_reflectanceData_ = Enumerable.Range(0, (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31).Select(_ => new PoweredFloatCommandParameter(5, 2)).ToArray();
            response_responseCode_ = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Reflectance values go out before the target index, whereas the other TDS commands
            // send the index first.
            foreach (var parameter in Send_ReflectanceData)
            {
                SendParams.Add(parameter);
            }
            send_targetIndex_ = IntCommandParameter.Create();
            SendParams.Add(Send_TargetIndex);
        }

        private readonly ResponseCommandParameter response_responseCode_;
        private readonly PoweredFloatCommandParameter[] send_reflectanceData_;
        private readonly IntCommandParameter send_targetIndex_;

        public string Id => nameof(TDS_Spectrum_Commnad);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public PoweredFloatCommandParameter[] Send_ReflectanceData => send_reflectanceData_;

        public IntCommandParameter Send_TargetIndex => send_targetIndex_;
    }
}
