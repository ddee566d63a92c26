using System;
using StringId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV;
using MethodDecorator.Fody.Interfaces;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Definition of TTS:1 command.
    /// </summary>
    internal class TTS_1_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TTS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TTS_1_Command() : base("TTS")
        {
            to = new PoweredFloatCommandParameter(5, 2);
            ub = new PoweredFloatCommandParameter(5, 2);
            ud = new PoweredFloatCommandParameter(5, 2);
            uf = new PoweredFloatCommandParameter(5, 2);
            uh = new PoweredFloatCommandParameter(5, 2);
            uj = new PoweredFloatCommandParameter(5, 2);
            ul = new PoweredFloatCommandParameter(5, 2);
            un = new PoweredFloatCommandParameter(5, 2);
            up = new PoweredFloatCommandParameter(5, 2);
            ur = new PoweredFloatCommandParameter(5, 2);
            ut = new PoweredFloatCommandParameter(5, 2);
            uw = new PoweredFloatCommandParameter(5, 2);
            uy = new PoweredFloatCommandParameter(5, 2);
            va = new PoweredFloatCommandParameter(5, 2);
            vc = new PoweredFloatCommandParameter(5, 2);
            ve = new PoweredFloatCommandParameter(5, 2);
            vg = new PoweredFloatCommandParameter(5, 2);
            vi = new PoweredFloatCommandParameter(5, 2);
            vk = new PoweredFloatCommandParameter(5, 2);
            tl = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            tm = IntCommandParameter.Create();
            SendParams.Add(Send_TargetNo);
            tn = IntCommandParameter.Create();
            SendParams.Add(Send_MeasCondMode);
            SendParams.Add(Send_KindofLimitValue);
            tp = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceCMCParaml);
            tq = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceCMCParamc);
            tr = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paraml);
            ts = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paramc);
            tt = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paramh);
            tu = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paraml);
            tv = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paramc);
            tw = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paramh);
            tx = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondColorSpace);
            ty = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondEquation);
            tz = IntCommandParameter.Create();
            SendParams.Add(Send_TargetIndex);
            ua = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaAUsePresence);
            SendParams.Add(Send_Illum1PosDeltaAValue);
            uc = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaAUsePresence);
            SendParams.Add(Send_Illum1NegDeltaAValue);
            ue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaBUsePresence);
            SendParams.Add(Send_Illum1PosDeltaBValue);
            ug = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaBUsePresence);
            SendParams.Add(Send_Illum1NegDeltaBValue);
            ui = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaCUsePresence);
            SendParams.Add(Send_Illum1PosDeltaCValue);
            uk = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaCUsePresence);
            SendParams.Add(Send_Illum1NegDeltaCValue);
            um = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1DeltaEUsePresence);
            SendParams.Add(Send_Illum1DeltaEValue);
            uo = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaIUsePresence);
            SendParams.Add(Send_Illum1PosDeltaIValue);
            uq = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaIUsePresence);
            SendParams.Add(Send_Illum1NegDeltaIValue);
            us = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaAUsePresence);
            SendParams.Add(Send_Illum2PosDeltaAValue);
            uu = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaAUsePresence);
            SendParams.Add(Send_Illum2NegDeltaAValue);
            ux = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaBUsePresence);
            SendParams.Add(Send_Illum2PosDeltaBValue);
            uz = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaBUsePresence);
            SendParams.Add(Send_Illum2NegDeltaBValue);
            vb = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaCUsePresence);
            SendParams.Add(Send_Illum2PosDeltaCValue);
            vd = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaCUsePresence);
            SendParams.Add(Send_Illum2NegDeltaCValue);
            vf = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2DeltaEUsePresence);
            SendParams.Add(Send_Illum2DeltaEValue);
            vh = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaIUsePresence);
            SendParams.Add(Send_Illum2PosDeltaIValue);
            vj = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaIUsePresence);
            SendParams.Add(Send_Illum2NegDeltaIValue);
        }

        //-------------------
        // ID
        //-------------------

        /// <summary>
        /// Gets command ID.
        /// </summary>
        public string Id => StringId.C0g6cNfKm(6062);

        /// <summary>
        /// Gets command abstract information.
        /// </summary>
        public string Info { get { return string.Empty; } }
        
        //-------------------
        // Receive parameter
        //-------------------
        
        // Response ID

        /// <summary>
        /// Gets Response ID parameter.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get { return tl; } }
        /// <summary>
        /// Response ID parameter field.
        /// </summary>
        private readonly ResponseCommandParameter tl;


        //-------------------
        // Send parameter
        //-------------------
        
        //Target No.

        /// <summary>
        /// Gets Target Number parameter.
        /// </summary>
        public IntCommandParameter Send_TargetNo { get { return tm; } }
        /// <summary>
        /// Target Number parameter field.
        /// </summary>
        private readonly IntCommandParameter tm;

        // Condition mode

        /// <summary>
        /// Gets Condition mode parameter.
        /// </summary>
        public IntCommandParameter Send_MeasCondMode { get { return tn; } }
        /// <summary>
        /// Condition mode parameter field.
        /// </summary>
        private readonly IntCommandParameter tn;

        // Pass/Fail judgment parameter

        /// <summary>
        /// Gets the type of limit value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_KindofLimitValue { get { return to; } }
        /// <summary>
        /// The limit value type parameter field.
        /// </summary>
        private readonly PoweredFloatCommandParameter to;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceCMCParaml { get { return tp; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tp;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceCMCParamc { get { return tq; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tq;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE1994Paraml { get { return tr; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tr;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE1994Paramc { get { return ts; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter ts;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE1994Paramh { get { return tt; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tt;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE2000Paraml { get { return tu; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tu;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE2000Paramc { get { return tv; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tv;
        /// <summary>
        /// Gets Successful Eligibility Parameter.
        /// </summary>
        public IntCommandParameter Send_ToleranceE2000Paramh { get { return tw; } }
        /// <summary>
        /// The Successful Eligibility Parameter field.
        /// </summary>
        private readonly IntCommandParameter tw;

        // Color space parameters

        /// <summary>
        /// Gets Color Space Parameters.
        /// </summary>
        public IntCommandParameter Send_DispCondColorSpace { get { return tx; } }
        /// <summary>
        /// The color space parameter field.
        /// </summary>
        private readonly IntCommandParameter tx;

        // Color difference equation parameter(s)

        /// <summary>
        /// Gets color difference equation parameter.
        /// </summary>
        public IntCommandParameter Send_DispCondEquation { get { return ty; } }
        /// <summary>
        /// The color difference equation parameter field.
        /// </summary>
        private readonly IntCommandParameter ty;

        // Goal Sign Parameter

        /// <summary>
        /// Gets Target Index Parameter.
        /// </summary>
        public IntCommandParameter Send_TargetIndex { get { return tz; } }
        /// <summary>
        /// The Target Index parameter field.
        /// </summary>
        private readonly IntCommandParameter tz;

        /// <summary>
        /// Gets the Illumination 1 + ΔA usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaAUsePresence { get { return ua; } }
        /// <summary>
        /// The field of the Illumination 1 + ΔA usage status parameter.
        /// </summary>
        private readonly IntCommandParameter ua;
        /// <summary>
        /// Gets the + ΔA value parameter of illumination 1.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1PosDeltaAValue { get { return ub; } }
        /// <summary>
        /// The + ΔA value parameter field of illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter ub;

        /// <summary>
        /// Gets the Illumination 1 - ΔA usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaAUsePresence { get { return uc; } }
        /// <summary>
        /// The Illumination 1 - ΔA usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter uc;
        /// <summary>
        /// Gets the ΔA value parameter for illumination 1.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1NegDeltaAValue { get { return ud; } }
        /// <summary>
        /// The ΔA value parameter field of illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter ud;

        /// <summary>
        /// Gets the Illumination 1 + ΔB Usage Parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaBUsePresence { get { return ue; } }
        /// <summary>
        /// The field of the Illumination 1 + ΔB usage status parameter.
        /// </summary>
        private readonly IntCommandParameter ue;
        /// <summary>
        /// Gets the Illumination 1 + ΔB value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1PosDeltaBValue { get { return uf; } }
        /// <summary>
        /// The + ΔB value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter uf;

        /// <summary>
        /// Gets the Illumination 1 - ΔB Usage Parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaBUsePresence { get { return ug; } }
        /// <summary>
        /// The Illumination 1 - ΔB usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter ug;
        /// <summary>
        /// Gets the Illumination 1 - ΔB value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1NegDeltaBValue { get { return uh; } }
        /// <summary>
        /// The ΔB value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter uh;

        /// <summary>
        /// Gets the Illumination 1 + ΔC usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaCUsePresence { get { return ui; } }
        /// <summary>
        /// The field of the Illumination 1 + ΔC usage status parameter.
        /// </summary>
        private readonly IntCommandParameter ui;
        /// <summary>
        /// Gets the Illumination 1 + ΔC value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1PosDeltaCValue { get { return uj; } }
        /// <summary>
        /// The + ΔC value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter uj;

        /// <summary>
        /// Gets the Illumination 1 - ΔC usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaCUsePresence { get { return uk; } }
        /// <summary>
        /// The Illumination 1 - ΔC usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter uk;
        /// <summary>
        /// Gets the Illumination 1 - ΔC value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1NegDeltaCValue { get { return ul; } }
        /// <summary>
        /// The ΔC value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter ul;
  
        /// <summary>
        /// Gets the Illumination 1 ΔE usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1DeltaEUsePresence { get { return um; } }
        /// <summary>
        /// The field of the ΔE usage status parameter for Illumination 1.
        /// </summary>
        private readonly IntCommandParameter um;
        /// <summary>
        /// Gets the ΔE value parameter for Illumination 1.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1DeltaEValue { get { return un; } }
        /// <summary>
        /// The ΔE value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter un;

        /// <summary>
        /// Gets the Illumination 1 + ΔI usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaIUsePresence { get { return uo; } }
        /// <summary>
        /// The field of the Illumination 1 + ΔI usage status parameter.
        /// </summary>
        private readonly IntCommandParameter uo;
        /// <summary>
        /// Gets the Illumination 1 + ΔI value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1PosDeltaIValue { get { return up; } }
        /// <summary>
        /// The + ΔI value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter up;

        /// <summary>
        /// Gets the Illumination 1 - ΔI usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum1NegDeltaIUsePresence { get { return uq; } }
        /// <summary>
        /// The Illumination 1 - ΔI usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter uq;
        /// <summary>
        /// Gets the Illumination 1 - ΔI value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum1NegDeltaIValue { get { return ur; } }
        /// <summary>
        /// The ΔI value parameter field for illumination 1.
        /// </summary>
        private readonly PoweredFloatCommandParameter ur;


        /// <summary>
        /// Gets the Illumination 2 + ΔA usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaAUsePresence { get { return us; } }
        /// <summary>
        /// The field of the Illumination 2 + ΔA usage status parameter.
        /// </summary>
        private readonly IntCommandParameter us;
        /// <summary>
        /// Gets the Illumination 2 + ΔA value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2PosDeltaAValue { get { return ut; } }
        /// <summary>
        /// The + ΔA value parameter field of illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter ut;

        /// <summary>
        /// Gets the Illumination 2 - ΔA usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaAUsePresence { get { return uu; } }
        /// <summary>
        /// The Illumination 2 - ΔA usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter uu;
        /// <summary>
        /// Gets the ΔA value parameter for illumination 2.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2NegDeltaAValue { get { return uw; } }
        /// <summary>
        /// The ΔA value parameter field of illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter uw;

        /// <summary>
        /// Gets the Illumination 2 + ΔB Usage Parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaBUsePresence { get { return ux; } }
        /// <summary>
        /// The field of the Illumination 2 + ΔB usage status parameter.
        /// </summary>
        private readonly IntCommandParameter ux;
        /// <summary>
        /// Gets the Illumination 2 + ΔB value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2PosDeltaBValue { get { return uy; } }
        /// <summary>
        /// The + ΔB value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter uy;

        /// <summary>
        /// Gets the Illumination 2 - ΔB Usage Parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaBUsePresence { get { return uz; } }
        /// <summary>
        /// The Illumination 2 - ΔB usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter uz;
        /// <summary>
        /// Gets the Illumination 2 - ΔB value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2NegDeltaBValue { get { return va; } }
        /// <summary>
        /// The ΔB value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter va;

        /// <summary>
        /// Gets the Illumination 2 + ΔC usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaCUsePresence { get { return vb; } }
        /// <summary>
        /// The field of the Illumination 2 + ΔC usage status parameter.
        /// </summary>
        private readonly IntCommandParameter vb;
        /// <summary>
        /// Gets the Illumination 2 + ΔC value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2PosDeltaCValue { get { return vc; } }
        /// <summary>
        /// The + ΔC value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter vc;

        /// <summary>
        /// Gets the Illumination 2 - ΔC usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaCUsePresence { get { return vd; } }
        /// <summary>
        /// The Illumination 2 - ΔC usage status parameter field.
        /// </summary>
        private readonly IntCommandParameter vd;
        /// <summary>
        /// Gets the Illumination 2 - ΔC value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2NegDeltaCValue { get { return ve; } }
        /// <summary>
        /// The ΔC value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter ve;

        /// <summary>
        /// Gets the Illumination 2 ΔE usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2DeltaEUsePresence { get { return vf; } }
        /// <summary>
        /// The field of the ΔE usage status parameter for Illumination 2.
        /// </summary>
        private readonly IntCommandParameter vf;
        /// <summary>
        /// Gets the ΔE value parameter of Illumination 2.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2DeltaEValue { get { return vg; } }
        /// <summary>
        /// The ΔE value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter vg;

        /// <summary>
        /// Gets the Illumination 2 + ΔI usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2PosDeltaIUsePresence { get { return vh; } }
        /// <summary>
        /// The field of the Illumination 2 + ΔI usage status parameter.
        /// </summary>
        private readonly IntCommandParameter vh;
        /// <summary>
        /// Gets the Illumination 2 + ΔI value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2PosDeltaIValue { get { return vi; } }
        /// <summary>
        /// The + ΔI value parameter field for Illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter vi;

        /// <summary>
        /// Gets the Illumination 2 - ΔI usage status parameter.
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaIUsePresence { get { return vj; } }
        /// <summary>
        /// The Illumination 2 - ΔI usage parameter field.
        /// </summary>
        private readonly IntCommandParameter vj;
        /// <summary>
        /// Gets the Illumination 2 - ΔI value parameter.
        /// </summary>
        public PoweredFloatCommandParameter Send_Illum2NegDeltaIValue { get { return vk; } }
        /// <summary>
        /// The ΔI value parameter field for illumination 2.
        /// </summary>
        private readonly PoweredFloatCommandParameter vk;
    }
}
