/*
 * Declares managed copies of the native CF300 colorimeter SDK structures, plus two sets of
 * P/Invoke entry points into CF300SDK.dll with identical signatures: one bound to the Win32
 * folder, one to the x64 folder. Fixed-size strings and arrays are marshaled inline with ByValTStr
 * and ByValArray, so the size constants set the native layout and must agree with the DLL. Callers
 * allocate the arrays through the int-taking constructors or Initialize, then pass the struct by
 * ref for the native function to fill. Each entry point returns an int; CF300_Connect writes an
 * instrument number that the per-instrument calls take as their first argument.
 */
using System;
using System.Runtime.InteropServices;

/*-----------------------------------------------------*/
/* 測色製品プロダクト取扱説明書3章APIドキュメント準拠   */
/*-----------------------------------------------------*/

namespace DradeVio.CF300SDK.API
{
    /**
     *	@struct	CF300_Information
     *	@brief	測色製品Information
     */
    public struct CF300_Information
    {
        /// <summary>
        /// These lengths become the SizeConst of inline character buffers. ByValTStr counts the
        /// terminating null, so 33 leaves room for at most 32 characters of product name. If any
        /// length differs from the native struct, every later field is read at a shifted offset.
        /// </summary>
        public const int ePRODUCTNAME_LEN = 33;
        public const int ePRODUCTCODE_LEN = 5;
        public const int eCUSTOMCODE_LEN = 17;
        /// <summary>
        /// ByValTStr copies the string into a fixed inline buffer. On the way to native code, a
        /// longer managed string is cut to SizeConst - 1 characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ePRODUCTNAME_LEN)]
        public string ProductName;                  //!<型名の文字列
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ePRODUCTCODE_LEN)]
        public string ProductCode;                  //!<製品コードの文字列
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = eCUSTOMCODE_LEN)]
        public string CustomCode;                   //!<カスタムコードの文字列
        /// <summary>
        /// The offset of SerialNo depends on the three buffers before it and on the marshaled
        /// character width, so changing a length constant or adding a CharSet moves this field and
        /// everything after it.
        /// </summary>
        public uint SerialNo;               //!<シリアルナンバ
        public CF300_Version Version;               //!<製品Version情報
        public CF300_Date FactoryCalibrationDate;   //!<工場校正年月日
        public CF300_Date FirstStartupDate;         //!<製品初動年月日

        /// <summary>
        /// The int argument is never read. It only gives the struct an explicit constructor that
        /// sets every field: strings to empty and nested structs to their defaults, before an
        /// instance is passed by ref to CF300_GetInstrumentInformation.
        /// </summary>
        public CF300_Information(int dummy)
        {
            ProductName = "";
            ProductCode = "";
            CustomCode = "";
            Version = new CF300_Version();
            FactoryCalibrationDate = new CF300_Date();
            FirstStartupDate = new CF300_Date();
            SerialNo = 0;
        }
    };

    /**
     *	@struct	CF300_Spectrum
     *	@brief	測色データの分光データ
     */
    public struct CF300_Spectrum
    {
        /// <summary>
        /// The length comes from the wavelength range: (700 - 400) / 10 + 1 = 31. Index i holds the
        /// value for 400 + 10 * i nm, so Data[0] is 400 nm, Data[10] is 500 nm and Data[30] is 700
        /// nm.
        /// </summary>
        public const int eDATA_LEN = 31;
        public const int eSTART_NM = 400;
        public const int eEND_NM   = 700;
        public const int ePITCH    = 10  ;

        /// <summary>
        /// Marshaled as 31 floats stored inline in the struct. default(CF300_Spectrum) leaves Data
        /// null, so create the struct with the int constructor before passing it to
        /// CF300_GetSpectrum.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = eDATA_LEN)]
        public float[] Data;    //!<各波長における分光データ 400nmから700nmまで10nm間隔

        public CF300_Spectrum(int dummy)
        {
            // Allocates exactly eDATA_LEN zero-filled floats, matching SizeConst; the argument is
            // ignored.
            Data = new float[eDATA_LEN];
        }
    };
 

    /**
     *	@struct	CF300_Color
     *	@brief	測色データの色味データ
     */
    public struct CF300_Color
    {
        /// <summary>
        /// Three floats marshaled inline; this length must stay equal to SizeConst below and to the
        /// literal 3 used by both constructors.
        /// </summary>
        public const int eDATA_LEN = 3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = eDATA_LEN)]
        public float[] Data;            //!<各色味データ格納配列

        //!コンストラクタ
        public CF300_Color(float a, float b, float c)
        {
            // The literal 3 equals eDATA_LEN. a, b and c land in Data[0], Data[1] and Data[2], in
            // that order.
            Data = new float[3];
            Data[0] = a;
            Data[1] = b;
            Data[2] = c;
        }

        //!デフォルトコンストラクタ
        public CF300_Color(int dummy)
        {
            // Gives a zero-filled three-element buffer ready for CF300_GetColor to overwrite; the
            // argument is ignored.
            Data = new float[3];
        }
    };

    /**
     *	@struct	CF300_WhiteCalibrationData
     *	@brief	校正板データ格納構造体
     */
    public struct CF300_WhiteCalibrationData
    {
        /// <summary>
        /// Thirty-nine doubles follow PlateID inline, so the native struct is a uint followed by 39
        /// * 8 bytes of data plus any alignment the default layout inserts.
        /// </summary>
        public const int eDATA_LEN = 39;

        public uint PlateID;                     //!<校正板ID
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = eDATA_LEN)]
        public double[] Data;                    //!<データ配列

        /// <summary>
        /// Unlike the other structs, this one uses a method rather than a constructor. It must be
        /// called before the struct goes to CF300_SetWhiteCalibrationData or
        /// CF300_GetWhiteCalibrationData, because a default instance has Data null. Calling it
        /// again discards the old contents, and PlateID is left unchanged.
        /// </summary>
        public void Initialize()
        {
            Data = new double[eDATA_LEN];
        }
    };

    /**
     *	@struct	CF300_DiagnosisData
     *	@brief	診断データ構造体
     */
    public struct CF300_DiagnosisData
    {
        public const int eUUID_LENGTH = 16; 

        /// <summary>
        /// The members get underlying values 0, 1 and 2 from their order, and those numbers are
        /// what crosses to native code. Reordering or inserting a member changes how the DLL's
        /// judgements are read.
        /// </summary>
        public enum Judgement
        {
            ePASS,      //!<合格
            eFAIL,      //!<不合格
            eWARNING    //!<要注意
        };

        /// <summary>
        /// Date comes first in the layout, so its size sets the offset of the three judgement
        /// fields that follow.
        /// </summary>
        public CF300_Date           Date;               //!< 診断データ更新年月日

        // 診断結果
        public Judgement            Repeatability;      //!< リピータビリティ判定
        public Judgement            Reproduibility;     //!< リプロダビリティ判定
        public Judgement            LightSource;        //!< 光源状態判定

        /// <summary>
        /// Sixteen signed bytes stored inline. Because the element type is sbyte, any byte value
        /// above 127 reads back as negative.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = eUUID_LENGTH)]        public sbyte[] Uuid;               //!< UUID 
        /// <summary>
        /// Allocates the 16-byte Uuid buffer that CF300_GetDiagnosisData and CF300_SetDiagnosisData
        /// expect; Date and the judgements keep whatever values they had.
        /// </summary>
        public void Initialize()
        {
            Uuid = new sbyte[eUUID_LENGTH];
        }
    };

    /*-----------------------------------------------------*/
    /* SDKドキュメント記載クラス（32bit）                           */
    /*-----------------------------------------------------*/
    public class CF300SDK_API_x86
    {
        /// <summary>
        /// Each extern binds to the export of the same name in the Win32 build of the DLL. Struct
        /// parameters passed by ref let the native side read or overwrite the caller's own
        /// instance.
        /// </summary>
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetSDKVersion")]            public static extern int CF300_GetSDKVersion(ref CF300_Version outVersion);
        /// <summary>
        /// The instrument number written to outInstrumentNo is the value every instrument call
        /// below takes as inInstrumentNo.
        /// </summary>
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_Connect")]                  public static extern int CF300_Connect(ref CF300_PortInformation inPortInfo, ref uint outInstrumentNo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_Disconnect")]               public static extern int CF300_Disconnect(uint inInstrumentNo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetInstrumentInformation")] public static extern int CF300_GetInstrumentInformation(uint inInstrumentNo, ref CF300_Information outInfo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_SetMeasurementCondition")]  public static extern int CF300_SetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition inParam);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetMeasurementCondition")]  public static extern int CF300_GetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition outParam);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetMotorStatus")]           public static extern int CF300_GetMotorStatus(uint inInstrumentNo, ref CF300_MotorStatus outMotorStatus);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_SetCalcColorCondition")]    public static extern int CF300_SetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition inCondition);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetCalcColorCondition")]    public static extern int CF300_GetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition outCondition);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetCalibrationStatus")]     public static extern int CF300_GetCalibrationStatus(uint inInstrumentNo, ref CF300SdkCalibrationStatus outCalibrationStatus);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_PerformZeroCalibration")]   public static extern int CF300_PerformZeroCalibration(uint inInstrumentNo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_PerformWhiteCalibration")]  public static extern int CF300_PerformWhiteCalibration(uint inInstrumentNo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_SetPointerLED")]            public static extern int CF300_SetPointerLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_TurnOnLED")]                public static extern int CF300_TurnOnLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_StartMeasurement")]         public static extern int CF300_StartMeasurement(uint inInstrumentNo);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetMeasurementStatus")]     public static extern int CF300_GetMeasurementStatus(uint inInstrumentNo, ref CF300SdkMeasurementStatus outStatus);
        /// <summary>
        /// The temperature is returned through a separate float alongside the 31-point spectrum, so
        /// the caller needs both variables ready before the call.
        /// </summary>
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetSpectrum")]              public static extern int CF300_GetSpectrum(uint inInstrumentNo, ref CF300_Spectrum outSpectrum, ref Single outTemperature);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetColor")]                 public static extern int CF300_GetColor(uint inInstrumentNo, ref CF300_Color outColor, ref Single outTemperature);
        /// <summary>
        /// CF300SdkCombination is passed by value and chooses which stored calibration set is
        /// written; the data struct needs Initialize first.
        /// </summary>
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_SetWhiteCalibrationData")]  public static extern int CF300_SetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData inCalibrationData);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetWhiteCalibrationData")]  public static extern int CF300_GetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData outCalibrationData);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetMetricsData")]           public static extern int CF300_GetMetricsData(uint inInstrumentNo, ref CF300_MetricsData outMetrics);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_GetDiagnosisData")]         public static extern int CF300_GetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis);
        [DllImport("\\Win32\\CF300SDK.dll", EntryPoint = "CF300_SetDiagnosisData")]         public static extern int CF300_SetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis);
    }

    /*-----------------------------------------------------*/
    /* SDKドキュメント記載クラス（64bit）                           */
    /*-----------------------------------------------------*/
    public class CF300SDK_API_x64
    {
        /// <summary>
        /// Mirrors the 32-bit class entry for entry but loads from the x64 folder. Loading a DLL
        /// built for the other architecture fails, so only the class matching the process bitness
        /// can be called.
        /// </summary>
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetSDKVersion")]            public static extern int CF300_GetSDKVersion(ref CF300_Version outVersion);
        /// <summary>
        /// As in the 32-bit class, the number written here identifies the instrument for all later
        /// calls on this class.
        /// </summary>
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_Connect")]                  public static extern int CF300_Connect(ref CF300_PortInformation inPortInfo, ref uint outInstrumentNo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_Disconnect")]               public static extern int CF300_Disconnect(uint inInstrumentNo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetInstrumentInformation")] public static extern int CF300_GetInstrumentInformation(uint inInstrumentNo, ref CF300_Information outInfo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_SetMeasurementCondition")]  public static extern int CF300_SetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition inParam);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetMeasurementCondition")]  public static extern int CF300_GetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition outParam);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetMotorStatus")]           public static extern int CF300_GetMotorStatus(uint inInstrumentNo, ref CF300_MotorStatus outMotorStatus);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_SetCalcColorCondition")]    public static extern int CF300_SetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition inCondition);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetCalcColorCondition")]    public static extern int CF300_GetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition outCondition);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetCalibrationStatus")]     public static extern int CF300_GetCalibrationStatus(uint inInstrumentNo, ref CF300SdkCalibrationStatus outCalibrationStatus);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_PerformZeroCalibration")]   public static extern int CF300_PerformZeroCalibration(uint inInstrumentNo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_PerformWhiteCalibration")]  public static extern int CF300_PerformWhiteCalibration(uint inInstrumentNo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_SetPointerLED")]            public static extern int CF300_SetPointerLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_TurnOnLED")]                public static extern int CF300_TurnOnLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_StartMeasurement")]         public static extern int CF300_StartMeasurement(uint inInstrumentNo);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetMeasurementStatus")]     public static extern int CF300_GetMeasurementStatus(uint inInstrumentNo, ref CF300SdkMeasurementStatus outStatus);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetSpectrum")]              public static extern int CF300_GetSpectrum(uint inInstrumentNo, ref CF300_Spectrum outSpectrum, ref Single outTemperature);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetColor")]                 public static extern int CF300_GetColor(uint inInstrumentNo, ref CF300_Color outColor, ref Single outTemperature);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_SetWhiteCalibrationData")]  public static extern int CF300_SetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData inCalibrationData);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetWhiteCalibrationData")]  public static extern int CF300_GetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData outCalibrationData);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetMetricsData")]           public static extern int CF300_GetMetricsData(uint inInstrumentNo, ref CF300_MetricsData outMetrics);
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_GetDiagnosisData")]         public static extern int CF300_GetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis);
        /// <summary>
        /// The diagnosis struct is sent by ref here, so its Uuid must already be allocated through
        /// Initialize.
        /// </summary>
        [DllImport("\\x64\\CF300SDK.dll", EntryPoint = "CF300_SetDiagnosisData")]         public static extern int CF300_SetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis);
    }
}
