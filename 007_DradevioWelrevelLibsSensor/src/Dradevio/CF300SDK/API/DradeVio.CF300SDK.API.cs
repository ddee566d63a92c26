/*
 * Declares the int-backed enums and plain structs that describe a CF300 instrument's settings,
 * states, result codes and data for exchange with native code. Each enum is backed by int, so it
 * occupies four bytes. The structs keep the default sequential layout, so field order and field
 * types fix the memory image that gets marshalled. The port name string carries the only
 * marshalling attribute.
 */
using System.Runtime.InteropServices;

namespace DradeVio.CF300SDK.API
{
	public enum CF300SdkCalibrationStatus : int
	{
		eZERO_CALIBRATION_NOT = 0,
		eWHITE_CALIBRATION_NOT = 1,
		eMEASURABLE = 2,
	};
	public enum CF300SdkColorSpace : int
	{
		eCOLOR_LAB = 0,
		eCOLOR_XYZ = 1,
		eCOLOR_LCH = 2,
		eCOLOR_HLAB = 3,
	};
	/// <summary>
	/// The numbering equals area × 2 + specular component, using the CF300SdkMeasurementArea and
	/// CF300SdkSpecularComponent values; for example USAV (1) with SCE (1) gives 1 × 2 + 1 = 3,
	/// which is eUSAV_SCE.
	/// </summary>
	public enum CF300SdkCombination : int
	{
		eMAV_SCI = 0,
		eMAV_SCE = 1,
		eUSAV_SCI = 2,
		eUSAV_SCE = 3,
	};
	public enum CF300SdkIlluminant : int
	{
		eILLUMINANT_A = 0,
		eILLUMINANT_C = 1,
		eILLUMINANT_D50 = 2,
		eILLUMINANT_D65 = 3,
		eILLUMINANT_F2 = 4,
		eILLUMINANT_F6 = 5,
		eILLUMINANT_F7 = 6,
		eILLUMINANT_F8 = 7,
		eILLUMINANT_F10 = 8,
		eILLUMINANT_F11 = 9,
		eILLUMINANT_F12 = 10,
		eILLUMINANT_ID50 = 11,
		eILLUMINANT_ID65 = 12,
	};
	public enum CF300SdkLedSwitch : int
	{
		eLED_OFF = 0,
		eLED_ON = 1,
	};
	public enum CF300SdkMaskDetection : int
	{
		eMASK_DETECTION_AUTO = 0,
		eMASK_DETECTION_NC = 1,
		eMASK_DETECTION_MAV = 2,
		eMASK_DETECTION_USAV = 3,
	};
	public enum CF300SdkMeasurementArea : int
	{
		eAREA_MAV = 0,
		eAREA_USAV = 1,
	};
	public enum CF300SdkMeasurementMethod : int
	{
		eNON_CONTACT = 0,
		eCONTACT = 1,
	};
	public enum CF300SdkMeasurementStatus : int
	{
		eMEASURE_READY = 0,
		eMEASURE_RUN = 1,
	};
	public enum CF300SdkMotorStatus : int
	{
		eMOTOR_READY = 0,
		eMOTOR_RUN = 1,
		eMOTOR_ERROR = 2,
	};
	public enum CF300SdkObserver : int
	{
		eOBSERVER_2 = 0,
		eOBSERVER_10 = 1,
	};
	public enum CF300SdkSpecularComponent : int
	{
		eSCI = 0,
		eSCE = 1,
	};
	/// <summary>
	/// Success is 0, every error is a negative value from -9999 to -9960, and every warning is a
	/// positive single-bit value from 0x4 to 0x1000, so the sign alone tells error, success and
	/// warning apart.
	/// </summary>
	public enum CF300_Result : int
	{
		CF300_SUCCESS = 0x00000000,
		CF300_ERROR = -9999,
		CF300_ERROR_INSTRUMENT_OVER = -9998,
		CF300_ERROR_CONNECT = -9997,
		CF300_ERROR_INSTRUMENT_UNAVAILABLE = -9996,
		CF300_ERROR_INSTRUMENT_NOTFOUND = -9995,
		CF300_ERROR_INSTRUMENT_INFORMATION = -9994,
		CF300_ERROR_NOTSUPPORT = -9993,
		CF300_ERROR_PARAM = -9992,
		CF300_ERROR_DATA_NOTEXIST = -9991,
		CF300_ERROR_SEND = -9990,
		CF300_ERROR_RECEIVE = -9989,
		CF300_ERROR_RECEIVE_CHECKSUM = -9988,
		CF300_ERROR_RECEIVE_DATA = -9987,
		CF300_ERROR_PROGRAM_MEMORY = -9986,
		CF300_ERROR_FACTORY_MEMORY = -9985,
		CF300_ERROR_SETTING_MEMORY = -9984,
		CF300_ERROR_AD_CONVERTER = -9983,
		CF300_ERROR_FLASH = -9982,
		CF300_ERROR_UNIT_MEASUREMENT_AREA = -9981,
		CF300_ERROR_UNIT_SPECULAR_COMPONENT = -9980,
		CF300_ERROR_UNIT_POINTER_LED = -9979,
		CF300_ERROR_WHITECAL_UNDER = -9978,
		CF300_ERROR_ZEROCAL_OVER = -9977,
		CF300_ERROR_ZEROCAL_NOT = -9976,
		CF300_ERROR_WHITECAL_NOT = -9975,
		CF300_ERROR_INSERT_POINTER = -9974,
		CF300_ERROR_MEASUREMENT_OVER = -9973,
		CF300_ERROR_MEASUREMENT_UNDER = -9972,
		CF300_ERROR_CALCULATION = -9971,
		CF300_ERROR_CALIBRATION_MEMORY = -9970,
		CF300_ERROR_MEASUREMENT_CONDITION = -9969,
		CF300_ERROR_TARGETMASK = -9968,
		CF300_ERROR_SYSTEM_BUSY = -9967,
		CF300_ERROR_OTHER_CONNECTION = -9966,
		CF300_ERROR_CHECKSUM = -9965,
		CF300_ERROR_NOTSUPPORT_COMMAND = -9964,
		CF300_ERROR_NOTSUPPORT_COMMAND_UPDATE = -9963,
		CF300_ERROR_PACKET_SEQUENCE = -9962,
		CF300_ERROR_NOTSUPPORT_ID = -9961,
		CF300_ERROR_NOTSUPPORT_PARAM = -9960,
		CF300_WARNING_TEMPRATURE_SPEC = 0x00000004,
		CF300_WARNING_TEMPRATURE_VARIATION = 0x00000008,
		CF300_WARNING_WHITE_CALIBRATION_EXPIRATION = 0x00000010,
		CF300_WARNING_PERIODIC_CALIBRATION_EXPIRATION_SOON = 0x00000040,
		CF300_WARNING_PERIODIC_CALIBRATION_EXPIRATION = 0x00000080,
		CF300_WARNING_LIGHT_INTENSITY = 0x00000100,
		CF300_WARNING_MEASUREMENT_OUTSIDE_GUARANTEED = 0x00001000,
	};
	public struct CF300_CalcColorCondition
	{
		public CF300SdkColorSpace ColorSpace;
		public CF300SdkObserver Observer;
		public CF300SdkIlluminant Illuminant;
	}
	public struct CF300_Date
	{
		public uint Year;
		public uint Month;
		public uint Day;
		public uint Hour;
		public uint Minute;
		public uint Second;
	}
	/// <summary>
	/// Four four-byte enum fields plus a uint give 20 bytes in declared order, and reordering or
	/// retyping any of them changes the layout that is marshalled.
	/// </summary>
	public struct CF300_MeasurementCondition
	{
		public CF300SdkMeasurementMethod MeasurementMethod;
		public CF300SdkMeasurementArea MeasurementArea;
		public CF300SdkSpecularComponent SpecularComponent;
		public CF300SdkMaskDetection MaskDetection;
		public uint AverageTimes;
	}
	public struct CF300_MetricsData
	{
		public uint PowerOnTimes;
		public uint FlashTimesForColor;
		public uint MeasureTimesForMAV;
		public uint MeasureTimesForUSAV;
		public uint TimesForMeasurementArea;
		public uint TimesForPointerLED;
		public uint TimesForSpecularComponent;
	}
	public struct CF300_MotorStatus
	{
		public CF300SdkMotorStatus Anyone;
		public CF300SdkMotorStatus AreaAndSpecularComponent;
		public CF300SdkMotorStatus PointerLed;
	}
	public struct CF300_PortInformation
	{
		public const int ePORTNAME_LEN = 33;
		/// <summary>
		/// ByValTStr stores the name inline in a fixed buffer of ePORTNAME_LEN (33) characters, so
		/// the struct has a fixed size. The marshaller keeps one slot for the terminating null,
		/// leaving at most 32 visible characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CF300_PortInformation.ePORTNAME_LEN)] public string Name;
	}
	public struct CF300_Version
	{
		public uint Major;
		public uint Minor;
		public uint Free;
	}
}
