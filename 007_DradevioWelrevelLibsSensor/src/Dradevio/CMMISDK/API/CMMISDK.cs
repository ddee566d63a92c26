/*
 * Declares only enums, with no state or methods: they give numbers to instrument settings,
 * measurement conditions, function and usage-counter ids, tolerance items and call result codes.
 * Several enums are numbered in step, so a value lines up across them. The M_TIMES_FUNC_ counters
 * reuse the FunctionId numbers, the key counters follow the Key order from 401, and the angle
 * members of DataType and ToleranceType both run 0 to 17. Other enums look alike but are numbered
 * differently. A member without an explicit value is one more than the member before it, so
 * inserting or moving a member renumbers every implicit member after it.
 */
namespace Dradevio.CMMISDK.API
{
    /// <summary>
    /// Custom display items; the values follow the instrument's custom item list, NONE first.
    /// </summary>
    public enum _CMMISDK_CustomIndex
    {
        CUSTOM_NONE,
        CUSTOM_L,
        CUSTOM_A,
        CUSTOM_B,
        CUSTOM_C,
        CUSTOM_H,
        CUSTOM_HL,
        CUSTOM_HA,
        CUSTOM_HB,
        CUSTOM_X,
        CUSTOM_Y,
        CUSTOM_Z,
        CUSTOM_SX,
        CUSTOM_SY,
        /// <summary>
        /// ToleranceId has no MSL members. Up to SY, custom index n matches tolerance id -n
        /// (CUSTOM_SY is 13, TOLERANCE_ID_SY is -13). From WI_E on, the gap is 3: CUSTOM_WI_E is 17
        /// but TOLERANCE_ID_WI_E is -14, and CUSTOM_GU is 23 but TOLERANCE_ID_GU is -20.
        /// </summary>
        CUSTOM_MSL_H,
        CUSTOM_MSL_V,
        CUSTOM_MSL_C,
        CUSTOM_WI_E,
        CUSTOM_WI_C,
        CUSTOM_TINT_C,
        CUSTOM_YI_E,
        CUSTOM_YI_D,
        CUSTOM_B_ISO,
        CUSTOM_GU,
    }
    /// <summary>
    /// Members 0 to 3 have the same numbers as the first four members of _CMMISDK_DataAttrAll, so a
    /// cast into that enum keeps the item; the reverse cast holds only for values below 4.
    /// </summary>
    public enum _CMMISDK_DataAttr
    {
        DATAATTR_SPEC,
        DATAATTR_LAB,
        DATAATTR_HLAB,
        DATAATTR_XYZ,
    }
    public enum _CMMISDK_DataAttrAll
    {
        DATAATTRALL_SPEC,
        DATAATTRALL_LAB,
        DATAATTRALL_HLAB,
        DATAATTRALL_XYZ,
        /// <summary>
        /// The 32 variants repeat the first four items in the same order, each four higher:
        /// DATAATTRALL_HLAB32 is 6, which is DATAATTRALL_HLAB (2) plus 4.
        /// </summary>
        DATAATTRALL_SPEC32,
        DATAATTRALL_LAB32,
        DATAATTRALL_HLAB32,
        DATAATTRALL_XYZ32
    }
    /// <summary>
    /// Many members share a number, because the angle members reuse 0 to 17 under the gloss,
    /// SCI/SCE and UV members. A switch therefore cannot list both DATATYPE_GLOSS and
    /// DATATYPE_L_ANGLE_M15 as cases, and Enum.ToString on a shared value may print either name.
    /// </summary>
    public enum _CMMISDK_DataType
    {
        DATATYPE_GLOSS,
        /// <summary>
        /// DATATYPE_SPEC and DATATYPE_SCI are both 1, and DATATYPE_SCE follows as 2. These numbers
        /// differ from _CMMISDK_SpecularComponent, where SC_SCI is 0 and SC_SCE is 1.
        /// </summary>
        DATATYPE_SPEC,
        DATATYPE_SCI = 1,
        DATATYPE_SCE,
        DATATYPE_BACKWHITE,
        DATATYPE_BACKBLACK,
        DATATYPE_UVFULL,
        DATATYPE_UVCUT,
        /// <summary>
        /// An alias to a member declared further down is legal in C#. The SCI_UV members take the
        /// SPEC_UV numbers 10, 12 and 14, and each SCE member after one is one higher, so
        /// DATATYPE_SCE_UVCUT is 13.
        /// </summary>
        DATATYPE_SCI_UVFULL = DATATYPE_SPEC_UVFULL,
        DATATYPE_SCE_UVFULL,
        DATATYPE_SCI_UVCUT = DATATYPE_SPEC_UVCUT,
        DATATYPE_SCE_UVCUT,
        DATATYPE_SCI_UVADJ = DATATYPE_SPEC_UVADJ,
        DATATYPE_SCE_UVADJ,
        DATATYPE_SPEC_UVFULL = 10,
        DATATYPE_SPEC_UVCUT = 12,
        DATATYPE_SPEC_UVADJ = 14,
        /// <summary>
        /// Numbering resumes from the explicit 16, giving DATATYPE_TEMP_SAMPLE 17 and
        /// DATATYPE_TEMP_ENVIRONMENT 18, just past DATATYPE_SCE_UVADJ at 15.
        /// </summary>
        DATATYPE_TRA = 16,
        DATATYPE_TEMP_SAMPLE,
        DATATYPE_TEMP_ENVIRONMENT,
        /// <summary>
        /// The angle block restarts at 0 and runs in groups of six for L, R and DP.
        /// DATATYPE_DP_ANGLE_45 is 12 + 3 = 15, the same number as DATATYPE_SCE_UVADJ. These are
        /// also the same numbers as the TOLETYPE_ angle members.
        /// </summary>
        DATATYPE_L_ANGLE_M15 = 0,
        DATATYPE_L_ANGLE_15,
        DATATYPE_L_ANGLE_25,
        DATATYPE_L_ANGLE_45,
        DATATYPE_L_ANGLE_75,
        DATATYPE_L_ANGLE_110,
        DATATYPE_R_ANGLE_M15,
        DATATYPE_R_ANGLE_15,
        DATATYPE_R_ANGLE_25,
        DATATYPE_R_ANGLE_45,
        DATATYPE_R_ANGLE_75,
        DATATYPE_R_ANGLE_110,
        DATATYPE_DP_ANGLE_M15,
        DATATYPE_DP_ANGLE_15,
        DATATYPE_DP_ANGLE_25,
        DATATYPE_DP_ANGLE_45,
        DATATYPE_DP_ANGLE_75,
        DATATYPE_DP_ANGLE_110,
    }
    public enum _CMMISDK_DateFormat
    {
        DF_YYYYMMDD,
        DF_MMDDYYYY,
        DF_DDMMYYYY
    }
    public enum _CMMISDK_DateType
    {
        DATETYPE_COLOR,
        DATETYPE_GLOSS,
    }
    public enum _CMMISDK_DiagnosisId
    {
        DIAGID_REPEATABILITY,
        DIAGID_REPRODUCIBILITY,
        DIAGID_LIGHTSOURCE,
    }
    public enum _CMMISDK_DiagnosisInfo
    {
        DIAGRES_NONE,
        DIAGRES_GREEN,
        DIAGRES_YELLOW,
        DIAGRES_RED,
    }
    /// <summary>
    /// These numbers differ from _CMMISDK_LightDirection, where L is 1 and DP is 4, so a value
    /// cannot be cast from one of the two enums into the other.
    /// </summary>
    public enum _CMMISDK_Direction
    {
        DIRECTION_DP,
        DIRECTION_L,
    }
    public enum _CMMISDK_Equation
    {
        EQUATION_DE1976,
        EQUATION_CMC,
        EQUATION_DE1994,
        EQUATION_DE2000,
        EQUATION_DEH,
        EQUATION_DEP,
        EQUATION_DEC,
        EQUATION_DE99o,
        EQUATION_FMC2,
        EQUATION_DE1994SP
    }
    public enum _CMMISDK_FilterIndex
    {
        FILTER_OFF,
        FILTER_SAVE,
        FILTER_GROUP,
    }
    public enum _CMMISDK_FunctionId
    {
        /// <summary>
        /// Ids are grouped by explicit start values and count up by one within a group, so
        /// FUNCID_SET_WID is 1073 and FUNCID_COM_SCANNER_PIN is 1516. Some numbers inside a group
        /// are skipped, such as 1215 and 1503.
        /// </summary>
        FUNCID_ZEROCAL = 1000,
        FUNCID_WHITECAL = 1010,
        FUNCID_GLOSSCAL = 1020,
        FUNCID_USERCAL = 1030,
        FUNCID_WRN_WHITE = 1070,
        FUNCID_WRN_ANNUAL,
        FUNCID_USER_ENABLE,
        FUNCID_SET_WID,
        FUNCID_SET_WDATA,
        FUNCID_SET_GID,
        FUNCID_SET_GDATA,
        FUNCID_SET_UID,
        FUNCID_SET_UDATA,
        /// <summary>
        /// FUNCID_ZERO_CAL_SKIP (1079) is the only function id here with no M_TIMES_FUNC_ member of
        /// the same number in _CMMISDK_MetricsId.
        /// </summary>
        FUNCID_ZERO_CAL_SKIP,
        FUNCID_COND_AREA = 1100,
        FUNCID_COND_SCIE,
        FUNCID_AUTOAVE,
        FUNCID_MANUAVE,
        FUNCID_MODE,
        FUNCID_MANUAVE_SAVE,
        FUNCID_UV,
        FUNCID_ANGLE,
        FUNCID_TILTDETECTION,
        FUNCID_TYPE,
        FUNCID_MANUAVE_SMC,
        FUNCID_COND_OUTPUT = 1116,
        FUNCID_TARGET_MEAS = 1201,
        FUNCID_TARGET_DELETE,
        FUNCID_TARGET_DELETEALL,
        FUNCID_TARGET_NAME,
        FUNCID_TARGET_PRINT,
        FUNCID_TARGET_SET,
        FUNCID_TARGET_PROTECT,
        FUNCID_TARGET_FILTER,
        FUNCID_TARGET_TOLERANCE,
        FUNCID_TARGET_PARAMETRIC,
        FUNCID_TARGET_GROUP,
        FUNCID_TARGET_JUMP,
        FUNCID_TARGET_INPUT_DATA,
        FUNCID_TARGET_INPUT_COLOR,
        FUNCID_TARGET_TOLERANCE_SEL = 1216,
        FUNCID_SAMPLE_MEAS = 1301,
        FUNCID_SAMPLE_DELETE,
        FUNCID_SAMPLE_DELETEALL,
        FUNCID_SAMPLE_NAME,
        FUNCID_SAMPLE_PRINT,
        FUNCID_SAMPLE_JUMP,
        FUNCID_SAMPLE_COPY,
        FUNCID_SAMPLE_RELATION,
        FUNCID_SAMPLE_AUTO = 1310,
        FUNCID_SAMPLE_AUTODATA,
        FUNCID_COND_DISPTYPE = 1400,
        FUNCID_COND_OBSILL1,
        FUNCID_COND_OBSILL2,
        FUNCID_COND_COLOR,
        FUNCID_COND_EQUATION,
        FUNCID_COND_INDEX,
        FUNCID_COND_CUSTOM,
        FUNCID_COND_USEREQU = 1420,
        FUNCID_COND_USERCLASS,
        FUNCID_COND_USERILL = 1430,
        FUNCID_DATA_TOLERANCE = 1500,
        FUNCID_DATA_PARAMETRIC,
        FUNCID_DATA_WARNING_LEVEL,
        FUNCID_DATA_TOLERANCE_SEL = 1504,
        FUNCID_COM_BLUETOOTH = 1510,
        FUNCID_COM_PIN,
        FUNCID_COM_PRINTER_ADDR,
        FUNCID_COM_PRINTER_PIN,
        FUNCID_COM_AUTOPRINT,
        FUNCID_COM_SCANNER_ADDR,
        FUNCID_COM_SCANNER_PIN,
        FUNCID_SCREEN_BRIGHT = 1520,
        FUNCID_SCREEN_DIRECTION,
        FUNCID_SOUND = 1530,
        FUNCID_DATE_SET = 1540,
        FUNCID_DATE_FORMAT,
        FUNCID_LANGUAGE = 1550,
        FUNCID_INITIALIZE,
        FUNCID_GROUP,
        FUNCID_INSTRUMENTINFO,
        FUNCID_DIAGNOSIS_INFO,
        FUNCID_STANDBY,
        FUNCID_USERTYPE,
        FUNCID_INSTRUMENT_MODE,
        FUNCID_ADMIN_PASSWORD,
        FUNCID_WAKE_ON_MODE
    }
    public enum _CMMISDK_Illuminant
    {
        ILL_NONE,
        ILL_A,
        ILL_C,
        ILL_D50,
        ILL_D65,
        ILL_ID50,
        ILL_ID65,
        ILL_F2,
        ILL_F6,
        ILL_F7,
        ILL_F8,
        ILL_F10,
        ILL_F11,
        ILL_F12,
        ILL_USER1,
        ILL_LED_B1,
        ILL_LED_B2,
        ILL_LED_B3,
        ILL_LED_B4,
        ILL_LED_B5,
        ILL_LED_BH1,
        ILL_LED_RGB1,
        ILL_LED_V1,
        ILL_LED_V2,
        /// <summary>
        /// ILL_USER2 and ILL_USER3 are 24 and 25, after the LED members, while ILL_USER1 is 14, so
        /// the user illuminants are not contiguous.
        /// </summary>
        ILL_USER2,
        ILL_USER3,
    }
    public enum _CMMISDK_InstrumentMode
    {
        INSTRUMENTMODE_NORMAL,
        INSTRUMENTMODE_SIMPLE,
    }
    public enum _CMMISDK_JobStepType
    {
        JOB_STEPTYPE_OPERATION,
        JOB_STEPTYPE_RESULT,
    }
    public enum _CMMISDK_Key
    {
        KEY_POW,
        KEY_MEAS,
        KEY_MENU,
        KEY_ESC,
        KEY_UP,
        KEY_DOWN,
        KEY_LEFT,
        KEY_RIGHT,
        KEY_ETR,
        KEY_ST,
        KEY_MEASS,
        KEY_CAMERA,
    }
    public enum _CMMISDK_Language
    {
        LANGUAGE_ENGLISH,
        LANGUAGE_JAPANESE,
        LANGUAGE_GERMAN,
        LANGUAGE_FRENCH,
        LANGUAGE_SPANISH,
        LANGUAGE_ITALIAN,
        LANGUAGE_CHINESE_S,
        LANGUAGE_PORTUGUESE,
        LANGUAGE_RUSSIAN,
        LANGUAGE_POLISH,
        LANGUAGE_TURKISH
    }
    /// <summary>
    /// L, R and DP are separate bits, so directions can be OR-ed into one value, such as 3 for L
    /// and R. There is no [Flags] attribute, so ToString prints such a combination as its number;
    /// NONE is 0, the empty combination.
    /// </summary>
    public enum _CMMISDK_LightDirection
    {
        LDIRECTION_NONE,
        LDIRECTION_L = 1,
        LDIRECTION_R = 2,
        LDIRECTION_DP = 4,
    }
    /// <summary>
    /// Each angle is one bit, 1 shifted by the angle's position in a DataType block: MEAS_ANGLE_45
    /// is 1 &lt;&lt; 3 = 8, matching DATATYPE_L_ANGLE_45 at 3. A set such as M15 plus 45 is 9.
    /// </summary>
    public enum _CMMISDK_MeasAngle
    {
        MEAS_ANGLE_M15 = 1,
        MEAS_ANGLE_15 = 2,
        MEAS_ANGLE_25 = 4,
        MEAS_ANGLE_45 = 8,
        MEAS_ANGLE_75 = 16,
        MEAS_ANGLE_110 = 32,
        /// <summary>
        /// -1 has every bit set, so a bit test such as (value &amp; MEAS_ANGLE_45) != 0 is true for
        /// MEAS_ANGLE_NONE; rule it out before any bit test.
        /// </summary>
        MEAS_ANGLE_NONE = -1
    }
    /// <summary>
    /// AREA_MAV to AREA_USAV are 0 to 4 and AREA_AUTO is 10. The two negative members, AREA_NONE at
    /// -1 and AREA_MOVING at -99, lie outside that range.
    /// </summary>
    public enum _CMMISDK_MeasArea
    {
        AREA_MAV,
        AREA_SAV,
        AREA_LAV,
        AREA_LMAV,
        AREA_USAV,
        AREA_AUTO = 10,
        AREA_NONE = -1,
        AREA_MOVING = -99
    }
    public enum _CMMISDK_MeasMode
    {
        MEASMODE_COLORANDGLOSS,
        MEASMODE_COLORONLY,
        MEASMODE_GLOSSONLY,
        MEASMODE_OPACITY,
        /// <summary>
        /// As in MeasAngle, MeasType, SpecularComponent, ToleranceType, TraceCal, Uv and
        /// UvAdjustDataType, NONE is -1, below the members that start at 0 or 1.
        /// _CMMISDK_ToleranceId instead uses 0 for NONE.
        /// </summary>
        MEASMODE_NONE = -1
    }
    public enum _CMMISDK_MeasStatus
    {
        Idling,
        Measuring,
    }
    public enum _CMMISDK_MeasType
    {
        MEASTYPE_REF,
        MEASTYPE_TRA,
        MEASTYPE_NONE = -1,
    }
    /// <summary>
    /// Each FUNCID_ member except FUNCID_ZERO_CAL_SKIP has an M_TIMES_FUNC_ member of the same
    /// number, so a function id casts to its counter id. The counters at 1115, 1200 and 1300 have
    /// no function id.
    /// </summary>
    public enum _CMMISDK_MetricsId
    {
        M_TIMES_START = 1,
        M_TIMES_MEAS = 101,
        M_TIMES_MEAS_L,
        M_TIMES_MEAS_M,
        M_TIMES_MEAS_S,
        M_TIMES_MEAS_TRIGGER,
        M_TIMES_MEAS_TRA,
        M_TIMES_MEAS_GLOSS,
        M_TIMES_MEAS_LM,
        M_TIMES_MEAS_USAV,
        M_TIMES_MEAS_SCI,
        M_TIMES_MEAS_SCE,
        M_TIMES_MEAS_SCIE,
        /// <summary>
        /// Counting resumes at 120, leaving 113 to 119 unused after M_TIMES_MEAS_SCIE at 112.
        /// </summary>
        M_TIMES_MEAS_UVFULL = 120,
        M_TIMES_MEAS_UVCUT,
        M_TIMES_MEAS_UVADJUST,
        M_TIMES_MEAS_UV420CUT,
        M_TIMES_AREA = 201,
        M_TIMES_FINDER,
        M_TIMES_ANGLE,
        M_TIMES_TRAP,
        M_TIMES_GAREA,
        M_TIMES_CRADLE,
        M_TIMES_UVFILTER,
        M_TIMES_POINTER_LED,
        M_TIMES_POINTER_PSEUDO,
        M_TIMES_LIGHTC_1 = 301,
        M_TIMES_LIGHTC_2,
        M_TIMES_LIGHTC_3,
        M_TIMES_LIGHTC_4,
        M_TIMES_GLOSSC,
        M_TIMES_NE,
        /// <summary>
        /// Key counters are 401 plus the _CMMISDK_Key value: KEY_POW (0) gives 401 and KEY_CAMERA
        /// (11) gives 412. Reordering either enum breaks this match.
        /// </summary>
        M_TIMES_KEY_POW = 401,
        M_TIMES_KEY_MEAS,
        M_TIMES_KEY_MENU,
        M_TIMES_KEY_ESC,
        M_TIMES_KEY_UP,
        M_TIMES_KEY_DOWN,
        M_TIMES_KEY_LEFT,
        M_TIMES_KEY_RIGHT,
        M_TIMES_KEY_ETR,
        M_TIMES_KEY_ST,
        M_TIMES_KEY_MEASS,
        M_TIMES_KEY_CAMERA,
        M_TIMES_FUNC_ZEROCAL = 1000,
        M_TIMES_FUNC_WHITECAL = 1010,
        M_TIMES_FUNC_GLOSSCAL = 1020,
        M_TIMES_FUNC_USERCAL = 1030,
        M_TIMES_FUNC_WRN_WHITE = 1070,
        M_TIMES_FUNC_WRN_ANNUAL,
        M_TIMES_FUNC_USER_ENABLE,
        M_TIMES_FUNC_SET_WID,
        M_TIMES_FUNC_SET_WDATA,
        M_TIMES_FUNC_SET_GID,
        M_TIMES_FUNC_SET_GDATA,
        M_TIMES_FUNC_SET_UID,
        M_TIMES_FUNC_SET_UDATA,
        M_TIMES_FUNC_COND_AREA = 1100,
        M_TIMES_FUNC_COND_SCIE,
        M_TIMES_FUNC_AUTOAVE,
        M_TIMES_FUNC_MANUAVE,
        M_TIMES_FUNC_MODE,
        M_TIMES_FUNC_MANUAVE_SAVE,
        M_TIMES_FUNC_UV,
        M_TIMES_FUNC_ANGLE,
        M_TIMES_FUNC_TILTDETECTION,
        M_TIMES_FUNC_TYPE,
        M_TIMES_FUNC_MANUAVE_SMC,
        M_TIMES_FUNC_AUTOAREA = 1115,
        M_TIMES_FUNC_COND_OUTPUT = 1116,
        M_TIMES_FUNC_TARGET_ACTIVE = 1200,
        M_TIMES_FUNC_TARGET_MEAS,
        M_TIMES_FUNC_TARGET_DELETE,
        M_TIMES_FUNC_TARGET_DELETEALL,
        M_TIMES_FUNC_TARGET_NAME,
        M_TIMES_FUNC_TARGET_PRINT,
        M_TIMES_FUNC_TARGET_SET,
        M_TIMES_FUNC_TARGET_PROTECT,
        M_TIMES_FUNC_TARGET_FILTER,
        M_TIMES_FUNC_TARGET_TOLERANCE,
        M_TIMES_FUNC_TARGET_PARAMETRIC,
        M_TIMES_FUNC_TARGET_GROUP,
        M_TIMES_FUNC_TARGET_JUMP,
        M_TIMES_FUNC_TARGET_INPUT_DATA,
        M_TIMES_FUNC_TARGET_INPUT_COLOR,
        M_TIMES_FUNC_TARGET_TOLERANCE_SEL = 1216,
        M_TIMES_FUNC_SAMPLE_ACTIVE = 1300,
        M_TIMES_FUNC_SAMPLE_MEAS,
        M_TIMES_FUNC_SAMPLE_DELETE,
        M_TIMES_FUNC_SAMPLE_DELETEALL,
        M_TIMES_FUNC_SAMPLE_NAME,
        M_TIMES_FUNC_SAMPLE_PRINT,
        M_TIMES_FUNC_SAMPLE_JUMP,
        M_TIMES_FUNC_SAMPLE_COPY,
        M_TIMES_FUNC_SAMPLE_RELATION,
        M_TIMES_FUNC_SAMPLE_AUTO = 1310,
        M_TIMES_FUNC_SAMPLE_AUTODATA,
        M_TIMES_FUNC_COND_DISPTYPE = 1400,
        M_TIMES_FUNC_COND_OBSILL1,
        M_TIMES_FUNC_COND_OBSILL2,
        M_TIMES_FUNC_COND_COLOR,
        M_TIMES_FUNC_COND_EQUATION,
        M_TIMES_FUNC_COND_INDEX,
        M_TIMES_FUNC_COND_CUSTOM,
        M_TIMES_FUNC_COND_USEREQU = 1420,
        M_TIMES_FUNC_COND_USERCLASS,
        M_TIMES_FUNC_COND_USERILL = 1430,
        M_TIMES_FUNC_DATA_TOLERANCE = 1500,
        M_TIMES_FUNC_DATA_PARAMETRIC,
        M_TIMES_FUNC_DATA_WARNING_LEVEL,
        M_TIMES_FUNC_DATA_TOLERANCE_SEL = 1504,
        M_TIMES_FUNC_COM_BLUETOOTH = 1510,
        M_TIMES_FUNC_COM_PIN,
        M_TIMES_FUNC_COM_PRINTER_ADDR,
        M_TIMES_FUNC_COM_PRINTER_PIN,
        M_TIMES_FUNC_COM_AUTOPRINT,
        M_TIMES_FUNC_COM_SCANNER_ADDR,
        M_TIMES_FUNC_COM_SCANNER_PIN,
        M_TIMES_FUNC_SCREEN_BRIGHT = 1520,
        M_TIMES_FUNC_SCREEN_DIRECTION,
        M_TIMES_FUNC_SOUND = 1530,
        M_TIMES_FUNC_DATE_SET = 1540,
        M_TIMES_FUNC_DATE_FORMAT,
        M_TIMES_FUNC_LANGUAGE = 1550,
        M_TIMES_FUNC_INITIALIZE,
        M_TIMES_FUNC_GROUP,
        M_TIMES_FUNC_INSTRUMENTINFO,
        M_TIMES_FUNC_DIAGNOSIS_INFO,
        M_TIMES_FUNC_STANDBY,
        M_TIMES_FUNC_USERTYPE,
        M_TIMES_FUNC_INSTRUMENT_MODE,
        M_TIMES_FUNC_ADMIN_PASSWORD,
        M_TIMES_FUNC_WAKE_ON_MODE
    }
    public enum _CMMISDK_Observer
    {
        OBS_02,
        OBS_10,
    }
    /// <summary>
    /// OFF is 0 and ON is 1. Casting any other integer gives a value with no name, for which
    /// Enum.IsDefined returns false.
    /// </summary>
    public enum _CMMISDK_OnOff
    {
        OFF,
        ON,
    }
    /// <summary>
    /// These ids run 0 to 3, while the matching _CMMISDK_Equation members CMC, DE1994, DE2000 and
    /// DE1994SP are 1, 2, 3 and 9. A plain cast pairs the wrong items: PARAMETRIC_ID_CMC cast to
    /// the equation enum gives EQUATION_DE1976.
    /// </summary>
    public enum _CMMISDK_ParametricId
    {
        PARAMETRIC_ID_CMC,
        PARAMETRIC_ID_DE94,
        PARAMETRIC_ID_DE00,
        PARAMETRIC_ID_DE94SP
    }
    public enum _CMMISDK_SaveMode
    {
        SAVEMODE_AUTO,
        SAVEMODE_MANUAL,
    }
    public enum _CMMISDK_ScreenDirection
    {
        SCREENDIR_0,
        SCREENDIR_180,
    }
    public enum _CMMISDK_SpecularComponent
    {
        SC_SCI,
        SC_SCE,
        SC_SCIE,
        SC_NONE = -1
    }
    /// <summary>
    /// Tolerance item ids, with the same numbers as SensorToleranceIdEnum, which the sensor layer
    /// casts to and from this enum; NONE marks an item the SDK has no tolerance for.
    /// </summary>
    public enum _CMMISDK_ToleranceId
    {
        /// <summary>
        /// Item ids are negative and count down by one, TOLERANCE_ID_L at -1 through
        /// TOLERANCE_ID_ZCIE at -59. The three ids at -100 and below stand apart from that run.
        /// </summary>
        TOLERANCE_ID_NONE = 0,
        TOLERANCE_ID_L = -1,
        TOLERANCE_ID_A = -2,
        TOLERANCE_ID_B = -3,
        TOLERANCE_ID_C = -4,
        TOLERANCE_ID_H = -5,
        TOLERANCE_ID_HL = -6,
        TOLERANCE_ID_HA = -7,
        TOLERANCE_ID_HB = -8,
        TOLERANCE_ID_X = -9,
        TOLERANCE_ID_Y = -10,
        TOLERANCE_ID_Z = -11,
        TOLERANCE_ID_SX = -12,
        TOLERANCE_ID_SY = -13,
        TOLERANCE_ID_WI_E = -14,
        TOLERANCE_ID_WI_C = -15,
        TOLERANCE_ID_TINT_C = -16,
        TOLERANCE_ID_YI_E = -17,
        TOLERANCE_ID_YI_D = -18,
        TOLERANCE_ID_B_ISO = -19,
        TOLERANCE_ID_GU = -20,
        TOLERANCE_ID_MI = -21,
        TOLERANCE_ID_DE = -22,
        TOLERANCE_ID_CMC = -23,
        TOLERANCE_ID_DE94 = -24,
        TOLERANCE_ID_DE00 = -25,
        TOLERANCE_ID_DEH = -26,
        TOLERANCE_ID_DEP_DIN6175 = -27,
        TOLERANCE_ID_DEC_DIN6175 = -28,
        TOLERANCE_ID_FF = -29,
        TOLERANCE_ID_DE99O = -30,
        TOLERANCE_ID_DEC_AUDI2000 = -31,
        TOLERANCE_ID_MDEC_AUDI2000 = -32,
        TOLERANCE_ID_DECM_AUDI2000 = -33,
        TOLERANCE_ID_DEP_AUDI2000 = -34,
        TOLERANCE_ID_MDEP_AUDI2000 = -35,
        TOLERANCE_ID_DEPM_AUDI2000 = -36,
        TOLERANCE_ID_DSTRENGTH_XYZ = -37,
        TOLERANCE_ID_DSTRENGTH_X = -38,
        TOLERANCE_ID_DSTRENGTH_Y = -39,
        TOLERANCE_ID_DSTRENGTH_Z = -40,
        TOLERANCE_ID_DOPACITY = -41,
        TOLERANCE_ID_DGRAYSCALE = -42,
        TOLERANCE_ID_WI_G = -43,
        TOLERANCE_ID_TINT_G = -44,
        TOLERANCE_ID_KSSTRENGTH_DE = -45,
        TOLERANCE_ID_KSSTRENGTH_MAX = -46,
        TOLERANCE_ID_KSSTRENGTH_APPARENT = -47,
        TOLERANCE_ID_STAIN_TEST = -48,
        TOLERANCE_ID_FMC2 = -49,
        TOLERANCE_ID_FMC2_DL = -50,
        TOLERANCE_ID_FMC2_DCRG = -51,
        TOLERANCE_ID_FMC2_DCYB = -52,
        TOLERANCE_ID_DGLOSS8 = -53,
        TOLERANCE_ID_DBLACKNESS = -54,
        TOLERANCE_ID_DJETNESS = -55,
        TOLERANCE_ID_DBLACKNESS_HUE = -56,
        TOLERANCE_ID_DE94SP = -57,
        /// <summary>
        /// Named only by ToleranceBuilderForCmmisdk, whose limits for these two ids have four decimals.
        /// </summary>
        TOLERANCE_ID_RE = -58,
        TOLERANCE_ID_ZCIE = -59,
        // No native counterpart: the inspection tolerances that the CM-17d series adds when its inspection mask asks for them.
        Color_CVD = -100, TE = -101, Bronzing_TE = -102,
    }
    /// <summary>
    /// TOLETYPE_SPEC and TOLETYPE_SCE share 0 and 1 with the first two left-angle members, as the
    /// data types do: the angle members run in blocks of six (L, R, DP), block * 6 + angle position.
    /// </summary>
    public enum _CMMISDK_ToleranceType
    {
        /// <summary>
        /// TOLETYPE_SPEC and TOLETYPE_SCE are 0 and 1, whereas DATATYPE_SPEC and DATATYPE_SCE are 1
        /// and 2. Casting a data type to a tolerance type carries the angle members over unchanged,
        /// but turns DATATYPE_SCE (2) into TOLETYPE_L_ANGLE_25.
        /// </summary>
        TOLETYPE_SPEC = 0,
        TOLETYPE_SCE = 1,
        TOLETYPE_L_ANGLE_M15 = 0,
        TOLETYPE_L_ANGLE_15 = 1,
        TOLETYPE_L_ANGLE_25 = 2,
        TOLETYPE_L_ANGLE_45 = 3,
        TOLETYPE_L_ANGLE_75 = 4,
        TOLETYPE_L_ANGLE_110 = 5,
        TOLETYPE_R_ANGLE_M15 = 6,
        TOLETYPE_R_ANGLE_15 = 7,
        TOLETYPE_R_ANGLE_25 = 8,
        TOLETYPE_R_ANGLE_45 = 9,
        TOLETYPE_R_ANGLE_75 = 10,
        TOLETYPE_R_ANGLE_110 = 11,
        TOLETYPE_DP_ANGLE_M15 = 12,
        TOLETYPE_DP_ANGLE_15 = 13,
        TOLETYPE_DP_ANGLE_25 = 14,
        TOLETYPE_DP_ANGLE_45 = 15,
        TOLETYPE_DP_ANGLE_75 = 16,
        TOLETYPE_DP_ANGLE_110 = 17,
        TOLETYPE_NONE = -1
    }
    public enum _CMMISDK_TraceAttr
    {
        TRACEATTR_EXCLUDE,
        TRACEATTR_INCLUDE,
    }
    public enum _CMMISDK_TraceCal
    {
        TRACECAL_WHITE,
        TRACECAL_USER,
        // No native counterpart: no traced calibration, as the other SDK enums mark none.
        TRACECAL_NONE = -1,
    }
    public enum _CMMISDK_TraceDataType
    {
        TRACEDATATYPE_SAMPLE,
        TRACEDATATYPE_TARGET,
    }
    public enum _CMMISDK_UserType
    {
        USERTYPE_ADMIN,
        USERTYPE_WORKER,
    }
    public enum _CMMISDK_Uv
    {
        UV_100,
        UV_CUT400,
        UV_CUT420,
        /// <summary>
        /// UV_CUT400LOW and UV_CUT420LOW jump to 13 and 14. UV_CUT400N then goes back to 3, so the
        /// implicit members after it continue from 3 (UV_CUT400L is 4), not from 14.
        /// </summary>
        UV_CUT400LOW = 13,
        UV_CUT420LOW = 14,
        UV_CUT400N = 3,
        UV_CUT400L,
        UV_CUT420N,
        UV_CUT420L,
        UV_100_CUT400,
        UV_100_CUT420,
        /// <summary>
        /// UV_100_CUT400N resets to 9 after the LOW members at 15 and 16, so UV_100_CUT420L ends at
        /// 12. Each number from 0 to 16 belongs to exactly one member.
        /// </summary>
        UV_100_CUT400LOW = 15,
        UV_100_CUT420LOW = 16,
        UV_100_CUT400N = 9,
        UV_100_CUT400L,
        UV_100_CUT420N,
        UV_100_CUT420L,
        UV_NONE = -1
    }
    public enum _CMMISDK_UvAdjustDataType
    {
        /// <summary>
        /// SCI 0 and SCE 1 match SC_SCI and SC_SCE of _CMMISDK_SpecularComponent, so a cast between
        /// the two enums holds for these members; SC_SCIE (2) has no member here.
        /// </summary>
        UVADJ_DATATYPE_SCI,
        UVADJ_DATATYPE_SCE,
        UVADJ_DATATYPE_NONE = -1
    }

    public enum _CMMISDK_WLANHighThroughputCapa
    {
        WLAN_HTP_CAPA_80211g = 0,
        WLAN_HTP_CAPA_80211n = 1,
    }

    public enum _CMMISDK_WLANSecurity
    {
        WLAN_SEC_WPA = 0,
        WLAN_SEC_WPA2 = 1,
        WLAN_SEC_WPA3 = 2,
    }

    /// <summary>
    /// Result codes of the CMMISDK functions. KmSuccess and KmWarning mean the call succeeded;
    /// KmExecuting means the instrument is still busy with an earlier request and the call may be
    /// retried. The error values are the same as those of ErrorDefine in the SDK facade.
    /// </summary>
    public enum _error_km
    {
        /// <summary>
        /// Only KmSuccess and KmWarning lie below KmExecuting, so a test of value &lt; KmExecuting
        /// accepts exactly the two success codes. Every error code is 10 or more, up to KmEr at
        /// 200.
        /// </summary>
        KmSuccess = 0,
        KmWarning = 1,
        KmExecuting = 2,
        KmErNoConnect = 10,
        KmErInvalidParameter = 25,
        KmErCannotCommand = 30,
        KmErNoData = 45,
        KmErDataProtected = 46,
        KmErOutOfRangeValue = 50,
        KmErConnectFailed = 100,
        KmErDevice = 110,
        KmErAd = 111,
        KmErCharge = 112,
        KmErFlash = 113,
        KmErFinder = 114,
        KmErCalculation = 115,
        KmErCamera = 116,
        KmErMeasuring = 117,
        KmErMotorDriving = 118,
        KmErMask = 119,
        KmErCalibration = 120,
        KmErCalibrationRequired = 130,
        KmErNoCalibrationData = 131,
        KmErTiltDetection = 140,
        KmErNotUse = 170,
        KmErDisagreeCond = 171,
        KmErUvAdjust = 172,
        KmErChangedArea = 173,
        KmErUSBModuleNone = 174,
        KmErPointerPos = 175,
        KmErSubSystem = 176,
        KmErBattery = 180,
        KmErMemory = 181,
        KmErMotor = 182,
        KmErNotSupported = 190,
        KmErCalculateColor = 195,
        KmErCalculateCoef = 196,
        KmErUuid = 198,
        KmEr = 200,
    }
}
