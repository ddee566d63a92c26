/*
 * Defines the numeric codes for measurement conditions, data selectors, calibration kinds,
 * warnings, display and tolerance items, and function and counter ids, as plain enums with no
 * behaviour. Several enums restart their numbering inside one type, so different members share a
 * value and a raw integer means something only together with its enum and the context it came
 * from. DataWarning, DisplayType, LightDirection and MeasAngle are bit-flag sets combined with OR.
 * Many use sentinels such as -1 or 255 for "none", but an enum's default is 0, so an unset field
 * holds the zero member, not the sentinel.
 */
using System;

namespace Dradevio
{
	/// <summary>
	/// Three numbering runs share one range: areas 0-2; area/specular pairs from MAV_SCI=0,
	/// MAV_SCE=1 up to LMAV_SCE=7 and TRA=8; and twelve angles with left 0-5 and right 6-11. So 2
	/// is at once CALTYPE_LAV, CALTYPE_SAV_SCI and CALTYPE_L_ANGLE_25, and ToString on such a value
	/// may return any of the names sharing it.
	/// </summary>
	public enum CalDataType
	{
		CALTYPE_MAV,
		CALTYPE_SAV,
		CALTYPE_LAV = 2,
		CALTYPE_MAV_SCI = 0,
		CALTYPE_MAV_SCE,
		CALTYPE_SAV_SCI,
		CALTYPE_SAV_SCE,
		CALTYPE_LAV_SCI,
		CALTYPE_LAV_SCE,
		CALTYPE_LMAV_SCI = 6,
		CALTYPE_LMAV_SCE,
		CALTYPE_TRA = 8,
		CALTYPE_L_ANGLE_M15 = 0,
		CALTYPE_L_ANGLE_15,
		CALTYPE_L_ANGLE_25,
		CALTYPE_L_ANGLE_45,
		CALTYPE_L_ANGLE_75,
		CALTYPE_L_ANGLE_110,
		CALTYPE_R_ANGLE_M15,
		CALTYPE_R_ANGLE_15,
		CALTYPE_R_ANGLE_25,
		CALTYPE_R_ANGLE_45,
		CALTYPE_R_ANGLE_75,
		CALTYPE_R_ANGLE_110
	}

	public enum CalStatus
	{
		StatusZero,
		StatusWhite,
		StatusGloss,
		StatusMeasure,
		StatusMeasureWrn,
		StatusUser
	}

	public enum CapType
	{
		CAPTYPE_LIST_SINGLE,
		CAPTYPE_LIST_MULTI,
		CAPTYPE_VALUE
	}

	public enum ColorSpace
	{
		COLOR_LAB,
		COLOR_LCH,
		COLOR_HLAB,
		COLOR_YXY,
		COLOR_XYZ,
		COLOR_MUNSELL_C,
		COLOR_DEFAULT = 255
	}

	public enum CondUvAdjust
	{
		UVADJ_PROFILE,
		UVADJ_WI,
		UVADJ_TINT,
		UVADJ_WITINT,
		UVADJ_BRIGHTNESS,
		UVADJ_GG,
		/// <summary>
		/// UVADJ_NONE is -1, but a CondUvAdjust field left at its default holds 0, which is
		/// UVADJ_PROFILE, so "no adjustment" has to be assigned explicitly.
		/// </summary>
		UVADJ_NONE = -1
	}

	/// <summary>
	/// Members from NONE to BLACKNESS_HUE take 0-35 by position, and from DELTA_L on they count
	/// down from -1 to -47, so a value's sign tells the two runs apart.
	/// </summary>
	public enum CustomItem
	{
		NONE,
		L,
		a,
		b,
		C,
		h,
		HL,
		Ha,
		Hb,
		X,
		Y,
		Z,
		x,
		y,
		MslH,
		MslV,
		MslC,
		WI_E313_73,
		WI_CIE,
		Tint_CIE,
		YI_E313,
		YI_D1925,
		B_ISO,
		GU,
		USER_E1,
		USER_C1,
		USER_E2,
		USER_C2,
		USER_E3,
		USER_C3,
		Gloss8,
		WI_GANZ,
		TINT_GANZ,
		BLACKNESS,
		JETNESS,
		BLACKNESS_HUE,
		DELTA_L = -1,
		DELTA_a = -2,
		DELTA_b = -3,
		DELTA_C = -4,
		DELTA_h = -5,
		DELTA_HL = -6,
		DELTA_Ha = -7,
		DELTA_Hb = -8,
		DELTA_X = -9,
		DELTA_Y = -10,
		DELTA_Z = -11,
		DELTA_x = -12,
		DELTA_y = -13,
		DELTA_WI_E313_73 = -14,
		DELTA_WI_CIE = -15,
		DELTA_Tint_CIE = -16,
		DELTA_YI_E313 = -17,
		DELTA_YI_D1925 = -18,
		DELTA_B_ISO = -19,
		DELTA_GU = -20,
		MI = -21,
		DELTA_E_ab = -22,
		CMC = -23,
		DELTA_E_94 = -24,
		DELTA_E_00 = -25,
		DELTA_HE = -26,
		/// <summary>
		/// Down to DELTA_HE (-26) each number matches the corresponding ToleranceId item, e.g. -22
		/// is DELTA_E_ab here and TOLERANCE_ID_DE there. From -27 on they part: -27 is DELTA_E_99o
		/// here but TOLERANCE_ID_DEP_DIN6175 there, so a cast between the two enums keeps the item
		/// only from -1 to -26.
		/// </summary>
		DELTA_E_99o = -27,
		Strength_XYZ = -28,
		Strength_X = -29,
		Strength_Y = -30,
		Strength_Z = -31,
		GreyScale = -32,
		DELTA_WI_GANZ = -33,
		DELTA_TINT_GANZ = -34,
		KSSTRENGTH_DE = -35,
		KSSTRENGTH_MAX = -36,
		KSSTRENGTH_APPARENT = -37,
		STAIN_TEST = -38,
		FMC2 = -39,
		FMC2_DL = -40,
		FMC2_DCRG = -41,
		FMC2_DCYB = -42,
		DGLOSS8 = -43,
		DBLACKNESS = -44,
		DJETNESS = -45,
		DBLACKNESS_HUE = -46,
		DE94SP = -47
	}

	public enum DataAttr
	{
		DATAATTR_SPEC,
		DATAATTR_LAB,
		DATAATTR_HLAB,
		DATAATTR_XYZ,
		DATAATTR_YXY
	}

	/// <summary>
	/// GLOSS=0, SPEC and SCI=1, SCE=2, and BACKWHITE to UVCUT take 3-6. The angle ids restart at 0
	/// (left 0-5, right 6-11, DP 12-17), and the specular/UV pairs take 10-15. So 10 is both
	/// DATAID_R_ANGLE_75 and DATAID_SCI_UVFULL.
	/// </summary>
	public enum DataId
	{
		DATAID_GLOSS,
		DATAID_SPEC,
		DATAID_SCI = 1,
		DATAID_SCE,
		DATAID_BACKWHITE,
		DATAID_BACKBLACK,
		DATAID_UVFULL,
		DATAID_UVCUT,
		DATAID_L_ANGLE_M15 = 0,
		DATAID_L_ANGLE_15,
		DATAID_L_ANGLE_25,
		DATAID_L_ANGLE_45,
		DATAID_L_ANGLE_75,
		DATAID_L_ANGLE_110,
		DATAID_R_ANGLE_M15,
		DATAID_R_ANGLE_15,
		DATAID_R_ANGLE_25,
		DATAID_R_ANGLE_45,
		DATAID_R_ANGLE_75,
		DATAID_R_ANGLE_110,
		DATAID_DP_ANGLE_M15,
		DATAID_DP_ANGLE_15,
		DATAID_DP_ANGLE_25,
		DATAID_DP_ANGLE_45,
		DATAID_DP_ANGLE_75,
		DATAID_DP_ANGLE_110,
		DATAID_SCI_UVFULL = 10,
		DATAID_SCE_UVFULL,
		DATAID_SCI_UVCUT,
		DATAID_SCE_UVCUT,
		DATAID_SCI_UVADJ,
		DATAID_SCE_UVADJ
	}

	/// <summary>
	/// NO_PARAM (255) lies above every other member. The six angles take 3-8 while the SC run takes
	/// 0-7, so ANGLE_M15 and SC_SCE_UVFULL are both 3, and DATATYPE_TRA equals ANGLE_110 at 8.
	/// </summary>
	public enum DataType
	{
		NO_PARAM = 255,
		ANGLE_M15 = 3,
		ANGLE_15,
		ANGLE_25,
		ANGLE_45,
		ANGLE_75,
		ANGLE_110,
		SC_SCI = 0,
		SC_SCE,
		SC_SCI_UVFULL,
		SC_SCE_UVFULL,
		SC_SCI_UVCUT,
		SC_SCE_UVCUT,
		SC_SCI_UVADJ,
		SC_SCE_UVADJ,
		DATATYPE_TRA = 8,
		DATATYPE_BACKWHITE = 10,
		DATATYPE_BACKBLACK,
		DATATYPE_UVFULL,
		DATATYPE_UVCUT,
		DATATYPE_TEMP_SAMPLE,
		DATATYPE_TEMP_ENVIRONMENT,
		/// <summary>
		/// Each of these equals the SCI entry of its UV pair, and the SCE entry is one higher; for
		/// example SC_UVCUT (4) plus SC_SCE (1) gives 5, which is SC_SCE_UVCUT.
		/// </summary>
		SC_UVFULL = 2,
		SC_UVCUT = 4,
		SC_UVADJ = 6
	}

	/// <summary>
	/// Each member is one bit, so several warnings combine with OR: battery plus calibration is 1 |
	/// 2 = 3, which ToString shows as "KmWrBattery, KmWrCalibration". Bit 15 (32768) and bits 21-29
	/// have no member, and 0, meaning no warning, has no name.
	/// </summary>
	[Flags]
	public enum DataWarning
	{
		KmWrBattery = 1,
		KmWrCalibration = 2,
		KmWrPreAnnualCalibraton = 4,
		KmWrAnnualCalibraton = 8,
		KmWrLampForColor = 16,
		KmWrOutOfColorRange = 32,
		KmWrOutOfGlossRange = 64,
		KmWrLampForGloss = 128,
		KmWrPreWavelengthCorrection = 256,
		KmWrWavelengthCorrection = 512,
		KmWrLampForDiagnosis = 1024,
		KmWrInsufficientLampForDiagnosis = 2048,
		KmWrOutOfTemperatureRangeForDiagnosis = 4096,
		KmWrOutOfCorrectionRangeForDiagnosis = 8192,
		KmWrOutOfCorrectionForDiagnosis = 16384,
		KmWrPointerPos = 65536,
		KmWrTemperature = 131072,
		KmWrEnvironment = 262144,
		KmWrMeasTemperature = 524288,
		KmWrMeasHumidity = 1048576,
		KmWrSystem = 1073741824
	}

	public enum DateFormat
	{
		YYMMDD,
		MMDDYY,
		DDMMYY
	}

	public enum DateType
	{
		DATETYPE_COLOR,
		DATETYPE_GLOSS
	}

	public enum DiagnosisResult
	{
		DIAGRES_NONE,
		DIAGRES_GREEN,
		DIAGRES_YELLOW,
		DIAGRES_RED
	}

	public enum DisplayData
	{
		AVERAGE,
		LEFT
	}

	/// <summary>
	/// One bit per display from 1 to 2048, so a set of displays is their OR, e.g. DISPTYPE_ABS |
	/// DISPTYPE_GRAPH_ABS = 17; test one display by masking with AND, since an equality check fails
	/// once another bit is set.
	/// </summary>
	[Flags]
	public enum DisplayType
	{
		DISPTYPE_ABS = 1,
		DISPTYPE_DIF = 2,
		DISPTYPE_ABSDIF = 4,
		DISPTYPE_CUSTOM = 8,
		DISPTYPE_GRAPH_ABS = 16,
		DISPTYPE_GRAPH_DIF = 32,
		DISPTYPE_GRAPH_REF = 64,
		DISPTYPE_PASS_FAIL = 128,
		DISPTYPE_MI = 256,
		DISPTYPE_GRAPH_LINE = 512,
		DISPTYPE_AUDI2000_EC = 1024,
		DISPTYPE_AUDI2000_EP = 2048
	}

	public enum Equation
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

	public enum ExceptionCode
	{
		TooLongLength
	}

	public enum FilterIndex
	{
		OFF,
		FILTER_SAVE,
		FILTER_GROUP
	}

	/// <summary>
	/// Each group starts at an explicit value and counts up by one: calibration from 1000,
	/// conditions from 1100, target from 1201, sample from 1301, display conditions from 1400, and
	/// data, communication and system from 1500. For example FUNCID_WRN_WHITE is 1070, so
	/// FUNCID_ZERO_CAL_SKIP, nine steps on, is 1079.
	/// </summary>
	public enum FunctionId
	{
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
		/// <summary>
		/// Pinned at 1116, leaving 1111-1115 without a member after FUNCID_MANUAVE_SMC (1110).
		/// </summary>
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

	/// <summary>
	/// ILL_None is 0 and so the default. The user slots are not contiguous: ILL_USER is 14, while
	/// ILL_USER2 and ILL_USER3 are 24 and 25, after the LED entries.
	/// </summary>
	public enum Illuminant
	{
		ILL_None,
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
		ILL_USER,
		ILL_LED_B1,
		ILL_LED_B2,
		ILL_LED_B3,
		ILL_LED_B4,
		ILL_LED_B5,
		ILL_LED_BH1,
		ILL_LED_RGB1,
		ILL_LED_V1,
		ILL_LED_V2,
		ILL_USER2,
		ILL_USER3
	}

	public enum InstrumentMode
	{
		INSTRUMENTMODE_NORMAL,
		INSTRUMENTMODE_SIMPLE
	}

	/// <summary>
	/// LEFT is 0 and AVERAGE 2 here, while DisplayData numbers AVERAGE 0 and LEFT 1, so casting a
	/// value between the two enums changes its meaning.
	/// </summary>
	public enum IrradiationDirection
	{
		NO_PARAM = 255,
		LEFT_DIRECTION = 0,
		RIGHT_DIRECTION = 1,
		AVERAGE = 2
	}

	public enum IsThereData
	{
		NO,
		YES
	}

	public enum JobStepType
	{
		JOB_STEPTYPE_OPERATION,
		JOB_STEPTYPE_RESULT
	}

	public enum KeyInfo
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
		KEY_CAMERA
	}

	public enum Language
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
	/// NONE is the empty set; L, R and DP are separate bits, so left and right together are 3 and
	/// all three are 7.
	/// </summary>
	[Flags]
	public enum LightDirection
	{
		LDIRECTION_NONE = 0,
		LDIRECTION_L = 1,
		LDIRECTION_R = 2,
		LDIRECTION_DP = 4
	}

	[Flags]
	public enum MeasAngle
	{
		MEAS_ANGLE_M15 = 1,
		MEAS_ANGLE_15 = 2,
		MEAS_ANGLE_25 = 4,
		MEAS_ANGLE_45 = 8,
		MEAS_ANGLE_75 = 16,
		MEAS_ANGLE_110 = 32,
		/// <summary>
		/// In two's complement -1 has every bit set, so (value &amp; MEAS_ANGLE_45) != 0 and
		/// HasFlag are true for MEAS_ANGLE_NONE; it has to be ruled out before single angles are
		/// tested. The six real angles together are 63.
		/// </summary>
		MEAS_ANGLE_NONE = -1
	}

	/// <summary>
	/// Real areas take 0-4, AREA_AUTO is set apart at 10, and the default 0 is AREA_MAV, not
	/// AREA_NONE.
	/// </summary>
	public enum MeasArea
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

	public enum MeasCondMode
	{
		MeasModeColorAndGloss,
		MeasModeColorOnly,
		MeasModeGlossOnly,
		MeasModeOpacity
	}

	/// <summary>
	/// SC_SCI and SC_SCE share 0 and 1 with DataType and UvAdjustDataType, but 2 (SC_SCIE here) is
	/// SC_SCI_UVFULL in DataType.
	/// </summary>
	public enum MeasCondScie
	{
		SC_SCI,
		SC_SCE,
		SC_SCIE,
		SC_NONE = -1
	}

	/// <summary>
	/// Declaration order is not numeric order: the N and L variants fill 3-12, the LOW variants
	/// 13-16, and UV_ADJ is 17. Enum.GetValues sorts by unsigned value, so UV_NONE (-1) comes after
	/// UV_ADJ.
	/// </summary>
	public enum MeasCondUv
	{
		UV_100,
		UV_CUT400,
		UV_CUT420,
		UV_CUT400LOW = 13,
		UV_CUT420LOW = 14,
		UV_CUT400N = 3,
		UV_CUT400L = 4,
		UV_CUT420N = 5,
		UV_CUT420L = 6,
		UV_100_CUT400 = 7,
		UV_100_CUT420 = 8,
		UV_100_CUT400LOW = 15,
		UV_100_CUT420LOW = 16,
		UV_100_CUT400N = 9,
		UV_100_CUT400L = 10,
		UV_100_CUT420N = 11,
		UV_100_CUT420L = 12,
		UV_NONE = -1,
		UV_ADJ = 17
	}

	/// <summary>
	/// The pairs take 10-15 as in DataId, then TRA, the two temperatures and humidity take 16-19.
	/// The angle run (left 0-5, right 6-11, DP 12-17) overlaps both, e.g. 17 is both
	/// DTYPE_DP_ANGLE_110 and DTYPE_TEMP_SAMPLE.
	/// </summary>
	public enum MeasDataType
	{
		DTYPE_GLOSS,
		DTYPE_SPEC,
		DTYPE_SCI = 1,
		DTYPE_SCE,
		DTYPE_SCI_UVFULL = 10,
		DTYPE_SCE_UVFULL,
		DTYPE_SCI_UVCUT,
		DTYPE_SCE_UVCUT,
		DTYPE_SCI_UVADJ,
		DTYPE_SCE_UVADJ,
		DTYPE_TRA,
		DTYPE_TEMP_SAMPLE,
		DTYPE_TEMP_ENVIRONMENT,
		DTYPE_HUMIDITY,
		DTYPE_L_ANGLE_M15 = 0,
		DTYPE_L_ANGLE_15,
		DTYPE_L_ANGLE_25,
		DTYPE_L_ANGLE_45,
		DTYPE_L_ANGLE_75,
		DTYPE_L_ANGLE_110,
		DTYPE_R_ANGLE_M15,
		DTYPE_R_ANGLE_15,
		DTYPE_R_ANGLE_25,
		DTYPE_R_ANGLE_45,
		DTYPE_R_ANGLE_75,
		DTYPE_R_ANGLE_110,
		DTYPE_DP_ANGLE_M15,
		DTYPE_DP_ANGLE_15,
		DTYPE_DP_ANGLE_25,
		DTYPE_DP_ANGLE_45,
		DTYPE_DP_ANGLE_75,
		DTYPE_DP_ANGLE_110,
		DTYPE_SPEC_UVFULL = 10,
		DTYPE_SPEC_UVCUT = 12,
		DTYPE_SPEC_UVADJ = 14
	}

	public enum MeasStatus
	{
		Idling,
		Measuring
	}

	public enum MeasType
	{
		MEASTYPE_REF,
		MEASTYPE_TRA,
		MEASTYPE_NONE = -1
	}

	public enum MetricsId
	{
		M_TIMES_START = 1,
		M_TIMES_MEAS = 101,
		M_TIMES_MEAS_L = 102,
		M_TIMES_MEAS_M = 103,
		M_TIMES_MEAS_S = 104,
		M_TIMES_MEAS_TRIGGER = 105,
		M_TIMES_MEAS_TRA = 106,
		M_TIMES_MEAS_GLOSS = 107,
		M_TIMES_MEAS_LM = 108,
		M_TIMES_MEAS_USAV = 109,
		M_TIMES_MEAS_SCI = 110,
		M_TIMES_MEAS_SCE = 111,
		M_TIMES_MEAS_SCIE = 112,
		M_TIMES_MEAS_UVFULL = 120,
		M_TIMES_MEAS_UVCUT = 121,
		M_TIMES_MEAS_UVADJUST = 122,
		M_TIMES_MEAS_UV420CUT = 123,
		M_TIMES_AREA = 201,
		M_TIMES_FINDER = 202,
		M_TIMES_ANGLE = 203,
		M_TIMES_TRAP = 204,
		M_TIMES_GAREA = 205,
		M_TIMES_CRADLE = 206,
		M_TIMES_UVFILTER = 207,
		M_TIMES_POINTER_LED = 208,
		M_TIMES_POINTER_PSEUDO = 209,
		M_TIMES_LIGHTC_1 = 301,
		M_TIMES_LIGHTC_2 = 302,
		M_TIMES_LIGHTC_3 = 303,
		M_TIMES_LIGHTC_4 = 304,
		M_TIMES_GLOSSC = 305,
		M_TIMES_NE = 306,
		/// <summary>
		/// Key ids follow KeyInfo's order, so a KeyInfo value plus 401 gives its id here: KEY_ETR
		/// (8) maps to 409.
		/// </summary>
		M_TIMES_KEY_POW = 401,
		M_TIMES_KEY_MEAS = 402,
		M_TIMES_KEY_MENU = 403,
		M_TIMES_KEY_ESC = 404,
		M_TIMES_KEY_UP = 405,
		M_TIMES_KEY_DOWN = 406,
		M_TIMES_KEY_LEFT = 407,
		M_TIMES_KEY_RIGHT = 408,
		M_TIMES_KEY_ETR = 409,
		M_TIMES_KEY_ST = 410,
		M_TIMES_KEY_MEASS = 411,
		M_TIMES_KEY_CAMERA = 412,
		/// <summary>
		/// Function ids reuse FunctionId's numbers, e.g. 1000 for ZEROCAL; FUNCID_ZERO_CAL_SKIP
		/// (1079) has no entry here.
		/// </summary>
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
		/// <summary>
		/// Pinned at 1115, so M_TIMES_FUNC_COND_OUTPUT after it lands on 1116, the same as
		/// FUNCID_COND_OUTPUT.
		/// </summary>
		M_TIMES_FUNC_AUTOAREA = 1115,
		M_TIMES_FUNC_COND_OUTPUT,
		/// <summary>
		/// TARGET_ACTIVE (1200) and SAMPLE_ACTIVE (1300) have no FunctionId, and the members after
		/// each count from 1201 and 1301, matching FunctionId.
		/// </summary>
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

	public enum Observer
	{
		Deg02,
		Deg10
	}

	public enum OnOff
	{
		OFF,
		ON
	}

	public enum SaveMode
	{
		SAVEMODE_AUTO,
		SAVEMODE_MANUAL
	}

	public enum ScreenDirection
	{
		SCREENDIR_0,
		SCREENDIR_180
	}

	/// <summary>
	/// Tolerance item ids; the same numbers as the SDK's tolerance ids.
	/// </summary>
	public enum ToleranceId
	{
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
	}

	public enum UserType
	{
		USERTYPE_ADMIN,
		USERTYPE_WORKER
	}

	public enum UvAdjustDataType
	{
		UVADJ_DATATYPE_SCI,
		UVADJ_DATATYPE_SCE,
		UVADJ_DATATYPE_NONE = -1
	}

	public enum WirelessMode
	{
		WMODE_OFF,
		WMODE_ADHOC,
		WMODE_INFRASTRUCTURE
	}

	/// <summary>
	/// The same numbers as the SDK's WLAN security types, which the instrument reads.
	/// </summary>
	public enum WLANSecurity
	{
		WLAN_SEC_WPA = 0,
		WLAN_SEC_WPA2 = 1,
		WLAN_SEC_WPA3 = 2
	}
}
