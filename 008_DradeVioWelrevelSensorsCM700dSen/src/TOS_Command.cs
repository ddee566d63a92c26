/*
 * Builds the TOS command as fifty send parameters and a single receive parameter, the response
 * code. Every parameter object is created once in the constructor, kept in a readonly field, and
 * registered in the base class's SendParams or RecvParams list, whose order is the order of the
 * Add calls. Callers set values through the Send_ properties and read the reply through
 * Recv_ResponseCode; each property returns its field directly, so the properties and the lists
 * share the same objects. The send list runs from three leading enum settings, through eight
 * tolerance integers and three more enums, to thirty-six illuminant entries, each a use-presence
 * flag followed by its integer value.
 */
using DradeVio.Welrevel;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// ＴＯＳ-通信動作モード設定
    /// </summary>
    internal class TOS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TOS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TOS_Command() : base("TOS")
        {
            // The response code is the only entry added to RecvParams here, so the receive list
            // holds exactly one parameter and every other object in this class goes into
            // SendParams.
            responseCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Each field is assigned on the line before its Add, because the Send_ property only
            // returns the field; swapping the two lines would add null to SendParams. Positions
            // below count from 0, so Send_DefaultArea sits at position 0 and Send_MeasCondMode at
            // 1.
            defaultArea = EnumCommandParameter<TOS_DefaultAreaEnum>.Create();
            SendParams.Add(Send_DefaultArea);
            measCondMode = EnumCommandParameter<TOS_MeasCondModeEnum>.Create();
            SendParams.Add(Send_MeasCondMode);
            // Each of the three leading settings has its own enum type, unlike the use-presence
            // flags further down, which all share TOS_UsePresenceEnum; this one takes position 2.
            kindofLimitValue = EnumCommandParameter<TOS_KindofLimitValueEnum>.Create();
            SendParams.Add(Send_KindofLimitValue);
            // The tolerance block fills positions 3 to 10: CMC adds two integers (l, c), and E1994
            // and E2000 add three each (l, c, h), giving 2 + 3 + 3 = 8 entries.
            toleranceCMCParaml = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceCMCParaml);
            toleranceCMCParamc = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceCMCParamc);
            // E1994 starts at position 5, right after the two CMC entries at 3 and 4, and ends at
            // 7.
            toleranceE1994Paraml = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paraml);
            toleranceE1994Paramc = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paramc);
            toleranceE1994Paramh = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE1994Paramh);
            // E2000 takes positions 8 to 10, which closes the tolerance block; adding a fourth
            // tolerance field here would shift every later entry by one.
            toleranceE2000Paraml = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paraml);
            toleranceE2000Paramc = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paramc);
            toleranceE2000Paramh = IntCommandParameter.Create();
            SendParams.Add(Send_ToleranceE2000Paramh);
            // Positions 11 and 12 hold the two display-condition settings, each with its own enum
            // type.
            dispCondColorSpace = EnumCommandParameter<TOS_DispCondColorSpaceEnum>.Create();
            SendParams.Add(Send_DispCondColorSpace);
            dispCondEquation = EnumCommandParameter<TOS_DispCondEquationEnum>.Create();
            SendParams.Add(Send_DispCondEquation);
            // Target index sits at position 13, the last entry before the illuminant block;
            // anything inserted above here moves every illuminant entry, for example
            // Send_Illum1PosDeltaAUsePresence would go from 14 to 15.
            targetIndex = EnumCommandParameter<TOS_TargetIndexEnum>.Create();
            SendParams.Add(Send_TargetIndex);
            // From here each setting is a pair: a TOS_UsePresenceEnum flag added first, then its
            // IntCommandParameter value, so flags land on even positions and values on the odd
            // position after them. Both halves are added unconditionally, so a value stays in the
            // list whatever its flag holds. Illum1 uses positions 14 to 31, nine pairs in the
            // order PosDeltaA, NegDeltaA, PosDeltaB, NegDeltaB, PosDeltaC, NegDeltaC, DeltaE,
            // PosDeltaI, NegDeltaI.
            illum1PosDeltaAUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1PosDeltaAUsePresence);
            illum1PosDeltaAValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaAValue);
            illum1NegDeltaAUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1NegDeltaAUsePresence);
            illum1NegDeltaAValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaAValue);
            // The B pairs take positions 18 to 21, after the A pairs at 14 to 17.
            illum1PosDeltaBUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1PosDeltaBUsePresence);
            illum1PosDeltaBValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaBValue);
            illum1NegDeltaBUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1NegDeltaBUsePresence);
            illum1NegDeltaBValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaBValue);
            // The C pairs take positions 22 to 25.
            illum1PosDeltaCUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1PosDeltaCUsePresence);
            illum1PosDeltaCValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaCValue);
            illum1NegDeltaCUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1NegDeltaCUsePresence);
            illum1NegDeltaCValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaCValue);
            // DeltaE has a single pair with no Pos/Neg split, at positions 26 and 27, which breaks
            // the two-pairs-per-letter rhythm of A, B, C and I.
            illum1DeltaEUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1DeltaEUsePresence);
            illum1DeltaEValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1DeltaEValue);
            illum1PosDeltaIUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1PosDeltaIUsePresence);
            illum1PosDeltaIValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1PosDeltaIValue);
            illum1NegDeltaIUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum1NegDeltaIUsePresence);
            illum1NegDeltaIValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum1NegDeltaIValue);
            // Illum2 repeats the Illum1 sequence pair for pair at positions 32 to 49, so each
            // Illum2 entry sits 18 positions after the Illum1 entry of the same name; for example
            // Illum1DeltaEUsePresence is at 26 and Illum2DeltaEUsePresence at 44.
            illum2PosDeltaAUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2PosDeltaAUsePresence);
            illum2PosDeltaAValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaAValue);
            illum2NegDeltaAUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2NegDeltaAUsePresence);
            illum2NegDeltaAValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaAValue);
            // The Illum2 B pairs take positions 36 to 39.
            illum2PosDeltaBUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2PosDeltaBUsePresence);
            illum2PosDeltaBValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaBValue);
            illum2NegDeltaBUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2NegDeltaBUsePresence);
            illum2NegDeltaBValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaBValue);
            // The Illum2 C pairs take positions 40 to 43.
            illum2PosDeltaCUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2PosDeltaCUsePresence);
            illum2PosDeltaCValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaCValue);
            illum2NegDeltaCUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2NegDeltaCUsePresence);
            illum2NegDeltaCValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaCValue);
            // The Illum2 DeltaE pair takes positions 44 and 45, again a single pair.
            illum2DeltaEUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2DeltaEUsePresence);
            illum2DeltaEValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2DeltaEValue);
            illum2PosDeltaIUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2PosDeltaIUsePresence);
            illum2PosDeltaIValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2PosDeltaIValue);
            illum2NegDeltaIUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create();
            SendParams.Add(Send_Illum2NegDeltaIUsePresence);
            // Illum2NegDeltaIValue is the last Add, at position 49, giving fifty send parameters
            // in all; a parameter added after this line lands at position 50 without moving
            // anything else.
            illum2NegDeltaIValue = IntCommandParameter.Create();
            SendParams.Add(Send_Illum2NegDeltaIValue);
        }

        /// <summary>
        /// Id repeats the literal passed to base in the constructor; the two strings are separate,
        /// so changing the command name means changing both.
        /// </summary>
        public string Id => "TOS";

        /// <summary>
        /// Info returns the empty string for this command.
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// Each public property is declared just before the readonly field it returns. Because
        /// readonly fields can only be assigned in the constructor, the object a property returns
        /// is the same one that the constructor placed in SendParams or RecvParams.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => this.responseCode;
        private readonly ResponseCommandParameter responseCode;
        /// <summary>
        /// The declaration order of these properties matches the constructor, but only the order of
        /// the Add calls sets positions in the lists.
        /// </summary>
        public EnumCommandParameter<TOS_DefaultAreaEnum> Send_DefaultArea => this.defaultArea;
        private readonly EnumCommandParameter<TOS_DefaultAreaEnum> defaultArea;
        public EnumCommandParameter<TOS_MeasCondModeEnum> Send_MeasCondMode => this.measCondMode;
        private readonly EnumCommandParameter<TOS_MeasCondModeEnum> measCondMode;
        public EnumCommandParameter<TOS_KindofLimitValueEnum> Send_KindofLimitValue => this.kindofLimitValue;
        private readonly EnumCommandParameter<TOS_KindofLimitValueEnum> kindofLimitValue;
        /// <summary>
        /// The eight tolerance properties all have the same type, IntCommandParameter, so only the
        /// l, c and h suffixes and the CMC, E1994 and E2000 prefixes tell them apart.
        /// </summary>
        public IntCommandParameter Send_ToleranceCMCParaml => this.toleranceCMCParaml;
        private readonly IntCommandParameter toleranceCMCParaml;
        public IntCommandParameter Send_ToleranceCMCParamc => this.toleranceCMCParamc;
        private readonly IntCommandParameter toleranceCMCParamc;
        public IntCommandParameter Send_ToleranceE1994Paraml => this.toleranceE1994Paraml;
        private readonly IntCommandParameter toleranceE1994Paraml;
        public IntCommandParameter Send_ToleranceE1994Paramc => this.toleranceE1994Paramc;
        private readonly IntCommandParameter toleranceE1994Paramc;
        public IntCommandParameter Send_ToleranceE1994Paramh => this.toleranceE1994Paramh;
        private readonly IntCommandParameter toleranceE1994Paramh;
        public IntCommandParameter Send_ToleranceE2000Paraml => this.toleranceE2000Paraml;
        private readonly IntCommandParameter toleranceE2000Paraml;
        public IntCommandParameter Send_ToleranceE2000Paramc => this.toleranceE2000Paramc;
        private readonly IntCommandParameter toleranceE2000Paramc;
        public IntCommandParameter Send_ToleranceE2000Paramh => this.toleranceE2000Paramh;
        private readonly IntCommandParameter toleranceE2000Paramh;
        /// <summary>
        /// The two display-condition properties and the target index use distinct enum types, so
        /// values meant for one cannot be assigned to another without a cast.
        /// </summary>
        public EnumCommandParameter<TOS_DispCondColorSpaceEnum> Send_DispCondColorSpace => this.dispCondColorSpace;
        private readonly EnumCommandParameter<TOS_DispCondColorSpaceEnum> dispCondColorSpace;
        public EnumCommandParameter<TOS_DispCondEquationEnum> Send_DispCondEquation => this.dispCondEquation;
        private readonly EnumCommandParameter<TOS_DispCondEquationEnum> dispCondEquation;
        public EnumCommandParameter<TOS_TargetIndexEnum> Send_TargetIndex => this.targetIndex;
        private readonly EnumCommandParameter<TOS_TargetIndexEnum> targetIndex;
        /// <summary>
        /// Every use-presence property shares TOS_UsePresenceEnum, so a flag set on the wrong delta
        /// or illuminant still compiles; only the property name tells Illum1PosDeltaA from
        /// Illum2NegDeltaI.
        /// </summary>
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1PosDeltaAUsePresence => this.illum1PosDeltaAUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1PosDeltaAUsePresence;
        /// <summary>
        /// Each value property is a separate object from its flag; the constructor puts it at the
        /// odd position directly after that flag.
        /// </summary>
        public IntCommandParameter Send_Illum1PosDeltaAValue => this.illum1PosDeltaAValue;
        private readonly IntCommandParameter illum1PosDeltaAValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1NegDeltaAUsePresence => this.illum1NegDeltaAUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1NegDeltaAUsePresence;
        public IntCommandParameter Send_Illum1NegDeltaAValue => this.illum1NegDeltaAValue;
        private readonly IntCommandParameter illum1NegDeltaAValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1PosDeltaBUsePresence => this.illum1PosDeltaBUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1PosDeltaBUsePresence;
        public IntCommandParameter Send_Illum1PosDeltaBValue => this.illum1PosDeltaBValue;
        private readonly IntCommandParameter illum1PosDeltaBValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1NegDeltaBUsePresence => this.illum1NegDeltaBUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1NegDeltaBUsePresence;
        public IntCommandParameter Send_Illum1NegDeltaBValue => this.illum1NegDeltaBValue;
        private readonly IntCommandParameter illum1NegDeltaBValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1PosDeltaCUsePresence => this.illum1PosDeltaCUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1PosDeltaCUsePresence;
        public IntCommandParameter Send_Illum1PosDeltaCValue => this.illum1PosDeltaCValue;
        private readonly IntCommandParameter illum1PosDeltaCValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1NegDeltaCUsePresence => this.illum1NegDeltaCUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1NegDeltaCUsePresence;
        public IntCommandParameter Send_Illum1NegDeltaCValue => this.illum1NegDeltaCValue;
        private readonly IntCommandParameter illum1NegDeltaCValue;
        /// <summary>
        /// The DeltaE flag and value have no Pos or Neg prefix, matching the single pair the
        /// constructor adds for them.
        /// </summary>
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1DeltaEUsePresence => this.illum1DeltaEUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1DeltaEUsePresence;
        public IntCommandParameter Send_Illum1DeltaEValue => this.illum1DeltaEValue;
        private readonly IntCommandParameter illum1DeltaEValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1PosDeltaIUsePresence => this.illum1PosDeltaIUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1PosDeltaIUsePresence;
        public IntCommandParameter Send_Illum1PosDeltaIValue => this.illum1PosDeltaIValue;
        private readonly IntCommandParameter illum1PosDeltaIValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum1NegDeltaIUsePresence => this.illum1NegDeltaIUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum1NegDeltaIUsePresence;
        public IntCommandParameter Send_Illum1NegDeltaIValue => this.illum1NegDeltaIValue;
        private readonly IntCommandParameter illum1NegDeltaIValue;
        /// <summary>
        /// The Illum2 properties mirror the Illum1 ones above name for name, in the same order as
        /// their pairs in the send list.
        /// </summary>
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2PosDeltaAUsePresence => this.illum2PosDeltaAUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2PosDeltaAUsePresence;
        public IntCommandParameter Send_Illum2PosDeltaAValue => this.illum2PosDeltaAValue;
        private readonly IntCommandParameter illum2PosDeltaAValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2NegDeltaAUsePresence => this.illum2NegDeltaAUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2NegDeltaAUsePresence;
        public IntCommandParameter Send_Illum2NegDeltaAValue => this.illum2NegDeltaAValue;
        private readonly IntCommandParameter illum2NegDeltaAValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2PosDeltaBUsePresence => this.illum2PosDeltaBUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2PosDeltaBUsePresence;
        public IntCommandParameter Send_Illum2PosDeltaBValue => this.illum2PosDeltaBValue;
        private readonly IntCommandParameter illum2PosDeltaBValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2NegDeltaBUsePresence => this.illum2NegDeltaBUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2NegDeltaBUsePresence;
        public IntCommandParameter Send_Illum2NegDeltaBValue => this.illum2NegDeltaBValue;
        private readonly IntCommandParameter illum2NegDeltaBValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2PosDeltaCUsePresence => this.illum2PosDeltaCUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2PosDeltaCUsePresence;
        public IntCommandParameter Send_Illum2PosDeltaCValue => this.illum2PosDeltaCValue;
        private readonly IntCommandParameter illum2PosDeltaCValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2NegDeltaCUsePresence => this.illum2NegDeltaCUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2NegDeltaCUsePresence;
        public IntCommandParameter Send_Illum2NegDeltaCValue => this.illum2NegDeltaCValue;
        private readonly IntCommandParameter illum2NegDeltaCValue;
        /// <summary>
        /// The Illum2 DeltaE flag and value back positions 44 and 45.
        /// </summary>
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2DeltaEUsePresence => this.illum2DeltaEUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2DeltaEUsePresence;
        public IntCommandParameter Send_Illum2DeltaEValue => this.illum2DeltaEValue;
        private readonly IntCommandParameter illum2DeltaEValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2PosDeltaIUsePresence => this.illum2PosDeltaIUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2PosDeltaIUsePresence;
        public IntCommandParameter Send_Illum2PosDeltaIValue => this.illum2PosDeltaIValue;
        private readonly IntCommandParameter illum2PosDeltaIValue;
        public EnumCommandParameter<TOS_UsePresenceEnum> Send_Illum2NegDeltaIUsePresence => this.illum2NegDeltaIUsePresence;
        private readonly EnumCommandParameter<TOS_UsePresenceEnum> illum2NegDeltaIUsePresence;
        /// <summary>
        /// Last property and field; a new parameter needs a field, a property and a Create and Add
        /// pair in the constructor, with the Add placed at the position it should take in the send
        /// list.
        /// </summary>
        public IntCommandParameter Send_Illum2NegDeltaIValue => this.illum2NegDeltaIValue;
        private readonly IntCommandParameter illum2NegDeltaIValue;
    }
}
