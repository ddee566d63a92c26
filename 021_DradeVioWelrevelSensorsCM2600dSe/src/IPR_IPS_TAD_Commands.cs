/*
 * Three serial commands, IPR, IPS and TAD, each built on SerialCommandBase. Each passes its
 * command id to the base constructor and then fills SendParams and RecvParams in packet order. IPR
 * sends an environment number, a specular component and a kind, and receives a response code plus
 * L, C and H values. IPS sends the same selectors together with L, C and H values, and receives
 * only a response code. Callers set the Send_ properties before the command goes out and read the
 * Recv_ properties after the reply is parsed.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal class IPR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal IPR_Command()
            : base("IPR")
        {
            // The order of the Add calls is the field order in the packet. Swapping two of these
            // lines would put each value in the other's position.
            SendParams.Add(environmentNo = IntCommandParameter.Create());
            SendParams.Add(specularComponent = EnumCommandParameter<IPR_SpecularComponentEnum>.Create());
            SendParams.Add(kind = EnumCommandParameter<IPR_KindEnum>.Create());
            // Width 4 fits codes such as "ER23" in CM2600dConst. The reply fields are parsed in
            // the order they are added here.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
            // L, C and H share the same constructor arguments, so all three use one number format.
            RecvParams.Add(parameterL = new PoweredFloatCommandParameter(6, 2));
            RecvParams.Add(parameterC = new PoweredFloatCommandParameter(6, 2));
            RecvParams.Add(parameterH = new PoweredFloatCommandParameter(6, 2));
        }

        readonly IntCommandParameter environmentNo;
        readonly EnumCommandParameter<IPR_SpecularComponentEnum> specularComponent;
        readonly EnumCommandParameter<IPR_KindEnum> kind;
        readonly ResponseCommandParameter responseCode;
        readonly PoweredFloatCommandParameter parameterL;
        readonly PoweredFloatCommandParameter parameterC;
        readonly PoweredFloatCommandParameter parameterH;
        /// <summary>
        /// Repeats the id passed to the base constructor, so the two strings must be changed
        /// together.
        /// </summary>
        internal string Id
            => "IPR";
        /// <summary>
        /// All three commands return an empty Info.
        /// </summary>
        internal string Info => string.Empty;
        internal IntCommandParameter Send_EnvironmentNo => environmentNo;
        internal EnumCommandParameter<IPR_SpecularComponentEnum> Send_SpecularComponent => specularComponent;
        internal EnumCommandParameter<IPR_KindEnum> Send_Kind => kind;
        internal ResponseCommandParameter Recv_ResponseCode => responseCode;
        internal PoweredFloatCommandParameter Recv_Parameterl => parameterL;
        internal PoweredFloatCommandParameter Recv_Parameterc => parameterC;
        internal PoweredFloatCommandParameter Recv_Parameterh => parameterH;
    }

    internal class IPS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal IPS_Command()
            : base("IPS")
        {
            SendParams.Add(environmentNo = IntCommandParameter.Create());
            SendParams.Add(specularComponent = EnumCommandParameter<IPS_SpecularComponentEnum>.Create());
            SendParams.Add(kind = EnumCommandParameter<IPS_KindEnum>.Create());
            // These use the same constructor arguments as IPR's reply fields, so the L, C and H
            // values share one format in both directions.
            SendParams.Add(parameterL = new PoweredFloatCommandParameter(6, 2));
            SendParams.Add(parameterC = new PoweredFloatCommandParameter(6, 2));
            SendParams.Add(parameterH = new PoweredFloatCommandParameter(6, 2));
            // The only reply field is the response code, so a successful IPS yields no data beyond
            // it.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
        }

        readonly IntCommandParameter environmentNo;
        readonly EnumCommandParameter<IPS_SpecularComponentEnum> specularComponent;
        readonly EnumCommandParameter<IPS_KindEnum> kind;
        readonly PoweredFloatCommandParameter parameterL;
        readonly PoweredFloatCommandParameter parameterC;
        readonly PoweredFloatCommandParameter parameterH;
        readonly ResponseCommandParameter responseCode;
        internal string Id
            => "IPS";
        internal string Info => string.Empty;
        internal IntCommandParameter Send_EnvironmentNo => environmentNo;
        internal EnumCommandParameter<IPS_SpecularComponentEnum> Send_SpecularComponent => specularComponent;
        internal EnumCommandParameter<IPS_KindEnum> Send_Kind => kind;
        internal PoweredFloatCommandParameter Send_Parameterl => parameterL;
        internal PoweredFloatCommandParameter Send_Parameterc => parameterC;
        internal PoweredFloatCommandParameter Send_Parameterh => parameterH;
        internal ResponseCommandParameter Recv_ResponseCode => responseCode;
    }

    /// <summary>
    /// Sends the number of the target to delete; the reply is kept as a raw string instead of a
    /// ResponseCommandParameter.
    /// </summary>
    internal class TAD_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TAD_Command()
            : base("TAD")
        {
            // The target number is the only sent field.
            SendParams.Add(targetNo = IntCommandParameter.Create());
            // Width 4 matches the four-character codes such as "ER20". Callers compare the text
            // themselves, for example against the CM2600dConst constants.
            RecvParams.Add(responseCode = new StringCommandParameter(4));
        }

        readonly IntCommandParameter targetNo;
        readonly StringCommandParameter responseCode;
        internal string Id
            => "TAD";
        internal string Info => string.Empty;
        internal IntCommandParameter Send_TargetNo => targetNo;
        internal StringCommandParameter Recv_ResponseCode => responseCode;
    }
}
