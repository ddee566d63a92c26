/*
 * Builds the parameter layout for a TDS request that carries colorimetric data: one response code
 * is read back and eleven values are sent. The constructor creates each parameter object once and
 * registers it in the base class's RecvParams or SendParams collection. The public properties
 * return those same registered objects, so a value set through a property is the value held in the
 * collection. The other TDS commands share the "TDS" command string and differ only in the
 * parameters they register.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TDS_Colorimetric_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDS_Colorimetric_Command() : base("TDS")
        {
            // The six light colour values are created here, ahead of their Add calls further down,
            // because each Send_ property just returns its field and adding it before assignment
            // would register null.
            send_light1ColorValue1_ = new PoweredFloatCommandParameter(6, 2);
            send_light1ColorValue2_ = new PoweredFloatCommandParameter(6, 2);
            send_light1ColorValue3_ = new PoweredFloatCommandParameter(6, 2);
            send_light2ColorValue1_ = new PoweredFloatCommandParameter(6, 2);
            send_light2ColorValue2_ = new PoweredFloatCommandParameter(6, 2);
            send_light2ColorValue3_ = new PoweredFloatCommandParameter(6, 2);
            // The response code is the only receive parameter.
            response_responseCode_ = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Send parameters are appended in this order: target index, colour space, the three
            // light 1 values, the three light 2 values, observer, then the two illuminants.
            send_targetIndex_ = IntCommandParameter.Create();
            SendParams.Add(Send_TargetIndex);
            send_dispCondColorSpace_ = EnumCommandParameter<TDS_DispCondColorSpaceEnum>.Create();
            SendParams.Add(Send_DispCondColorSpace);
            SendParams.Add(Send_Light1ColorValue1);
            SendParams.Add(Send_Light1ColorValue2);
            SendParams.Add(Send_Light1ColorValue3);
            SendParams.Add(Send_Light2ColorValue1);
            SendParams.Add(Send_Light2ColorValue2);
            SendParams.Add(Send_Light2ColorValue3);
            send_dispCondObs_ = EnumCommandParameter<TDS_DispCondObsEnum>.Create();
            SendParams.Add(Send_DispCondObs);
            send_dispCondIll1_ = EnumCommandParameter<TDS_DispCondIllEnum>.Create();
            SendParams.Add(Send_DispCondIll1);
            // Ill1 and Ill2 share TDS_DispCondIllEnum but are separate objects, so each holds its
            // own value.
            send_dispCondIll2_ = EnumCommandParameter<TDS_DispCondIllEnum>.Create();
            SendParams.Add(Send_DispCondIll2);
        }

        /// <summary>
        /// All fields are readonly and assigned only in the constructor, so the objects in the
        /// parameter collections stay the ones the properties return.
        /// </summary>
        private readonly ResponseCommandParameter response_responseCode_;
        private readonly IntCommandParameter send_targetIndex_;
        private readonly EnumCommandParameter<TDS_DispCondColorSpaceEnum> send_dispCondColorSpace_;

        private readonly PoweredFloatCommandParameter send_light1ColorValue1_;
        private readonly PoweredFloatCommandParameter send_light1ColorValue2_;
        private readonly PoweredFloatCommandParameter send_light1ColorValue3_;

        private readonly PoweredFloatCommandParameter send_light2ColorValue1_;
        private readonly PoweredFloatCommandParameter send_light2ColorValue2_;
        private readonly PoweredFloatCommandParameter send_light2ColorValue3_;

        private readonly EnumCommandParameter<TDS_DispCondObsEnum> send_dispCondObs_;
        private readonly EnumCommandParameter<TDS_DispCondIllEnum> send_dispCondIll1_;
        private readonly EnumCommandParameter<TDS_DispCondIllEnum> send_dispCondIll2_;

        /// <summary>
        /// Id is the class name taken through nameof, so it tells the TDS commands apart even
        /// though they share the command string.
        /// </summary>
        public string Id => nameof(TDS_Colorimetric_Command);

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => response_responseCode_;

        public IntCommandParameter Send_TargetIndex => send_targetIndex_;

        public EnumCommandParameter<TDS_DispCondColorSpaceEnum> Send_DispCondColorSpace => send_dispCondColorSpace_;

        public PoweredFloatCommandParameter Send_Light1ColorValue1 => send_light1ColorValue1_;

        public PoweredFloatCommandParameter Send_Light1ColorValue2 => send_light1ColorValue2_;

        public PoweredFloatCommandParameter Send_Light1ColorValue3 => send_light1ColorValue3_;

        public PoweredFloatCommandParameter Send_Light2ColorValue1 => send_light2ColorValue1_;

        public PoweredFloatCommandParameter Send_Light2ColorValue2 => send_light2ColorValue2_;

        public PoweredFloatCommandParameter Send_Light2ColorValue3 => send_light2ColorValue3_;

        public EnumCommandParameter<TDS_DispCondObsEnum> Send_DispCondObs => send_dispCondObs_;

        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll1 => send_dispCondIll1_;

        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll2 => send_dispCondIll2_;
    }
}
