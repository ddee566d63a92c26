/*
 * Defines the "TTS" serial command by giving SerialCommandBase the command string plus an ordered
 * layout of one received and fifty sent parameters. Each parameter lives in a readonly field
 * created by a field initializer, so it exists before the constructor body adds it to RecvParams
 * or SendParams. Callers set values through the Send_ properties and read the reply through
 * Recv_ResponseCode. The send layout runs from fourteen general settings (target, modes, eight
 * tolerances, display conditions, target index) into two blocks of eighteen items, one for the
 * Illum1 prefix and one for Illum2.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Sensor serial communication command TTS Command
    /// </summary>
    internal class TTS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TTS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TTS_Command() : base("TTS")
        {
            // The response code is the only receive parameter registered, so Recv_ResponseCode is
            // the one property through which this class exposes anything read back for the
            // command.
            RecvParams.Add(Recv_ResponseCode);
            // SendParams order starts here, and the order of these Add calls, not the field order
            // below, fixes each parameter's position in the list. Moving, inserting or dropping a
            // line shifts every later parameter by one place, for example removing this line would
            // make Send_MeasCondMode the first item instead of the second.
            SendParams.Add(Send_TargetNo);
            SendParams.Add(Send_MeasCondMode);
            // The two enum settings precede the tolerances, so the first three items are the
            // integer target number followed by two enum values.
            SendParams.Add(Send_KindofLimitValue);
            // The eight tolerance items go out as three groups in a fixed order: CMC with l and c
            // (two items), E1994 with l, c and h (three), then E2000 with l, c and h (three),
            // filling list positions four through eleven.
            SendParams.Add(Send_ToleranceCMCParaml);
            SendParams.Add(Send_ToleranceCMCParamc);
            SendParams.Add(Send_ToleranceE1994Paraml);
            SendParams.Add(Send_ToleranceE1994Paramc);
            SendParams.Add(Send_ToleranceE1994Paramh);
            SendParams.Add(Send_ToleranceE2000Paraml);
            SendParams.Add(Send_ToleranceE2000Paramc);
            SendParams.Add(Send_ToleranceE2000Paramh);
            // Colour space and equation come after the tolerances, and the target index on the
            // next lines closes the fourteen general items before the per-illuminant blocks begin
            // at position fifteen.
            SendParams.Add(Send_DispCondColorSpace);
            SendParams.Add(Send_DispCondEquation);
            SendParams.Add(Send_TargetIndex);
            // The Illum1 block is nine pairs, each an enum UsePresence item followed immediately
            // by its integer Value item, for eighteen items in all. Both items of a pair are added
            // unconditionally, so the value is present in the list whatever the flag holds.
            SendParams.Add(Send_Illum1PosDeltaAUsePresence);
            SendParams.Add(Send_Illum1PosDeltaAValue);
            SendParams.Add(Send_Illum1NegDeltaAUsePresence);
            SendParams.Add(Send_Illum1NegDeltaAValue);
            SendParams.Add(Send_Illum1PosDeltaBUsePresence);
            SendParams.Add(Send_Illum1PosDeltaBValue);
            SendParams.Add(Send_Illum1NegDeltaBUsePresence);
            SendParams.Add(Send_Illum1NegDeltaBValue);
            SendParams.Add(Send_Illum1PosDeltaCUsePresence);
            SendParams.Add(Send_Illum1PosDeltaCValue);
            SendParams.Add(Send_Illum1NegDeltaCUsePresence);
            SendParams.Add(Send_Illum1NegDeltaCValue);
            SendParams.Add(Send_Illum1DeltaEUsePresence);
            SendParams.Add(Send_Illum1DeltaEValue);
            SendParams.Add(Send_Illum1PosDeltaIUsePresence);
            SendParams.Add(Send_Illum1PosDeltaIValue);
            SendParams.Add(Send_Illum1NegDeltaIUsePresence);
            SendParams.Add(Send_Illum1NegDeltaIValue);
            // The Illum2 block repeats the Illum1 layout pair for pair. Keeping the two blocks in
            // the same shape keeps the total at 14 + 18 + 18 = 50 send items.
            SendParams.Add(Send_Illum2PosDeltaAUsePresence);
            SendParams.Add(Send_Illum2PosDeltaAValue);
            SendParams.Add(Send_Illum2NegDeltaAUsePresence);
            SendParams.Add(Send_Illum2NegDeltaAValue);
            SendParams.Add(Send_Illum2PosDeltaBUsePresence);
            SendParams.Add(Send_Illum2PosDeltaBValue);
            SendParams.Add(Send_Illum2NegDeltaBUsePresence);
            SendParams.Add(Send_Illum2NegDeltaBValue);
            SendParams.Add(Send_Illum2PosDeltaCUsePresence);
            SendParams.Add(Send_Illum2PosDeltaCValue);
            SendParams.Add(Send_Illum2NegDeltaCUsePresence);
            SendParams.Add(Send_Illum2NegDeltaCValue);
            SendParams.Add(Send_Illum2DeltaEUsePresence);
            SendParams.Add(Send_Illum2DeltaEValue);
            SendParams.Add(Send_Illum2PosDeltaIUsePresence);
            SendParams.Add(Send_Illum2PosDeltaIValue);
            SendParams.Add(Send_Illum2NegDeltaIUsePresence);
            // This is the last send item; any parameter appended after it lands at position
            // fifty-one.
            SendParams.Add(Send_Illum2NegDeltaIValue);
        }

        /// <summary>
        /// Returns the same literal that the constructor passes to the base class. Nothing ties the
        /// two together, so a change to the command text has to be made in both places.
        /// </summary>
        public string Id
        {
            get
            {
                return "TTS";
            }
        }

        /// <summary>
        /// Returns string.Empty on every call, so this command carries no descriptive text here.
        /// </summary>
        public string Info
        {
            get
            {
                return string.Empty;
            }
        }

        #region Parameters

        /// <summary>
        /// The response code is built with a plain constructor, while the integer and enum
        /// parameters below come from static Create factories.
        /// </summary>
        private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter();
        /// <summary>
        /// Each property is get-only and expression-bodied, so callers can change a parameter's
        /// contents through it but cannot replace the field itself.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => responseCode;
        /// <summary>
        /// The target number is the first send item and uses the same IntCommandParameter type as
        /// the thirty-six illuminant values.
        /// </summary>
        private readonly IntCommandParameter targetNo = IntCommandParameter.Create();
        public IntCommandParameter Send_TargetNo => targetNo;
        /// <summary>
        /// Each enum parameter has its own TTS_ enum type, so only values from that type can be
        /// assigned.
        /// </summary>
        private readonly EnumCommandParameter<TTS_MeasCondModeEnum> measCondMode = EnumCommandParameter<TTS_MeasCondModeEnum>.Create();
        public EnumCommandParameter<TTS_MeasCondModeEnum> Send_MeasCondMode => measCondMode;
        private readonly EnumCommandParameter<TTS_KindofLimitValueEnum> kindofLimitValue = EnumCommandParameter<TTS_KindofLimitValueEnum>.Create();
        public EnumCommandParameter<TTS_KindofLimitValueEnum> Send_KindofLimitValue => kindofLimitValue;
        /// <summary>
        /// All eight tolerance fields are PoweredFloatCommandParameter built with the same
        /// arguments (5, 2), and they are the only parameters of that type in this class.
        /// </summary>
        private readonly PoweredFloatCommandParameter toleranceCMCParaml = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceCMCParaml => toleranceCMCParaml;
        private readonly PoweredFloatCommandParameter toleranceCMCParamc = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceCMCParamc => toleranceCMCParamc;
        private readonly PoweredFloatCommandParameter toleranceE1994Paraml = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE1994Paraml => toleranceE1994Paraml;
        private readonly PoweredFloatCommandParameter toleranceE1994Paramc = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE1994Paramc => toleranceE1994Paramc;
        private readonly PoweredFloatCommandParameter toleranceE1994Paramh = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE1994Paramh => toleranceE1994Paramh;
        private readonly PoweredFloatCommandParameter toleranceE2000Paraml = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE2000Paraml => toleranceE2000Paraml;
        private readonly PoweredFloatCommandParameter toleranceE2000Paramc = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE2000Paramc => toleranceE2000Paramc;
        private readonly PoweredFloatCommandParameter toleranceE2000Paramh = new PoweredFloatCommandParameter(5, 2);
        public PoweredFloatCommandParameter Send_ToleranceE2000Paramh => toleranceE2000Paramh;
        /// <summary>
        /// The display condition fields use separate enum types for colour space and equation, and
        /// they are sent in that order after the tolerances.
        /// </summary>
        private readonly EnumCommandParameter<TTS_DispCondColorSpaceEnum> dispCondColorSpace = EnumCommandParameter<TTS_DispCondColorSpaceEnum>.Create();
        public EnumCommandParameter<TTS_DispCondColorSpaceEnum> Send_DispCondColorSpace => dispCondColorSpace;
        private readonly EnumCommandParameter<TTS_DispCondEquationEnum> dispCondEquation = EnumCommandParameter<TTS_DispCondEquationEnum>.Create();
        public EnumCommandParameter<TTS_DispCondEquationEnum> Send_DispCondEquation => dispCondEquation;
        /// <summary>
        /// The target index is an enum, unlike the target number, which is an integer.
        /// </summary>
        private readonly EnumCommandParameter<TTS_TargetIndexEnum> targetIndex = EnumCommandParameter<TTS_TargetIndexEnum>.Create();
        public EnumCommandParameter<TTS_TargetIndexEnum> Send_TargetIndex => targetIndex;
        /// <summary>
        /// Every presence field in both illuminant blocks shares TTS_UsePresenceEnum, so all
        /// eighteen flags accept the same set of values.
        /// </summary>
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1PosDeltaAUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1PosDeltaAUsePresence => illum1PosDeltaAUsePresence;
        /// <summary>
        /// Every value field paired with a presence flag is an IntCommandParameter created by the
        /// factory, matching the declaration type of its Send_ property.
        /// </summary>
        private readonly IntCommandParameter illum1PosDeltaAValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1PosDeltaAValue => illum1PosDeltaAValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1NegDeltaAUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1NegDeltaAUsePresence => illum1NegDeltaAUsePresence;
        private readonly IntCommandParameter illum1NegDeltaAValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1NegDeltaAValue => illum1NegDeltaAValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1PosDeltaBUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1PosDeltaBUsePresence => illum1PosDeltaBUsePresence;
        private readonly IntCommandParameter illum1PosDeltaBValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1PosDeltaBValue => illum1PosDeltaBValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1NegDeltaBUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1NegDeltaBUsePresence => illum1NegDeltaBUsePresence;
        private readonly IntCommandParameter illum1NegDeltaBValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1NegDeltaBValue => illum1NegDeltaBValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1PosDeltaCUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1PosDeltaCUsePresence => illum1PosDeltaCUsePresence;
        private readonly IntCommandParameter illum1PosDeltaCValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1PosDeltaCValue => illum1PosDeltaCValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1NegDeltaCUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1NegDeltaCUsePresence => illum1NegDeltaCUsePresence;
        private readonly IntCommandParameter illum1NegDeltaCValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1NegDeltaCValue => illum1NegDeltaCValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1DeltaEUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1DeltaEUsePresence => illum1DeltaEUsePresence;
        private readonly IntCommandParameter illum1DeltaEValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1DeltaEValue => illum1DeltaEValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1PosDeltaIUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1PosDeltaIUsePresence => illum1PosDeltaIUsePresence;
        private readonly IntCommandParameter illum1PosDeltaIValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1PosDeltaIValue => illum1PosDeltaIValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum1NegDeltaIUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum1NegDeltaIUsePresence => illum1NegDeltaIUsePresence;
        private readonly IntCommandParameter illum1NegDeltaIValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum1NegDeltaIValue => illum1NegDeltaIValue;
        /// <summary>
        /// The Illum2 fields mirror Illum1 name for name with only the prefix changed, and the
        /// constructor registers them in the same relative order.
        /// </summary>
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2PosDeltaAUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2PosDeltaAUsePresence => illum2PosDeltaAUsePresence;
        private readonly IntCommandParameter illum2PosDeltaAValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2PosDeltaAValue => illum2PosDeltaAValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2NegDeltaAUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2NegDeltaAUsePresence => illum2NegDeltaAUsePresence;
        private readonly IntCommandParameter illum2NegDeltaAValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2NegDeltaAValue => illum2NegDeltaAValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2PosDeltaBUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2PosDeltaBUsePresence => illum2PosDeltaBUsePresence;
        private readonly IntCommandParameter illum2PosDeltaBValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2PosDeltaBValue => illum2PosDeltaBValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2NegDeltaBUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2NegDeltaBUsePresence => illum2NegDeltaBUsePresence;
        private readonly IntCommandParameter illum2NegDeltaBValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2NegDeltaBValue => illum2NegDeltaBValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2PosDeltaCUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2PosDeltaCUsePresence => illum2PosDeltaCUsePresence;
        private readonly IntCommandParameter illum2PosDeltaCValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2PosDeltaCValue => illum2PosDeltaCValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2NegDeltaCUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2NegDeltaCUsePresence => illum2NegDeltaCUsePresence;
        private readonly IntCommandParameter illum2NegDeltaCValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2NegDeltaCValue => illum2NegDeltaCValue;
        /// <summary>
        /// As in Illum1, DeltaE is a single presence/value pair without positive and negative
        /// variants.
        /// </summary>
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2DeltaEUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2DeltaEUsePresence => illum2DeltaEUsePresence;
        private readonly IntCommandParameter illum2DeltaEValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2DeltaEValue => illum2DeltaEValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2PosDeltaIUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2PosDeltaIUsePresence => illum2PosDeltaIUsePresence;
        private readonly IntCommandParameter illum2PosDeltaIValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2PosDeltaIValue => illum2PosDeltaIValue;
        private readonly EnumCommandParameter<TTS_UsePresenceEnum> illum2NegDeltaIUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create();
        public EnumCommandParameter<TTS_UsePresenceEnum> Send_Illum2NegDeltaIUsePresence => illum2NegDeltaIUsePresence;
        /// <summary>
        /// This last field backs the final send item, so a new parameter declared after it also
        /// needs its own Add call at the end of the constructor to be sent.
        /// </summary>
        private readonly IntCommandParameter illum2NegDeltaIValue = IntCommandParameter.Create();
        public IntCommandParameter Send_Illum2NegDeltaIValue => illum2NegDeltaIValue;

        #endregion
    }
}
