/*
 * Describes the STR serial command, which has no send values. Its reply is read into seven fields
 * in registration order: a response code, two enum states, a 12-character string, then three
 * integer counts. The firmware version passed to the constructor is not read by the code shown.
 * Callers read each parsed field through its `Recv_` property.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal class STR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal STR_Command(DeviceFirmwareVersion version)
            : base("STR")
        {
            // The response code comes first, ahead of every status value.
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
            // The two enum fields follow directly after the response code, in this order.
            RecvParams.Add(recv_LuminanceExistence = EnumCommandParameter<STR_LuminanceExistenceEnum>.Create());
            RecvParams.Add(recv_VoltageState = EnumCommandParameter<STR_VoltageStateEnum>.Create());
            // A fixed string field constructed with 12.
            RecvParams.Add(recv_WhiteCalibrationExistence = new StringCommandParameter(12));
            // The three count fields come last, read as integers in maximum, measurement, standard
            // order.
            RecvParams.Add(recv_MaximumDataCount = IntCommandParameter.Create());
            RecvParams.Add(recv_MeasurementDataCount = IntCommandParameter.Create());
            RecvParams.Add(recv_StandardDataCount = IntCommandParameter.Create());
        }

        private readonly ResponseCommandParameter recv_ResponseCode;
        private readonly EnumCommandParameter<STR_LuminanceExistenceEnum> recv_LuminanceExistence;
        private readonly EnumCommandParameter<STR_VoltageStateEnum> recv_VoltageState;
        private readonly StringCommandParameter recv_WhiteCalibrationExistence;
        private readonly IntCommandParameter recv_MaximumDataCount;
        private readonly IntCommandParameter recv_MeasurementDataCount;
        private readonly IntCommandParameter recv_StandardDataCount;

        internal string Id => "120";
        internal string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal EnumCommandParameter<STR_LuminanceExistenceEnum> Recv_LuminanceExistence => recv_LuminanceExistence;
        internal EnumCommandParameter<STR_VoltageStateEnum> Recv_VoltageState => recv_VoltageState;
        internal StringCommandParameter Recv_WhiteCalibrationExistence => recv_WhiteCalibrationExistence;
        internal IntCommandParameter Recv_MaximumDataCount => recv_MaximumDataCount;
        internal IntCommandParameter Recv_MeasurementDataCount => recv_MeasurementDataCount;
        internal IntCommandParameter Recv_StandardDataCount => recv_StandardDataCount;
    }
}
