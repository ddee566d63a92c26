/*
 * Builds the TDR exchange on SerialCommandBase. The constructor creates one parameter object per
 * field and registers each one in the base class's send or receive list. The public Send_ and
 * Recv_ properties return those same fields. The order of the Add calls fixes each field's
 * position: two go out and eleven come back, starting with the response code.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TDR_1_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDR_1_Command() : base("TDR")
        {
            // The six colour values are created before any Add call because each Recv_Light
            // property only returns its field. A field still unassigned when its Add runs would
            // put a null reference into the list.
            nx = new PoweredFloatCommandParameter(6, 2);
            ny = new PoweredFloatCommandParameter(6, 2);
            nz = new PoweredFloatCommandParameter(6, 2);
            oa = new PoweredFloatCommandParameter(6, 2);
            ob = new PoweredFloatCommandParameter(6, 2);
            oc = new PoweredFloatCommandParameter(6, 2);
            // Each remaining field is assigned just before the Add that reads it through its
            // property, which keeps the same rule.
            nt = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            nu = IntCommandParameter.Create();
            // Send_TargetNo is the first outgoing field and Send_MeasCondMode the second. A mode
            // is sent, but no mode field is registered for the reply.
            SendParams.Add(Send_TargetNo);
            nv = EnumCommandParameter<TDR_DispCondColorSpaceEnum>.Create();
            RecvParams.Add(Recv_DispCondColorSpace);
            nw = EnumCommandParameter<TDR_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
            // The receive order goes on with the three values of the first light, then the three
            // of the second, using the six fields created at the top.
            RecvParams.Add(Recv_Light1ColorValue1);
            RecvParams.Add(Recv_Light1ColorValue2);
            RecvParams.Add(Recv_Light1ColorValue3);
            RecvParams.Add(Recv_Light2ColorValue1);
            RecvParams.Add(Recv_Light2ColorValue2);
            RecvParams.Add(Recv_Light2ColorValue3);
            od = EnumCommandParameter<TDR_DispCondObsEnum>.Create();
            RecvParams.Add(Recv_DispCondObs);
            oe = EnumCommandParameter<TDR_DispCondIllEnum>.Create();
            // oe and of share one enum type, so only their position in the receive list separates
            // the first illuminant field from the second.
            RecvParams.Add(Recv_DispCondIll1);
            of = EnumCommandParameter<TDR_DispCondIllEnum>.Create();
            RecvParams.Add(Recv_DispCondIll2);
        }

        #region Sender member

        /// <summary>
        /// 制御コード格納(受信)
        /// </summary>
        private readonly ResponseCommandParameter nt;

        /// <summary>
        /// 測定対象番号
        /// </summary>
        private readonly IntCommandParameter nu;

        /// <summary>
        /// 色空間
        /// </summary>
        private readonly EnumCommandParameter<TDR_DispCondColorSpaceEnum> nv;

        /// <summary>
        /// モード
        /// </summary>
        private readonly EnumCommandParameter<TDR_MeasCondModeEnum> nw;
        /// <summary>
        /// These six fields are the only ones built before the response code, and all are built
        /// with the same (6, 2) arguments.
        /// </summary>
        private readonly PoweredFloatCommandParameter nx;
        private readonly PoweredFloatCommandParameter ny;
        private readonly PoweredFloatCommandParameter nz;
        private readonly PoweredFloatCommandParameter oa;
        private readonly PoweredFloatCommandParameter ob;
        private readonly PoweredFloatCommandParameter oc;

        /// <summary>
        /// 視野
        /// </summary>
        private readonly EnumCommandParameter<TDR_DispCondObsEnum> od;
        private readonly EnumCommandParameter<TDR_DispCondIllEnum> oe;
        private readonly EnumCommandParameter<TDR_DispCondIllEnum> of;

        /// <summary>
        /// 識別子
        /// </summary>
        public string Id => "TDRS1";


        /// <summary>
        /// 補足情報
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 制御コード
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => nt;

        /// <summary>
        /// 測定対象番号
        /// </summary>
        public IntCommandParameter Send_TargetNo => nu;

        /// <summary>
        /// 色空間
        /// </summary>
        public EnumCommandParameter<TDR_DispCondColorSpaceEnum> Recv_DispCondColorSpace => nv;

        /// <summary>
        /// モード
        /// </summary>
        public EnumCommandParameter<TDR_MeasCondModeEnum> Send_MeasCondMode => nw;
        public PoweredFloatCommandParameter Recv_Light1ColorValue1 => nx;
        public PoweredFloatCommandParameter Recv_Light1ColorValue2 => ny;
        public PoweredFloatCommandParameter Recv_Light1ColorValue3 => nz;
        public PoweredFloatCommandParameter Recv_Light2ColorValue1 => oa;
        public PoweredFloatCommandParameter Recv_Light2ColorValue2 => ob;
        public PoweredFloatCommandParameter Recv_Light2ColorValue3 => oc;

        /// <summary>
        /// 視野
        /// </summary>
        public EnumCommandParameter<TDR_DispCondObsEnum> Recv_DispCondObs => od;
        /// <summary>
        /// These are the last two receive fields, in this order, after Recv_DispCondObs.
        /// </summary>
        public EnumCommandParameter<TDR_DispCondIllEnum> Recv_DispCondIll1 => oe;
        public EnumCommandParameter<TDR_DispCondIllEnum> Recv_DispCondIll2 => of;
        #endregion
    }
}
