/*
 * Holds the full set of default tolerance settings for one default area and converts them to and
 * from serial command objects. The internal constructor decodes a TOR_Command: each enum code goes
 * through a TOR-to-DefaultTolerance lookup table, and each integer field is divided into a double,
 * with the divisor depending on the kind of value and on the color space. SetTOSCommand runs the
 * opposite path. It maps each property through a DefaultTolerance-to-TOS table and multiplies each
 * double back into a rounded integer. Both directions settle the color space before the B and C
 * tolerances, because YXY switches their scale factor, and both flip the sign of negative-side
 * limits. The public constructor only builds the tables, leaving every setting at its type's
 * default for a caller to fill in.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Each instance owns its own copies of the fourteen lookup tables, built in whichever
    /// constructor runs. Every lookup uses the Dictionary indexer, so an enum value with no entry
    /// throws KeyNotFoundException instead of passing through unchanged. That applies while
    /// decoding in the internal constructor and while encoding in SetTOSCommand.
    /// </summary>
    public class CM700dDefaultToleranceData
    {
        /// <summary>
        /// Keyed by DefaultToleranceDefaultAreaEnum and yielding TOR_DefaultAreaEnum, which is the
        /// reverse of the other TOR tables. Only SetDefaultAreaTOR reads it. It turns an area
        /// chosen on this side into the TOR form, and covers areas 1 through 8.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOR_DefaultAreaEnum> _torDefaultAreaToDefaultToleranceDefaultArea;

        /// <summary>
        /// First of the read-direction tables. This one and the five below turn codes found in a
        /// received TOR_Command into the enums exposed by the properties. The internal constructor
        /// reaches each through a private Set...TOR helper. Only SCI and SCE are mapped here.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TOR_MeasCondModeEnum, DefaultToleranceMeasCondModeEnum> _torMeasCondModeToDefaultToleranceMeasCondMode;

        /// <summary>
        /// Holds a single DEFAULT entry, so a received kind of limit value other than DEFAULT makes
        /// the internal constructor throw before the instance exists.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TOR_KindofLimitValueEnum, DefaultToleranceKindofLimitValueEnum> _torKindofLimtValueToDefaultToleranceKindofLimitValue;

        /// <summary>
        /// Six color spaces are mapped. The YXY result matters beyond display: IsColoSpaceYxy
        /// checks it to pick the factor 1000 for the B and C tolerances.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TOR_DispCondColorSpaceEnum, DefaultToleranceColorSpaceEnum> _torColorSpaceToDefaultToleranceColorSpace;

        private readonly System.Collections.Generic.Dictionary<TOR_DispCondEquationEnum, DefaultToleranceEquationEnum> _torEquationToDefaultToleranceEquation;

        /// <summary>
        /// Seven target-index entries, starting with NONE. A received index outside them throws
        /// during decoding.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TOR_TargetIndexEnum, DefaultToleranceTargetIndexEnum> _torTargetIndexToDefaultToleranceTargetIndex;

        /// <summary>
        /// Shared by all twenty use-presence flags of both illuminants, so every flag decodes to
        /// either UNUSED or USE.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TOR_UsePresenceEnum, DefaultToleranceUsePresenceEnum> _torUsePresenceToDefaultToleranceUsePresence;

        /// <summary>
        /// First of the write-direction tables. This one and the six below mirror the read tables
        /// entry for entry but yield TOS enums for building the outgoing command. The Set...TOS
        /// methods read them from the current property values.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOS_DefaultAreaEnum> _defaultToleranceDefaultAreaToTosDefaultArea;

        private readonly System.Collections.Generic.Dictionary<DefaultToleranceMeasCondModeEnum, TOS_MeasCondModeEnum> _defaultToleranceMeasCondModeToTosMeasCondMode;

        /// <summary>
        /// Only DEFAULT is mapped, so assigning any other value to KindofLimitValue makes
        /// SetTOSCommand throw.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<DefaultToleranceKindofLimitValueEnum, TOS_KindofLimitValueEnum> _defaultToleranceKindofLimitValueToTosKindofLimitValue;

        private readonly System.Collections.Generic.Dictionary<DefaultToleranceColorSpaceEnum, TOS_DispCondColorSpaceEnum> _defaultToleranceColorSpaceToTosColorSpace;

        private readonly System.Collections.Generic.Dictionary<DefaultToleranceEquationEnum, TOS_DispCondEquationEnum> _defaultToleranceEquationToTosEquation;

        private readonly System.Collections.Generic.Dictionary<DefaultToleranceTargetIndexEnum, TOS_TargetIndexEnum> _defaultToleranceTargetIndexToTosTargetIndex;

        private readonly System.Collections.Generic.Dictionary<DefaultToleranceUsePresenceEnum, TOS_UsePresenceEnum> _defaultToleranceUsePresenceToTosUsePresence;

        /// <summary>
        /// The area this setting belongs to. The internal constructor takes it from its argument
        /// rather than from the command. SetTOSCommand writes it to Send_DefaultArea.
        /// </summary>
        private DefaultToleranceDefaultAreaEnum _defaultArea;

        private DefaultToleranceMeasCondModeEnum _measCondMode;

        private DefaultToleranceKindofLimitValueEnum _kindofLimitValue;

        /// <summary>
        /// Weighting parameters for the CMC, 1994 and 2000 equations. They are held as doubles
        /// equal to one hundredth of the integers in the commands, so a received 200 is kept as 2.0
        /// and sent back as 200.
        /// </summary>
        private double _parametricCMCl;

        private double _parametricCMCc;

        private double _parametricE94l;

        private double _parametricE94c;

        private double _parametricE94h;

        private double _parametricE00l;

        private double _parametricE00c;

        private double _parametricE00h;

        /// <summary>
        /// When this is YXY, the B and C tolerances below use a factor of 1000 instead of 10 in
        /// both directions. Every other color space leaves them at 10.
        /// </summary>
        private DefaultToleranceColorSpaceEnum _colorSpace;

        private DefaultToleranceEquationEnum _equation;

        private DefaultToleranceTargetIndexEnum _targetIndex;

        /// <summary>
        /// Twenty flag/value pairs follow, ten per illuminant: positive and negative limits for A,
        /// B, C and I, plus one DeltaE limit. Each flag says whether its limit is in use. The value
        /// is decoded and encoded whatever the flag says.
        /// </summary>
        private DefaultToleranceUsePresenceEnum _illum1PosDeltaAUsePresence;

        private double _illum1PosDeltaAValue;

        private DefaultToleranceUsePresenceEnum _illum1NegDeltaAUsePresence;

        private double _illum1NegDeltaAValue;

        private DefaultToleranceUsePresenceEnum _illum1PosDeltaBUsePresence;

        private double _illum1PosDeltaBValue;

        private DefaultToleranceUsePresenceEnum _illum1NegDeltaBUsePresence;

        private double _illum1NegDeltaBValue;

        private DefaultToleranceUsePresenceEnum _illum1PosDeltaCUsePresence;

        private double _illum1PosDeltaCValue;

        private DefaultToleranceUsePresenceEnum _illum1NegDeltaCUsePresence;

        private double _illum1NegDeltaCValue;

        private DefaultToleranceUsePresenceEnum _illum1DeltaEUsePresence;

        private double _illum1DeltaEValue;

        private DefaultToleranceUsePresenceEnum _illum1PosDeltaIUsePresence;

        private double _illum1PosDeltaIValue;

        private DefaultToleranceUsePresenceEnum _illum1NegDeltaIUsePresence;

        private double _illum1NegDeltaIValue;

        /// <summary>
        /// The second illuminant's pairs repeat the first illuminant's layout, sign handling and
        /// scaling exactly.
        /// </summary>
        private DefaultToleranceUsePresenceEnum _illum2PosDeltaAUsePresence;

        private double _illum2PosDeltaAValue;

        private DefaultToleranceUsePresenceEnum _illum2NegDeltaAUsePresence;

        private double _illum2NegDeltaAValue;

        private DefaultToleranceUsePresenceEnum _illum2PosDeltaBUsePresence;

        private double _illum2PosDeltaBValue;

        private DefaultToleranceUsePresenceEnum _illum2NegDeltaBUsePresence;

        private double _illum2NegDeltaBValue;

        private DefaultToleranceUsePresenceEnum _illum2PosDeltaCUsePresence;

        private double _illum2PosDeltaCValue;

        private DefaultToleranceUsePresenceEnum _illum2NegDeltaCUsePresence;

        private double _illum2NegDeltaCValue;

        private DefaultToleranceUsePresenceEnum _illum2DeltaEUsePresence;

        private double _illum2DeltaEValue;

        private DefaultToleranceUsePresenceEnum _illum2PosDeltaIUsePresence;

        private double _illum2PosDeltaIValue;

        private DefaultToleranceUsePresenceEnum _illum2NegDeltaIUsePresence;

        private double _illum2NegDeltaIValue;

        /// <summary>
        /// All properties are plain pass-throughs with no range, sign or table checks. Conversion
        /// and any failure on unmapped enums happen only when decoding a TOR_Command or building a
        /// TOS_Command.
        /// </summary>
        public DefaultToleranceDefaultAreaEnum DefaultArea { get => _defaultArea; set => _defaultArea = value; }

        public DefaultToleranceMeasCondModeEnum MeasCondMode { get => _measCondMode; set => _measCondMode = value; }

        public DefaultToleranceKindofLimitValueEnum KindofLimitValue { get => _kindofLimitValue; set => _kindofLimitValue = value; }

        /// <summary>
        /// Set these in natural units. SetTOSCommand multiplies by 100 and rounds, so 1.234 goes
        /// out as 123 and the third decimal is lost.
        /// </summary>
        public double ParametricCMCl { get => _parametricCMCl; set => _parametricCMCl = value; }

        public double ParametricCMCc { get => _parametricCMCc; set => _parametricCMCc = value; }

        public double ParametricE94l { get => _parametricE94l; set => _parametricE94l = value; }

        public double ParametricE94c { get => _parametricE94c; set => _parametricE94c = value; }

        public double ParametricE94h { get => _parametricE94h; set => _parametricE94h = value; }

        public double ParametricE00l { get => _parametricE00l; set => _parametricE00l = value; }

        public double ParametricE00c { get => _parametricE00c; set => _parametricE00c = value; }

        public double ParametricE00h { get => _parametricE00h; set => _parametricE00h = value; }

        /// <summary>
        /// Changing ColorSpace after B or C values are set changes how SetTOSCommand scales them.
        /// For example, 0.025 stored under YXY sends 25, but the same 0.025 under LAB sends
        /// Math.Round(0.25) = 0.
        /// </summary>
        public DefaultToleranceColorSpaceEnum ColorSpace { get => _colorSpace; set => _colorSpace = value; }

        public DefaultToleranceEquationEnum Equation { get => _equation; set => _equation = value; }

        public DefaultToleranceTargetIndexEnum TargetIndex { get => _targetIndex; set => _targetIndex = value; }

        /// <summary>
        /// After decoding, negative-side values are held as negative numbers, and SetTOSCommand
        /// flips the sign again when encoding. So assigning -1.5 to a Neg property sends 15, while
        /// assigning +1.5 sends -15.
        /// </summary>
        public DefaultToleranceUsePresenceEnum Illum1PosDeltaAUsePresence { get => _illum1PosDeltaAUsePresence; set => _illum1PosDeltaAUsePresence = value; }

        public double Illum1PosDeltaAValue { get => _illum1PosDeltaAValue; set => _illum1PosDeltaAValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1NegDeltaAUsePresence { get => _illum1NegDeltaAUsePresence; set => _illum1NegDeltaAUsePresence = value; }

        public double Illum1NegDeltaAValue { get => _illum1NegDeltaAValue; set => _illum1NegDeltaAValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1PosDeltaBUsePresence { get => _illum1PosDeltaBUsePresence; set => _illum1PosDeltaBUsePresence = value; }

        public double Illum1PosDeltaBValue { get => _illum1PosDeltaBValue; set => _illum1PosDeltaBValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1NegDeltaBUsePresence { get => _illum1NegDeltaBUsePresence; set => _illum1NegDeltaBUsePresence = value; }

        public double Illum1NegDeltaBValue { get => _illum1NegDeltaBValue; set => _illum1NegDeltaBValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1PosDeltaCUsePresence { get => _illum1PosDeltaCUsePresence; set => _illum1PosDeltaCUsePresence = value; }

        public double Illum1PosDeltaCValue { get => _illum1PosDeltaCValue; set => _illum1PosDeltaCValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1NegDeltaCUsePresence { get => _illum1NegDeltaCUsePresence; set => _illum1NegDeltaCUsePresence = value; }

        public double Illum1NegDeltaCValue { get => _illum1NegDeltaCValue; set => _illum1NegDeltaCValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1DeltaEUsePresence { get => _illum1DeltaEUsePresence; set => _illum1DeltaEUsePresence = value; }

        public double Illum1DeltaEValue { get => _illum1DeltaEValue; set => _illum1DeltaEValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1PosDeltaIUsePresence { get => _illum1PosDeltaIUsePresence; set => _illum1PosDeltaIUsePresence = value; }

        public double Illum1PosDeltaIValue { get => _illum1PosDeltaIValue; set => _illum1PosDeltaIValue = value; }

        public DefaultToleranceUsePresenceEnum Illum1NegDeltaIUsePresence { get => _illum1NegDeltaIUsePresence; set => _illum1NegDeltaIUsePresence = value; }

        public double Illum1NegDeltaIValue { get => _illum1NegDeltaIValue; set => _illum1NegDeltaIValue = value; }

        /// <summary>
        /// The second illuminant's B and C properties follow the same YXY scaling as the first
        /// illuminant's, since both read the same isColorSpaceYxy flag.
        /// </summary>
        public DefaultToleranceUsePresenceEnum Illum2PosDeltaAUsePresence { get => _illum2PosDeltaAUsePresence; set => _illum2PosDeltaAUsePresence = value; }

        public double Illum2PosDeltaAValue { get => _illum2PosDeltaAValue; set => _illum2PosDeltaAValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2NegDeltaAUsePresence { get => _illum2NegDeltaAUsePresence; set => _illum2NegDeltaAUsePresence = value; }

        public double Illum2NegDeltaAValue { get => _illum2NegDeltaAValue; set => _illum2NegDeltaAValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2PosDeltaBUsePresence { get => _illum2PosDeltaBUsePresence; set => _illum2PosDeltaBUsePresence = value; }

        public double Illum2PosDeltaBValue { get => _illum2PosDeltaBValue; set => _illum2PosDeltaBValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2NegDeltaBUsePresence { get => _illum2NegDeltaBUsePresence; set => _illum2NegDeltaBUsePresence = value; }

        public double Illum2NegDeltaBValue { get => _illum2NegDeltaBValue; set => _illum2NegDeltaBValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2PosDeltaCUsePresence { get => _illum2PosDeltaCUsePresence; set => _illum2PosDeltaCUsePresence = value; }

        public double Illum2PosDeltaCValue { get => _illum2PosDeltaCValue; set => _illum2PosDeltaCValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2NegDeltaCUsePresence { get => _illum2NegDeltaCUsePresence; set => _illum2NegDeltaCUsePresence = value; }

        public double Illum2NegDeltaCValue { get => _illum2NegDeltaCValue; set => _illum2NegDeltaCValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2DeltaEUsePresence { get => _illum2DeltaEUsePresence; set => _illum2DeltaEUsePresence = value; }

        public double Illum2DeltaEValue { get => _illum2DeltaEValue; set => _illum2DeltaEValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2PosDeltaIUsePresence { get => _illum2PosDeltaIUsePresence; set => _illum2PosDeltaIUsePresence = value; }

        public double Illum2PosDeltaIValue { get => _illum2PosDeltaIValue; set => _illum2PosDeltaIValue = value; }

        public DefaultToleranceUsePresenceEnum Illum2NegDeltaIUsePresence { get => _illum2NegDeltaIUsePresence; set => _illum2NegDeltaIUsePresence = value; }

        public double Illum2NegDeltaIValue { get => _illum2NegDeltaIValue; set => _illum2NegDeltaIValue = value; }

        /// <summary>
        /// Builds the fourteen tables and nothing else. Every enum property starts at its enum's
        /// default value and every double at 0. If an enum's default value has no entry in its
        /// write table, SetTOSCommand throws until that property is assigned.
        /// </summary>
        public CM700dDefaultToleranceData()
        {
            // The table contents here must match the copy in the internal constructor. Either
            // constructor may produce the instance that later builds a TOS_Command, and the two
            // must encode identically.
            this._torDefaultAreaToDefaultToleranceDefaultArea = new System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOR_DefaultAreaEnum>
            {
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_1, TOR_DefaultAreaEnum.DEFALUT_AREA_1 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_2, TOR_DefaultAreaEnum.DEFALUT_AREA_2 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_3, TOR_DefaultAreaEnum.DEFALUT_AREA_3 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_4, TOR_DefaultAreaEnum.DEFALUT_AREA_4 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_5, TOR_DefaultAreaEnum.DEFALUT_AREA_5 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_6, TOR_DefaultAreaEnum.DEFALUT_AREA_6 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_7, TOR_DefaultAreaEnum.DEFALUT_AREA_7 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_8, TOR_DefaultAreaEnum.DEFALUT_AREA_8 }
            };
            this._torMeasCondModeToDefaultToleranceMeasCondMode = new System.Collections.Generic.Dictionary<TOR_MeasCondModeEnum, DefaultToleranceMeasCondModeEnum>
            {
                { TOR_MeasCondModeEnum.SCI, DefaultToleranceMeasCondModeEnum.SCI },
                { TOR_MeasCondModeEnum.SCE, DefaultToleranceMeasCondModeEnum.SCE }
            };
            this._torKindofLimtValueToDefaultToleranceKindofLimitValue = new System.Collections.Generic.Dictionary<TOR_KindofLimitValueEnum, DefaultToleranceKindofLimitValueEnum>
            {
                { TOR_KindofLimitValueEnum.DEFAULT, DefaultToleranceKindofLimitValueEnum.DEFAULT }
            };
            this._torColorSpaceToDefaultToleranceColorSpace = new System.Collections.Generic.Dictionary<TOR_DispCondColorSpaceEnum, DefaultToleranceColorSpaceEnum>
            {
                { TOR_DispCondColorSpaceEnum.LAB, DefaultToleranceColorSpaceEnum.LAB },
                { TOR_DispCondColorSpaceEnum.LCH, DefaultToleranceColorSpaceEnum.LCH },
                { TOR_DispCondColorSpaceEnum.HUNTER_LAB, DefaultToleranceColorSpaceEnum.HUNTER_LAB },
                { TOR_DispCondColorSpaceEnum.YXY, DefaultToleranceColorSpaceEnum.YXY },
                { TOR_DispCondColorSpaceEnum.XYZ, DefaultToleranceColorSpaceEnum.XYZ },
                { TOR_DispCondColorSpaceEnum.MANCEL, DefaultToleranceColorSpaceEnum.MANCEL }
            };
            this._torEquationToDefaultToleranceEquation = new System.Collections.Generic.Dictionary<TOR_DispCondEquationEnum, DefaultToleranceEquationEnum>
            {
                { TOR_DispCondEquationEnum.DE1976, DefaultToleranceEquationEnum.DE1976 },
                { TOR_DispCondEquationEnum.CMC, DefaultToleranceEquationEnum.CMC },
                { TOR_DispCondEquationEnum.DE1994, DefaultToleranceEquationEnum.DE1994 },
                { TOR_DispCondEquationEnum.DE2000, DefaultToleranceEquationEnum.DE2000 }
            };
            this._torTargetIndexToDefaultToleranceTargetIndex = new System.Collections.Generic.Dictionary<TOR_TargetIndexEnum, DefaultToleranceTargetIndexEnum>
            {
                { TOR_TargetIndexEnum.NONE, DefaultToleranceTargetIndexEnum.NONE },
                { TOR_TargetIndexEnum.WHITENESS_E313_73, DefaultToleranceTargetIndexEnum.WHITENESS_E313_73 },
                { TOR_TargetIndexEnum.WHITENESS_E313_96, DefaultToleranceTargetIndexEnum.WHITENESS_E313_96 },
                { TOR_TargetIndexEnum.YELLOWNESS_E313_73, DefaultToleranceTargetIndexEnum.YELLOWNESS_E313_73 },
                { TOR_TargetIndexEnum.YELLOWNESS_D1925, DefaultToleranceTargetIndexEnum.YELLOWNESS_D1925 },
                { TOR_TargetIndexEnum.ISO_BRIGHTNESS, DefaultToleranceTargetIndexEnum.ISO_BRIGHTNESS },
                { TOR_TargetIndexEnum.ANGLE8_GLOSS, DefaultToleranceTargetIndexEnum.ANGLE8_GLOSS }
            };
            this._torUsePresenceToDefaultToleranceUsePresence = new System.Collections.Generic.Dictionary<TOR_UsePresenceEnum, DefaultToleranceUsePresenceEnum>
            {
                { TOR_UsePresenceEnum.UNUSED, DefaultToleranceUsePresenceEnum.UNUSED },
                { TOR_UsePresenceEnum.USE, DefaultToleranceUsePresenceEnum.USE }
            };
            // Write tables start here. SetTOSCommand needs them even on an instance whose settings
            // were all assigned by a caller.
            this._defaultToleranceDefaultAreaToTosDefaultArea = new System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOS_DefaultAreaEnum>
            {
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_1, TOS_DefaultAreaEnum.DEFALUT_AREA_1 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_2, TOS_DefaultAreaEnum.DEFALUT_AREA_2 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_3, TOS_DefaultAreaEnum.DEFALUT_AREA_3 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_4, TOS_DefaultAreaEnum.DEFALUT_AREA_4 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_5, TOS_DefaultAreaEnum.DEFALUT_AREA_5 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_6, TOS_DefaultAreaEnum.DEFALUT_AREA_6 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_7, TOS_DefaultAreaEnum.DEFALUT_AREA_7 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_8, TOS_DefaultAreaEnum.DEFALUT_AREA_8 }
            };
            this._defaultToleranceMeasCondModeToTosMeasCondMode = new System.Collections.Generic.Dictionary<DefaultToleranceMeasCondModeEnum, TOS_MeasCondModeEnum>
            {
                { DefaultToleranceMeasCondModeEnum.SCI, TOS_MeasCondModeEnum.SCI },
                { DefaultToleranceMeasCondModeEnum.SCE, TOS_MeasCondModeEnum.SCE }
            };
            this._defaultToleranceKindofLimitValueToTosKindofLimitValue = new System.Collections.Generic.Dictionary<DefaultToleranceKindofLimitValueEnum, TOS_KindofLimitValueEnum>
            {
                { DefaultToleranceKindofLimitValueEnum.DEFAULT, TOS_KindofLimitValueEnum.DEFAULT }
            };
            this._defaultToleranceColorSpaceToTosColorSpace = new System.Collections.Generic.Dictionary<DefaultToleranceColorSpaceEnum, TOS_DispCondColorSpaceEnum>
            {
                { DefaultToleranceColorSpaceEnum.LAB, TOS_DispCondColorSpaceEnum.LAB },
                { DefaultToleranceColorSpaceEnum.LCH, TOS_DispCondColorSpaceEnum.LCH },
                { DefaultToleranceColorSpaceEnum.HUNTER_LAB, TOS_DispCondColorSpaceEnum.HUNTER_LAB },
                { DefaultToleranceColorSpaceEnum.YXY, TOS_DispCondColorSpaceEnum.YXY },
                { DefaultToleranceColorSpaceEnum.XYZ, TOS_DispCondColorSpaceEnum.XYZ },
                { DefaultToleranceColorSpaceEnum.MANCEL, TOS_DispCondColorSpaceEnum.MANCEL }
            };
            this._defaultToleranceEquationToTosEquation = new System.Collections.Generic.Dictionary<DefaultToleranceEquationEnum, TOS_DispCondEquationEnum>
            {
                { DefaultToleranceEquationEnum.DE1976, TOS_DispCondEquationEnum.DE1976 },
                { DefaultToleranceEquationEnum.CMC, TOS_DispCondEquationEnum.CMC },
                { DefaultToleranceEquationEnum.DE1994, TOS_DispCondEquationEnum.DE1994 },
                { DefaultToleranceEquationEnum.DE2000, TOS_DispCondEquationEnum.DE2000 }
            };
            this._defaultToleranceTargetIndexToTosTargetIndex = new System.Collections.Generic.Dictionary<DefaultToleranceTargetIndexEnum, TOS_TargetIndexEnum>
            {
                { DefaultToleranceTargetIndexEnum.NONE, TOS_TargetIndexEnum.NONE },
                { DefaultToleranceTargetIndexEnum.WHITENESS_E313_73, TOS_TargetIndexEnum.WHITENESS_E313_73 },
                { DefaultToleranceTargetIndexEnum.WHITENESS_E313_96, TOS_TargetIndexEnum.WHITENESS_E313_96 },
                { DefaultToleranceTargetIndexEnum.YELLOWNESS_E313_73, TOS_TargetIndexEnum.YELLOWNESS_E313_73 },
                { DefaultToleranceTargetIndexEnum.YELLOWNESS_D1925, TOS_TargetIndexEnum.YELLOWNESS_D1925 },
                { DefaultToleranceTargetIndexEnum.ISO_BRIGHTNESS, TOS_TargetIndexEnum.ISO_BRIGHTNESS },
                { DefaultToleranceTargetIndexEnum.ANGLE8_GLOSS, TOS_TargetIndexEnum.ANGLE8_GLOSS }
            };
            this._defaultToleranceUsePresenceToTosUsePresence = new System.Collections.Generic.Dictionary<DefaultToleranceUsePresenceEnum, TOS_UsePresenceEnum>
            {
                { DefaultToleranceUsePresenceEnum.UNUSED, TOS_UsePresenceEnum.UNUSED },
                { DefaultToleranceUsePresenceEnum.USE, TOS_UsePresenceEnum.USE }
            };
        }

        /// <summary>
        /// Decodes a TOR_Command into properties. The command must already hold its values, since
        /// every field is read through .Value. An enum code outside the read tables throws
        /// KeyNotFoundException partway through, and the caller gets no instance.
        /// </summary>
        internal CM700dDefaultToleranceData(DefaultToleranceDefaultAreaEnum defaultArea, TOR_Command torCommand)
        {
            // Built before any Set...TOR call below, since those helpers index these fields.
            // Moving the decoding above this block would dereference null dictionaries.
            this._torDefaultAreaToDefaultToleranceDefaultArea = new System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOR_DefaultAreaEnum>
            {
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_1, TOR_DefaultAreaEnum.DEFALUT_AREA_1 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_2, TOR_DefaultAreaEnum.DEFALUT_AREA_2 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_3, TOR_DefaultAreaEnum.DEFALUT_AREA_3 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_4, TOR_DefaultAreaEnum.DEFALUT_AREA_4 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_5, TOR_DefaultAreaEnum.DEFALUT_AREA_5 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_6, TOR_DefaultAreaEnum.DEFALUT_AREA_6 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_7, TOR_DefaultAreaEnum.DEFALUT_AREA_7 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_8, TOR_DefaultAreaEnum.DEFALUT_AREA_8 }
            };
            this._torMeasCondModeToDefaultToleranceMeasCondMode = new System.Collections.Generic.Dictionary<TOR_MeasCondModeEnum, DefaultToleranceMeasCondModeEnum>
            {
                { TOR_MeasCondModeEnum.SCI, DefaultToleranceMeasCondModeEnum.SCI },
                { TOR_MeasCondModeEnum.SCE, DefaultToleranceMeasCondModeEnum.SCE }
            };
            this._torKindofLimtValueToDefaultToleranceKindofLimitValue = new System.Collections.Generic.Dictionary<TOR_KindofLimitValueEnum, DefaultToleranceKindofLimitValueEnum>
            {
                { TOR_KindofLimitValueEnum.DEFAULT, DefaultToleranceKindofLimitValueEnum.DEFAULT }
            };
            this._torColorSpaceToDefaultToleranceColorSpace = new System.Collections.Generic.Dictionary<TOR_DispCondColorSpaceEnum, DefaultToleranceColorSpaceEnum>
            {
                { TOR_DispCondColorSpaceEnum.LAB, DefaultToleranceColorSpaceEnum.LAB },
                { TOR_DispCondColorSpaceEnum.LCH, DefaultToleranceColorSpaceEnum.LCH },
                { TOR_DispCondColorSpaceEnum.HUNTER_LAB, DefaultToleranceColorSpaceEnum.HUNTER_LAB },
                { TOR_DispCondColorSpaceEnum.YXY, DefaultToleranceColorSpaceEnum.YXY },
                { TOR_DispCondColorSpaceEnum.XYZ, DefaultToleranceColorSpaceEnum.XYZ },
                { TOR_DispCondColorSpaceEnum.MANCEL, DefaultToleranceColorSpaceEnum.MANCEL }
            };
            this._torEquationToDefaultToleranceEquation = new System.Collections.Generic.Dictionary<TOR_DispCondEquationEnum, DefaultToleranceEquationEnum>
            {
                { TOR_DispCondEquationEnum.DE1976, DefaultToleranceEquationEnum.DE1976 },
                { TOR_DispCondEquationEnum.CMC, DefaultToleranceEquationEnum.CMC },
                { TOR_DispCondEquationEnum.DE1994, DefaultToleranceEquationEnum.DE1994 },
                { TOR_DispCondEquationEnum.DE2000, DefaultToleranceEquationEnum.DE2000 }
            };
            this._torTargetIndexToDefaultToleranceTargetIndex = new System.Collections.Generic.Dictionary<TOR_TargetIndexEnum, DefaultToleranceTargetIndexEnum>
            {
                { TOR_TargetIndexEnum.NONE, DefaultToleranceTargetIndexEnum.NONE },
                { TOR_TargetIndexEnum.WHITENESS_E313_73, DefaultToleranceTargetIndexEnum.WHITENESS_E313_73 },
                { TOR_TargetIndexEnum.WHITENESS_E313_96, DefaultToleranceTargetIndexEnum.WHITENESS_E313_96 },
                { TOR_TargetIndexEnum.YELLOWNESS_E313_73, DefaultToleranceTargetIndexEnum.YELLOWNESS_E313_73 },
                { TOR_TargetIndexEnum.YELLOWNESS_D1925, DefaultToleranceTargetIndexEnum.YELLOWNESS_D1925 },
                { TOR_TargetIndexEnum.ISO_BRIGHTNESS, DefaultToleranceTargetIndexEnum.ISO_BRIGHTNESS },
                { TOR_TargetIndexEnum.ANGLE8_GLOSS, DefaultToleranceTargetIndexEnum.ANGLE8_GLOSS }
            };
            this._torUsePresenceToDefaultToleranceUsePresence = new System.Collections.Generic.Dictionary<TOR_UsePresenceEnum, DefaultToleranceUsePresenceEnum>
            {
                { TOR_UsePresenceEnum.UNUSED, DefaultToleranceUsePresenceEnum.UNUSED },
                { TOR_UsePresenceEnum.USE, DefaultToleranceUsePresenceEnum.USE }
            };
            this._defaultToleranceDefaultAreaToTosDefaultArea = new System.Collections.Generic.Dictionary<DefaultToleranceDefaultAreaEnum, TOS_DefaultAreaEnum>
            {
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_1, TOS_DefaultAreaEnum.DEFALUT_AREA_1 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_2, TOS_DefaultAreaEnum.DEFALUT_AREA_2 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_3, TOS_DefaultAreaEnum.DEFALUT_AREA_3 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_4, TOS_DefaultAreaEnum.DEFALUT_AREA_4 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_5, TOS_DefaultAreaEnum.DEFALUT_AREA_5 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_6, TOS_DefaultAreaEnum.DEFALUT_AREA_6 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_7, TOS_DefaultAreaEnum.DEFALUT_AREA_7 },
                { DefaultToleranceDefaultAreaEnum.DEFALUT_AREA_8, TOS_DefaultAreaEnum.DEFALUT_AREA_8 }
            };
            this._defaultToleranceMeasCondModeToTosMeasCondMode = new System.Collections.Generic.Dictionary<DefaultToleranceMeasCondModeEnum, TOS_MeasCondModeEnum>
            {
                { DefaultToleranceMeasCondModeEnum.SCI, TOS_MeasCondModeEnum.SCI },
                { DefaultToleranceMeasCondModeEnum.SCE, TOS_MeasCondModeEnum.SCE }
            };
            this._defaultToleranceKindofLimitValueToTosKindofLimitValue = new System.Collections.Generic.Dictionary<DefaultToleranceKindofLimitValueEnum, TOS_KindofLimitValueEnum>
            {
                { DefaultToleranceKindofLimitValueEnum.DEFAULT, TOS_KindofLimitValueEnum.DEFAULT }
            };
            this._defaultToleranceColorSpaceToTosColorSpace = new System.Collections.Generic.Dictionary<DefaultToleranceColorSpaceEnum, TOS_DispCondColorSpaceEnum>
            {
                { DefaultToleranceColorSpaceEnum.LAB, TOS_DispCondColorSpaceEnum.LAB },
                { DefaultToleranceColorSpaceEnum.LCH, TOS_DispCondColorSpaceEnum.LCH },
                { DefaultToleranceColorSpaceEnum.HUNTER_LAB, TOS_DispCondColorSpaceEnum.HUNTER_LAB },
                { DefaultToleranceColorSpaceEnum.YXY, TOS_DispCondColorSpaceEnum.YXY },
                { DefaultToleranceColorSpaceEnum.XYZ, TOS_DispCondColorSpaceEnum.XYZ },
                { DefaultToleranceColorSpaceEnum.MANCEL, TOS_DispCondColorSpaceEnum.MANCEL }
            };
            this._defaultToleranceEquationToTosEquation = new System.Collections.Generic.Dictionary<DefaultToleranceEquationEnum, TOS_DispCondEquationEnum>
            {
                { DefaultToleranceEquationEnum.DE1976, TOS_DispCondEquationEnum.DE1976 },
                { DefaultToleranceEquationEnum.CMC, TOS_DispCondEquationEnum.CMC },
                { DefaultToleranceEquationEnum.DE1994, TOS_DispCondEquationEnum.DE1994 },
                { DefaultToleranceEquationEnum.DE2000, TOS_DispCondEquationEnum.DE2000 }
            };
            this._defaultToleranceTargetIndexToTosTargetIndex = new System.Collections.Generic.Dictionary<DefaultToleranceTargetIndexEnum, TOS_TargetIndexEnum>
            {
                { DefaultToleranceTargetIndexEnum.NONE, TOS_TargetIndexEnum.NONE },
                { DefaultToleranceTargetIndexEnum.WHITENESS_E313_73, TOS_TargetIndexEnum.WHITENESS_E313_73 },
                { DefaultToleranceTargetIndexEnum.WHITENESS_E313_96, TOS_TargetIndexEnum.WHITENESS_E313_96 },
                { DefaultToleranceTargetIndexEnum.YELLOWNESS_E313_73, TOS_TargetIndexEnum.YELLOWNESS_E313_73 },
                { DefaultToleranceTargetIndexEnum.YELLOWNESS_D1925, TOS_TargetIndexEnum.YELLOWNESS_D1925 },
                { DefaultToleranceTargetIndexEnum.ISO_BRIGHTNESS, TOS_TargetIndexEnum.ISO_BRIGHTNESS },
                { DefaultToleranceTargetIndexEnum.ANGLE8_GLOSS, TOS_TargetIndexEnum.ANGLE8_GLOSS }
            };
            this._defaultToleranceUsePresenceToTosUsePresence = new System.Collections.Generic.Dictionary<DefaultToleranceUsePresenceEnum, TOS_UsePresenceEnum>
            {
                { DefaultToleranceUsePresenceEnum.UNUSED, TOS_UsePresenceEnum.UNUSED },
                { DefaultToleranceUsePresenceEnum.USE, TOS_UsePresenceEnum.USE }
            };

            // The area comes from the caller, not from the command. It should match the area the
            // command was issued for.
            DefaultArea = defaultArea;
            // Unlike every other setting decoded here, the mode is read from the command's
            // Send_MeasCondMode rather than from a Recv_ field.
            this.SetMeasCondModeTOR(torCommand.Send_MeasCondMode.Value);
            // The kind of limit value decodes only if the received value is DEFAULT, the table's
            // single entry.
            this.SetKindofLimitValueTOR(torCommand.Recv_KindofLimitValue.Value);
            // The parametric factors are divided by 100: a received 150 gives 1.5, 100 gives 1.0
            // and 0 gives 0.
            this.ParametricCMCl = this.SetParametricTOR(torCommand.Recv_ToleranceCMCParaml.Value);
            this.ParametricCMCc = this.SetParametricTOR(torCommand.Recv_ToleranceCMCParamc.Value);
            this.ParametricE94l = this.SetParametricTOR(torCommand.Recv_ToleranceE1994Paraml.Value);
            this.ParametricE94c = this.SetParametricTOR(torCommand.Recv_ToleranceE1994Paramc.Value);
            this.ParametricE94h = this.SetParametricTOR(torCommand.Recv_ToleranceE1994Paramh.Value);
            this.ParametricE00l = this.SetParametricTOR(torCommand.Recv_ToleranceE2000Paraml.Value);
            this.ParametricE00c = this.SetParametricTOR(torCommand.Recv_ToleranceE2000Paramc.Value);
            this.ParametricE00h = this.SetParametricTOR(torCommand.Recv_ToleranceE2000Paramh.Value);
            // The color space must be decoded before isColorSpaceYxy is computed on the lines
            // below. Reordering would test the stale ColorSpace and scale B and C wrongly.
            this.SetColorSpaceTOR(torCommand.Recv_DispCondColorSpace.Value);
            this.SetEquationTOR(torCommand.Recv_DispCondEquation.Value);
            this.SetTargetIndexTOR(torCommand.Recv_TargetIndex.Value);
            bool isColorSpaceYxy = this.IsColoSpaceYxy();
            // Each flag goes through the two-entry use-presence table. Each value is divided down,
            // so a received 25 becomes 2.5.
            this.Illum1PosDeltaAUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1PosDeltaAUsePresence.Value);
            this.Illum1PosDeltaAValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1PosDeltaAValue.Value);
            this.Illum1NegDeltaAUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1NegDeltaAUsePresence.Value);
            // isNeg negates after scaling, so a received 15 for the negative A limit is stored as
            // -1.5.
            this.Illum1NegDeltaAValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1NegDeltaAValue.Value, isNeg: true);
            this.Illum1PosDeltaBUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1PosDeltaBUsePresence.Value);
            // With YXY active, a received 25 becomes 0.025. In any other color space it becomes
            // 2.5.
            this.Illum1PosDeltaBValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1PosDeltaBValue.Value, isColorSpaceYxy: isColorSpaceYxy);
            this.Illum1NegDeltaBUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1NegDeltaBUsePresence.Value);
            // Both flags combine here: under YXY, a received 40 becomes -0.04.
            this.Illum1NegDeltaBValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1NegDeltaBValue.Value, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            this.Illum1PosDeltaCUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1PosDeltaCUsePresence.Value);
            this.Illum1PosDeltaCValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1PosDeltaCValue.Value, isColorSpaceYxy: isColorSpaceYxy);
            this.Illum1NegDeltaCUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1NegDeltaCUsePresence.Value);
            this.Illum1NegDeltaCValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1NegDeltaCValue.Value, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            this.Illum1DeltaEUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1DeltaEUsePresence.Value);
            // DeltaE has only one limit, so it is never negated and never uses the YXY factor: 12
            // becomes 1.2.
            this.Illum1DeltaEValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1DeltaEValue.Value);
            this.Illum1PosDeltaIUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1PosDeltaIUsePresence.Value);
            this.Illum1PosDeltaIValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1PosDeltaIValue.Value);
            this.Illum1NegDeltaIUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum1NegDeltaIUsePresence.Value);
            this.Illum1NegDeltaIValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum1NegDeltaIValue.Value, isNeg: true);
            // Illuminant 2 decoding repeats illuminant 1 field for field, with the same sign and
            // color-space flags on the same letters.
            this.Illum2PosDeltaAUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2PosDeltaAUsePresence.Value);
            this.Illum2PosDeltaAValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2PosDeltaAValue.Value);
            this.Illum2NegDeltaAUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2NegDeltaAUsePresence.Value);
            this.Illum2NegDeltaAValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2NegDeltaAValue.Value, isNeg: true);
            this.Illum2PosDeltaBUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2PosDeltaBUsePresence.Value);
            this.Illum2PosDeltaBValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2PosDeltaBValue.Value, isColorSpaceYxy: isColorSpaceYxy);
            this.Illum2NegDeltaBUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2NegDeltaBUsePresence.Value);
            this.Illum2NegDeltaBValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2NegDeltaBValue.Value, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            this.Illum2PosDeltaCUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2PosDeltaCUsePresence.Value);
            this.Illum2PosDeltaCValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2PosDeltaCValue.Value, isColorSpaceYxy: isColorSpaceYxy);
            this.Illum2NegDeltaCUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2NegDeltaCUsePresence.Value);
            this.Illum2NegDeltaCValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2NegDeltaCValue.Value, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            this.Illum2DeltaEUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2DeltaEUsePresence.Value);
            this.Illum2DeltaEValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2DeltaEValue.Value);
            this.Illum2PosDeltaIUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2PosDeltaIUsePresence.Value);
            this.Illum2PosDeltaIValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2PosDeltaIValue.Value);
            this.Illum2NegDeltaIUsePresence = this.SetUserPresenceTOR(torCommand.Recv_Illum2NegDeltaIUsePresence.Value);
            this.Illum2NegDeltaIValue = this.SetDefaultToleranceTOR(torCommand.Recv_Illum2NegDeltaIValue.Value, isNeg: true);
        }

        /// <summary>
        /// A table lookup from this class's area enum to the TOR enum. Unlike the private TOR
        /// helpers, it returns the result instead of storing it, and an area outside 1 through 8
        /// throws.
        /// </summary>
        internal TOR_DefaultAreaEnum SetDefaultAreaTOR(DefaultToleranceDefaultAreaEnum defaultArea) => this._torDefaultAreaToDefaultToleranceDefaultArea[defaultArea];

        /// <summary>
        /// These private helpers store into the matching property directly. SetUserPresenceTOR
        /// differs: it returns its result so one helper can serve twenty different properties.
        /// </summary>
        private void SetMeasCondModeTOR(TOR_MeasCondModeEnum torMeasCondMode) => this.MeasCondMode = this._torMeasCondModeToDefaultToleranceMeasCondMode[torMeasCondMode];

        private void SetKindofLimitValueTOR(TOR_KindofLimitValueEnum torKindLimitofValue) => this.KindofLimitValue = this._torKindofLimtValueToDefaultToleranceKindofLimitValue[torKindLimitofValue];

        private void SetColorSpaceTOR(TOR_DispCondColorSpaceEnum torColorSpace) => this.ColorSpace = this._torColorSpaceToDefaultToleranceColorSpace[torColorSpace];

        private void SetEquationTOR(TOR_DispCondEquationEnum torEquation) => this.Equation = this._torEquationToDefaultToleranceEquation[torEquation];

        private void SetTargetIndexTOR(TOR_TargetIndexEnum torTargetIndex) => this.TargetIndex = this._torTargetIndexToDefaultToleranceTargetIndex[torTargetIndex];

        /// <summary>
        /// Returns instead of assigning because the caller picks which of the twenty flag
        /// properties receives the result.
        /// </summary>
        private DefaultToleranceUsePresenceEnum SetUserPresenceTOR(TOR_UsePresenceEnum torUserPresence) => this._torUsePresenceToDefaultToleranceUsePresence[torUserPresence];

        /// <summary>
        /// Casting before dividing keeps the fraction, so 150 gives 1.5 rather than 1. Negative
        /// codes stay negative.
        /// </summary>
        private double SetParametricTOR(int parametric) => (double)parametric / 100;

        /// <summary>
        /// Turns a received integer tolerance into a double. It divides by 10 by default, or by
        /// 1000 when isColorSpaceYxy is true, then flips the sign for negative-side limits. Callers
        /// pass isColorSpaceYxy only for B and C values.
        /// </summary>
        private double SetDefaultToleranceTOR(int defaultTolerance, bool isColorSpaceYxy = false, bool isNeg = false)
        {
            double magnification = 10;

            if (isColorSpaceYxy)
            {
                magnification = 1000;
            }

            // The cast happens before dividing so the result keeps its fraction: 7 gives 0.7, not
            // 0.
            double value = (double)defaultTolerance / magnification;

            // Negation comes last, after scaling. A received 0 becomes -0.0, which compares equal
            // to 0 and encodes back to 0.
            if (isNeg)
            {
                return value * -1;
            }

            return value;
        }

        /// <summary>
        /// Builds a fresh TOS_Command from the current properties, mirroring the internal
        /// constructor's decoding step for step, and returns it without sending. Any unmapped enum
        /// property throws before the command is returned.
        /// </summary>
        internal TOS_Command SetTOSCommand()
        {
            TOS_Command torCommand = new TOS_Command();

            // DefaultArea is written to the command here, whereas decoding took it from the
            // constructor argument.
            torCommand.Send_DefaultArea.Value = this.SetDefaultAreaTOS();
            // The mode goes to Send_MeasCondMode, the same command field the internal constructor
            // decodes it from.
            torCommand.Send_MeasCondMode.Value = this.SetMeasCondModeTOS();
            torCommand.Send_KindofLimitValue.Value = this.SetKindofLimitValueTOS();
            // Multiplied by 100 and rounded, so 1.5 becomes 150 and 1.234 becomes 123.
            torCommand.Send_ToleranceCMCParaml.Value = this.SetParametricTOS(this.ParametricCMCl);
            torCommand.Send_ToleranceCMCParamc.Value = this.SetParametricTOS(this.ParametricCMCc);
            torCommand.Send_ToleranceE1994Paraml.Value = this.SetParametricTOS(this.ParametricE94l);
            torCommand.Send_ToleranceE1994Paramc.Value = this.SetParametricTOS(this.ParametricE94c);
            torCommand.Send_ToleranceE1994Paramh.Value = this.SetParametricTOS(this.ParametricE94h);
            torCommand.Send_ToleranceE2000Paraml.Value = this.SetParametricTOS(this.ParametricE00l);
            torCommand.Send_ToleranceE2000Paramc.Value = this.SetParametricTOS(this.ParametricE00c);
            torCommand.Send_ToleranceE2000Paramh.Value = this.SetParametricTOS(this.ParametricE00h);
            // The color space is encoded before the flag below is taken, although both read the
            // same property, so their order does not change the result here.
            torCommand.Send_DispCondColorSpace.Value = this.SetColorSpaceTOS();
            torCommand.Send_DispCondEquation.Value = this.SetEquationTOS();
            torCommand.Send_TargetIndex.Value = this.SetTargetIndexTOS();
            // Reads ColorSpace as it is now. B and C values are therefore scaled for the current
            // color space, not the one they were received under.
            bool isColorSpaceYxy = this.IsColoSpaceYxy();
            // Flags encode through the two-entry write table. A value is written even when its
            // flag is UNUSED.
            torCommand.Send_Illum1PosDeltaAUsePresence.Value = this.SetUsePresenceTOS(this.Illum1PosDeltaAUsePresence);

            torCommand.Send_Illum1PosDeltaAValue.Value = this.SetDefaultToleranceTOS(this.Illum1PosDeltaAValue);

            torCommand.Send_Illum1NegDeltaAUsePresence.Value = this.SetUsePresenceTOS(this.Illum1NegDeltaAUsePresence);

            // A stored -1.5 becomes Math.Round(-15) = -15, then is negated to 15, the same integer
            // the decoder received.
            torCommand.Send_Illum1NegDeltaAValue.Value = this.SetDefaultToleranceTOS(this.Illum1NegDeltaAValue, isNeg: true);
            torCommand.Send_Illum1PosDeltaBUsePresence.Value = this.SetUsePresenceTOS(this.Illum1PosDeltaBUsePresence);
            // Under YXY, 0.025 times 1000 rounds to 25. Under any other color space, 0.025 times
            // 10 rounds to 0.
            torCommand.Send_Illum1PosDeltaBValue.Value = this.SetDefaultToleranceTOS(this.Illum1PosDeltaBValue, isColorSpaceYxy: isColorSpaceYxy);
            torCommand.Send_Illum1NegDeltaBUsePresence.Value = this.SetUsePresenceTOS(this.Illum1NegDeltaBUsePresence);
            // A positive value assigned to this negative B limit would go out negated: +0.04 under
            // YXY sends -40.
            torCommand.Send_Illum1NegDeltaBValue.Value = this.SetDefaultToleranceTOS(this.Illum1NegDeltaBValue, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            torCommand.Send_Illum1PosDeltaCUsePresence.Value = this.SetUsePresenceTOS(this.Illum1PosDeltaCUsePresence);
            torCommand.Send_Illum1PosDeltaCValue.Value = this.SetDefaultToleranceTOS(this.Illum1PosDeltaCValue, isColorSpaceYxy: isColorSpaceYxy);
            torCommand.Send_Illum1NegDeltaCUsePresence.Value = this.SetUsePresenceTOS(this.Illum1NegDeltaCUsePresence);
            torCommand.Send_Illum1NegDeltaCValue.Value = this.SetDefaultToleranceTOS(this.Illum1NegDeltaCValue, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            torCommand.Send_Illum1DeltaEUsePresence.Value = this.SetUsePresenceTOS(this.Illum1DeltaEUsePresence);

            // DeltaE is encoded with factor 10 and no sign flip, matching its decoding: 1.2 sends
            // 12.
            torCommand.Send_Illum1DeltaEValue.Value = this.SetDefaultToleranceTOS(this.Illum1DeltaEValue);
            torCommand.Send_Illum1PosDeltaIUsePresence.Value = this.SetUsePresenceTOS(this.Illum1PosDeltaIUsePresence);

            torCommand.Send_Illum1PosDeltaIValue.Value = this.SetDefaultToleranceTOS(this.Illum1PosDeltaIValue);

            torCommand.Send_Illum1NegDeltaIUsePresence.Value = this.SetUsePresenceTOS(this.Illum1NegDeltaIUsePresence);

            torCommand.Send_Illum1NegDeltaIValue.Value = this.SetDefaultToleranceTOS(this.Illum1NegDeltaIValue, isNeg: true);
            // Illuminant 2 encoding repeats illuminant 1 with the same flags on the same letters,
            // so both illuminants' B and C follow the current color space.
            torCommand.Send_Illum2PosDeltaAUsePresence.Value = this.SetUsePresenceTOS(this.Illum2PosDeltaAUsePresence);

            torCommand.Send_Illum2PosDeltaAValue.Value = this.SetDefaultToleranceTOS(this.Illum2PosDeltaAValue);

            torCommand.Send_Illum2NegDeltaAUsePresence.Value = this.SetUsePresenceTOS(this.Illum2NegDeltaAUsePresence);

            torCommand.Send_Illum2NegDeltaAValue.Value = this.SetDefaultToleranceTOS(this.Illum2NegDeltaAValue, isNeg: true);
            torCommand.Send_Illum2PosDeltaBUsePresence.Value = this.SetUsePresenceTOS(this.Illum2PosDeltaBUsePresence);
            torCommand.Send_Illum2PosDeltaBValue.Value = this.SetDefaultToleranceTOS(this.Illum2PosDeltaBValue, isColorSpaceYxy: isColorSpaceYxy);
            torCommand.Send_Illum2NegDeltaBUsePresence.Value = this.SetUsePresenceTOS(this.Illum2NegDeltaBUsePresence);
            torCommand.Send_Illum2NegDeltaBValue.Value = this.SetDefaultToleranceTOS(this.Illum2NegDeltaBValue, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            torCommand.Send_Illum2PosDeltaCUsePresence.Value = this.SetUsePresenceTOS(this.Illum2PosDeltaCUsePresence);
            torCommand.Send_Illum2PosDeltaCValue.Value = this.SetDefaultToleranceTOS(this.Illum2PosDeltaCValue, isColorSpaceYxy: isColorSpaceYxy);
            torCommand.Send_Illum2NegDeltaCUsePresence.Value = this.SetUsePresenceTOS(this.Illum2NegDeltaCUsePresence);
            torCommand.Send_Illum2NegDeltaCValue.Value = this.SetDefaultToleranceTOS(this.Illum2NegDeltaCValue, isColorSpaceYxy: isColorSpaceYxy, isNeg: true);
            torCommand.Send_Illum2DeltaEUsePresence.Value = this.SetUsePresenceTOS(this.Illum2DeltaEUsePresence);

            torCommand.Send_Illum2DeltaEValue.Value = this.SetDefaultToleranceTOS(this.Illum2DeltaEValue);
            torCommand.Send_Illum2PosDeltaIUsePresence.Value = this.SetUsePresenceTOS(this.Illum2PosDeltaIUsePresence);

            torCommand.Send_Illum2PosDeltaIValue.Value = this.SetDefaultToleranceTOS(this.Illum2PosDeltaIValue);

            torCommand.Send_Illum2NegDeltaIUsePresence.Value = this.SetUsePresenceTOS(this.Illum2NegDeltaIUsePresence);

            torCommand.Send_Illum2NegDeltaIValue.Value = this.SetDefaultToleranceTOS(this.Illum2NegDeltaIValue, isNeg: true);

            // A new command is built on every call, so property changes made after this returns do
            // not alter it.
            return torCommand;
        }

        /// <summary>
        /// These helpers read the current property and look it up in the write tables. A value with
        /// no entry throws KeyNotFoundException and aborts SetTOSCommand.
        /// </summary>
        internal TOS_DefaultAreaEnum SetDefaultAreaTOS() => this._defaultToleranceDefaultAreaToTosDefaultArea[this.DefaultArea];

        internal TOS_MeasCondModeEnum SetMeasCondModeTOS() => this._defaultToleranceMeasCondModeToTosMeasCondMode[this.MeasCondMode];

        internal TOS_KindofLimitValueEnum SetKindofLimitValueTOS() => this._defaultToleranceKindofLimitValueToTosKindofLimitValue[this.KindofLimitValue];

        internal TOS_DispCondColorSpaceEnum SetColorSpaceTOS() => this._defaultToleranceColorSpaceToTosColorSpace[this.ColorSpace];

        internal TOS_DispCondEquationEnum SetEquationTOS() => this._defaultToleranceEquationToTosEquation[this.Equation];

        internal TOS_TargetIndexEnum SetTargetIndexTOS() => this._defaultToleranceTargetIndexToTosTargetIndex[this.TargetIndex];

        /// <summary>
        /// Takes its flag as an argument so the same lookup serves all twenty flags.
        /// </summary>
        internal TOS_UsePresenceEnum SetUsePresenceTOS(DefaultToleranceUsePresenceEnum usePresence) => this._defaultToleranceUsePresenceToTosUsePresence[usePresence];

        /// <summary>
        /// Math.Round rounds halves to even by default, so 0.125 gives 12.5, which rounds to 12,
        /// and 0.375 gives 37.5, which rounds to 38.
        /// </summary>
        private int SetParametricTOS(double parametric) => (int)System.Math.Round(parametric * 100);

        /// <summary>
        /// The inverse of SetDefaultToleranceTOR. It multiplies by 10, or by 1000 for YXY, rounds
        /// to the nearest integer, then flips the sign for negative-side limits. For values that
        /// came from decoding, this reproduces the received integer.
        /// </summary>
        private int SetDefaultToleranceTOS(double defaultTolerance, bool isColorSpaceYxy = false, bool isNeg = false)
        {
            // The default factor matches the decoder's divisor of 10, so 2.5 goes back out as 25.
            int magnification = 10;

            if (isColorSpaceYxy)
            {
                magnification = 1000;
            }

            // Rounding before the cast matters because a plain cast truncates toward zero. A
            // product that lands slightly under 25 through binary error would otherwise become 24.
            int value = (int)System.Math.Round(defaultTolerance * magnification);

            if (isNeg)
            {
                // The sign flip undoes the negation applied when decoding, so a stored -1.5 goes
                // back out as 15.
                return value * -1;
            }

            return value;
        }

        /// <summary>
        /// Both directions use this to choose the B and C factor. Only YXY selects the factor 1000,
        /// and the other five mapped color spaces use 10.
        /// </summary>
        private bool IsColoSpaceYxy() => this.ColorSpace == DefaultToleranceColorSpaceEnum.YXY;
    }
}
