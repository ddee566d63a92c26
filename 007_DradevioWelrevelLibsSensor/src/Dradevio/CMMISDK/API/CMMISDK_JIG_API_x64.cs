using System;

namespace Dradevio.CMMISDK.API
{
    /// <summary>
    /// CMMISDK.dllで定義されているメソッドを呼び出すためのクラス
    /// </summary>
    class CMMISDK_JIG_API_x64
    {
        /// <summary>
        /// Every entry point in this class binds by name to CMMISDK_x64.dll, so the process must be
        /// 64-bit and the DLL must be on the native search path at first call, or the call throws
        /// DllNotFoundException or BadImageFormatException. Each declaration's name must match a
        /// native export exactly, because no EntryPoint is given. No declaration sets a
        /// CallingConvention, so the DllImport default applies; on x64 there is only one native
        /// convention. Every function returns an int status that these declarations pass through
        /// unchanged, so callers must check it themselves. Each struct passed by ref is marshalled
        /// in both directions, so its managed layout must match the native one field for field.
        /// SetSupportMemo sends one memo, selected by inNum, to the instrument addressed by
        /// inInstrumentNo. The memo is read by reference rather than copied by value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo inMemo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サポートメモの取得  @version 測色計, 測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inNum">【IN】メモ番号</param>
        /// <param name="outMemo">【OUT】サポートメモ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo outMemo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断日の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inDate">【IN】診断日</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime inDate);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断日の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outDate">【OUT】診断日</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime outDate);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断項目の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】項目番号</param>
        /// <param name="inInfo">【IN】診断情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetDiagnosisInfo(int inInstrumentNo, int inId, int inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断項目の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】項目番号</param>
        /// <param name="outInfo">【OUT】診断情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetDiagnosisInfo(int inInstrumentNo, int inId, ref int outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      発光回数の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outCount1">【OUT】リアルタイム用発光器</param>
        /// <param name="outCount2">【OUT】マルチチャンネル用発光器</param>
        /// <param name="outCount3">【OUT】過去データ用回数</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetFlashCount(int inInstrumentNo, ref uint outCount1, ref uint outCount2, ref uint outCount3);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      発光チェック  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outRatio1">【OUT】リアルタイム用発光器</param>
        /// <param name="outRatio2">【OUT】マルチチャンネル用発光器</param>
        /// <param name="outRatio3">【OUT】マルチチャンネル用発光器</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckLampIntensity(int inInstrumentNo, ref int outRatio1, ref int outRatio2, ref int outRatio3);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      発光チェック設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outRatio1">【OUT】リアルタイム用発光器</param>
        /// <param name="outRatio2">【OUT】マルチチャンネル用発光器</param>
        /// <param name="outRatio3">【OUT】マルチチャンネル用発光器</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckLampIntensityForColor(int inInstrumentNo, ref float outRatio1, ref float outRatio2, ref float outRatio3);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      発光チェック設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outRatio">【OUT】発光強度（単位％）</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckLampIntensityForGloss(int inInstrumentNo, ref float outRatio);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      任意メトリクスの設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】latency</param>
        /// <param name="inValue">【IN】wait time</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetMetrics(int inInstrumentNo, int inId, uint inValue);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      任意メトリクスの取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】latency</param>
        /// <param name="outValue">【OUT】wait time</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetMetrics(int inInstrumentNo, int inId, ref uint outValue);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      動作モード設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inMode">【IN】動作モード</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetOperationMode(int inInstrumentNo, int inMode);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      キー操作  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inKey">【IN】キー番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_PressKey(int inInstrumentNo, int inKey);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      LCD画面イメージ取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outImage">【OUT】BMPファイル(22782byte)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetScreenImage(int inInstrumentNo, IntPtr outImage);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      機能使用の設定  @version 測色計, 測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】機能番号</param>
        /// <param name="inEnable">【IN】機能使用</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetFunctionEnable(int inInstrumentNo, int inId, int inEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      機能使用の取得  @version 測色計, 測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inId">【IN】機能番号</param>
        /// <param name="outEnable">【OUT】機能使用</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetFunctionEnable(int inInstrumentNo, int inId, ref int outEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      年次校正日付の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inDate">【IN】年次校正日付</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime inDate);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      年次校正日付の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outDate">【OUT】年次校正日付</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDate);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      年次校正間隔の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inInterval">【IN】年次校正間隔</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetAnnualCalibrationInterval(int inInstrumentNo, int inInterval);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      年次校正間隔の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outInterval">【OUT】年次校正間隔</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetAnnualCalibrationInterval(int inInstrumentNo, ref int outInterval);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      校正可否判定操作の対象にする(しない)の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inEnable">【IN】校正可否判定操作の対象にする(しない)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetEnableClearUsingCalibrationInterval(int inInstrumentNo, int inEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      校正可否判定操作の対象にする(しない)の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outEnable">【OUT】校正可否判定操作の対象にする(しない)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetEnableClearUsingCalibrationInterval(int inInstrumentNo, ref int outEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ校正時の環境データを表示  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outData">【OUT】環境データ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetEnvironmentalDataForZeroCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      白色校正時の環境データを表示  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outData">【OUT】環境データ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetEnvironmentalDataForWhiteCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      任意校正の環境データを表示  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outData">【OUT】環境データ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetEnvironmentalDataForUserCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      温度警告判定の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inEnable">【IN】温度警告判定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWarningForTemperature(int inInstrumentNo, int inEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      温度警告判定の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outEnable">【OUT】温度警告判定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWarningForTemperature(int inInstrumentNo, ref int outEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      温度警告判定範囲の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inLower">【IN】温度警告判定下限置</param>
        /// <param name="inUpper">【IN】温度警告判定上限値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWarningRangeForTemperature(int inInstrumentNo, int inLower, int inUpper);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      温度警告判定範囲の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outLower">【OUT】温度警告判定下限置</param>
        /// <param name="outUpper">【OUT】温度警告判定上限値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWarningRangeForTemperature(int inInstrumentNo, ref int outLower, ref int outUpper);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      湿度警告判定の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inEnable">【IN】湿度警告判定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWarningForHumidity(int inInstrumentNo, int inEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      湿度警告判定の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outEnable">【OUT】湿度警告判定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWarningForHumidity(int inInstrumentNo, ref int outEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      湿度警告判定範囲の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="inLower">【IN】湿度警告判定下限値</param>
        /// <param name="inUpper">【IN】湿度警告判定上限値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWarningRangeForHumidity(int inInstrumentNo, int inLower, int inUpper);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      湿度警告判定範囲の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outLower">【OUT】湿度警告判定下限値</param>
        /// <param name="outUpper">【OUT】湿度警告判定上限値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWarningRangeForHumidity(int inInstrumentNo, ref int outLower, ref int outUpper);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測回数の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="uvc">【IN】UVキャリブレーションを行ったか</param>
        /// <param name="scie">【IN】測定条件がSCIの場合CMMISDK_TRUE、SCEの場合CMMISDK_FALSEを指定</param>
        /// <param name="count">【OUT】計測回数</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_MeasureCount(int inInstrumentNo, int uvc, int scie, ref CMMISDK_Count count);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      エラーログクリア  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_ClearErrorLog(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      エラーログ取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2で通信をOpenしたときに設定した値)</param>
        /// <param name="outLog">【OUT】エラーログ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetErrorLog(int inInstrumentNo, ref CMMISDK_ErrorLog outLog);

        //-------------------------------------------------------------------------
        ///    @brief      各プロパティの値域を取得  @version 測色計, 測光計
        //-------------------------------------------------------------------
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfUvAdjustCond(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// The capability getters below all share one shape: an instrument ID plus a
        /// CMMISDK_Capability filled by reference. This one reports the value range for measurement
        /// area. Initialise the struct before the call, because it is marshalled in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfMeasArea(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for measurement type into the same CMMISDK_Capability shape.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfMeasType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for measurement angle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfMeasAngle(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for tilt detection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfTiltDetection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for measurement mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfMeasMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the specular component setting. Other declarations here take
        /// a separate SCI/SCE flag.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSpecularComponent(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the UV setting.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfUv(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the UV filter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfUvFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the automatic averaging count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfAutoAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the manual averaging count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfManuAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the manual averaging save mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfManuAverageSaveMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the Smc enable switch. The name is kept as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSmcEnable(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the Smc threshold.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSmcThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the Smc count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSmcTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for display type.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfDisplayType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Unlike most getters here, this one also takes inNum, so the observer range is queried
        /// per index. A caller that loops over indices must stop on a failing status code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfObserver(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// This getter also takes inNum, so the illuminant range is queried per index, in the same
        /// way as the observer getter above.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfIlluminant(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for colour space. The color argument of CMMISDK_CalculateColor
        /// should be chosen from within this range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfColorSpace(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for colour-difference equations. The equation argument of
        /// CMMISDK_CalculateEquation should be chosen from within this range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfEquation(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for custom index.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfCustomIndex(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for direction.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for sample settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSample(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for target settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for automatic target selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfAutoTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the automatic target threshold.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfAutoTargetThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the target filter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfTargetFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for target protection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfTargetProtect(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for tolerance items.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfToleranceItem(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for parametric settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfParametric(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for warning level.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfWarningLevel(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for instrument mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfInstrumentMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for user type.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfUserType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for automatic printing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfAutoPrint(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for brightness.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfBrightness(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for screen direction.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfScreenDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for sound.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfSound(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for calibration interval. Values passed to
        /// CMMISDK_SetAnnualCalibrationInterval should be checked against this range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfCalibrationInterval(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for user calibration.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfUserCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for annual calibration.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfAnnualCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for skipping zero calibration.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfZeroCalibrationSkip(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for date format.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfDateFormat(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for language.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfLanguage(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for power saving.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfPowerSaving(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for function settings. Function IDs passed to
        /// CMMISDK_SetFunctionEnable can be checked against this range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfFunction(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for wake-on-communication.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfWakeOnCommunication(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Reports the value range for the wireless mode. The mode passed to CMMISDK_SetWireless
        /// should be checked against this range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCapabilityOfWireless(int inInstrumentNo, ref CMMISDK_Capability outCapability);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      色の計算  
        /// </summary>
        ///    @param[in]      obs         視野角
        ///    @param[in]      ill         光源
        ///    @param[in]      color       表色系
        ///    @param[in]      sp          開始波長
        ///    @param[in]      ep          終了波長
        ///    @param[in]      pIn         三刺激値
        ///    @param[out]     pOut        色データ
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CalculateColor(int obs, int ill, int color, int sp, int ep, double[] pIn, double[] pOut);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      色差式の計算  
        /// </summary>
        ///    @param[in]      obs         視野角
        ///    @param[in]      ill         光源
        ///    @param[in]      Equation       表色系
        ///    @param[in]      sp          開始波長
        ///    @param[in]      ep          終了波長
        ///    @param[in]      pIn_T         目標色
        ///    @param[in]      pIn_S          測定色
        ///    @param[in]      pParam         色差式の調整係数
        ///    @param[out]     pOut        色差データ
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CalculateEquation(int obs, int ill, int equation, int sp, int ep, double[] pIn_T, double[] pIn_S, double[] pParam, double[] pOut);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプルデータクリア  
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ。パターン1は0固定)
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_ClearSampleInfo(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプルデータをメモリに保存しておく領域を用意する
        /// </summary>
        ///    @param[in]       inInstrumentNo      通信ID(パターン2のみ。パターン1は0固定)
        ///    @param[in]        inNum               データ番号
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SaveSampleInfo(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプルプロパティ情報の設定  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inProperty">【IN】サンプルプロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetSampleProperty(int inInstrumentNo, ref CMMISDK_SampleProperty inProperty);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプル測定値の設定  @version 測色計
        /// </summary>
        ///    @param[in]       inInstrumentNo  通信ID(パターン2のみ、パターン1は0指定)
        ///    @param[in]       inDataType  データ種別
        ///    @param[in]       inData      測定値
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetSampleData(int inInstrumentNo, int inDataType, ref CMMISDK_Data inData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット情報の設定  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inProperty">【IN】ターゲット情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll inProperty);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット情報の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outProperty">【OUT】ターゲット情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll outProperty);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプル情報の設定  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inProperty">【IN】サンプル情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll inProperty);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプル情報の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outProperty">【OUT】サンプル情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll outProperty);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      指定位置ターゲットからの測定データ取り込み  
        ///    @version    測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inNum">【IN】ターゲット番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_LoadTargetData(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      指定UUIDのターゲットが存在するかのチェック  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inNum">【IN】ターゲット番号</param>
        /// <param name="inUuid">【IN】ターゲット名</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckTargetDuplication(int inInstrumentNo, int inNum, ref CMMISDK_Uuid inUuid);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプル測定値の設定
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inDataType">【IN】データ種別</param>
        /// <param name="inData">【IN】測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      サンプル測定値の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inDataType">【IN】 データ種別</param>
        /// <param name="outData">【OUT】 測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット測定値の設定    
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ。パターン1は0固定)</param>
        /// <param name="inDataType">【IN】データ種別</param>
        /// <param name="inData">【IN】測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット測定値の取得   @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inDataType">【IN】データ種別</param>
        /// <param name="outData">【OUT】測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット測定値の設定(条件指定版)    
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ。パターン1は0固定)</param>
        /// <param name="inDataType">【IN】データ種別</param>
        /// <param name="inNum">【IN】ターゲット番号</param>
        /// <param name="inCond">【IN】測定条件(多数項目指定時INTERNALのみ)</param>
        /// <param name="inData">【IN】測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond inCond, ref CMMISDK_Data32 inData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ターゲット測定値の取得(条件指定版)   @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inDataType">【IN】データ種別</param>
        /// <param name="inNum">【IN】ターゲット番号</param>
        /// <param name="outCond">【IN】測定条件(多数項目指定時INTERNALのみ)</param>
        /// <param name="outData">【OUT】測定値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond outCond, ref CMMISDK_Data32 outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      指定位置ターゲットプロパティからの測定条件取り込み  @version 測色計(M6アダプタ)
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inNum">【IN】ターゲット番号</param>
        /// <param name="inDirection">【IN】解析方向（0-1:M6アダプタ 1:M6アダプタ以外）</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_LoadSampleInfoForM6(int inInstrumentNo, int inNum, int inDirection);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      測定時のトレーサビリティを表示「M002」のトレーサビリティ情報。 
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outTraceability">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForMeasurement(int inInstrumentNo, ref CMMISDK_TraceabilityForMeas outTraceability);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ / 白色校正時のトレーサビリティを表示「M005」のトレーサビリティ情報)。 
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForWhiteCal(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ / 白色校正時のトレーサビリティを表示「M005」のトレーサビリティ情報)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】 校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForWhiteCal(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ / 白色校正時のトレーサビリティを表示「M005」のトレーサビリティ情報)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          校正プロパティ情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ / 白色校正時のトレーサビリティを表示「M005」のトレーサビリティ情報)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         校正プロパティ情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ / 白色校正時のトレーサビリティを表示「M005」のトレーサビリティ情報)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inType          項目 (0：ゼロ校正、1：白色校正）
        ///    @param[in]      inNum           バッファ番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inType">【IN】 項目 (0：ゼロ校正、1：白色校正）</param>
        /// <param name="inNum">【IN】 バッファ番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckTraceabilityWhiteCal(int inInstrumentNo, int inType, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光沢校正時のトレーサビリティを表示「M008」のフォーマット番号)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForGlossCal(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光沢校正時のトレーサビリティを表示「M008」のフォーマット番号)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForGlossCal(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光沢校正時のフォーマット番号)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          校正プロパティ情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光沢校正時のトレーサビリティを表示「M008」のフォーマット番号)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         校正プロパティ情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光沢校正時のトレーサビリティを表示「M008」のフォーマット番号)。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inType          項目（0 : ゼロ校正、1 : 白色校正）
        ///    @param[in]      inNum           バッファ番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inType">【IN】項目（0 : ゼロ校正、1 : 白色校正）</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckTraceabilityGlossCal(int inInstrumentNo, int inType, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      任意校正時のトレーサビリティを表示「M001」）。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForUserCal(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      任意校正時のコントロールコマンド「On」）。 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForUserCal(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      トレーサビリティ情報を設定する（詳細情報）  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正バッファ番号
        ///    @param[in]      inProp          校正プロパティ情報        
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正バッファ番号</param>
        /// <param name="inProp">【IN】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      トレーサビリティ情報を取得する（詳細情報）  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正バッファ番号
        ///    @param[out]     outProp         校正プロパティ情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正バッファ番号</param>
        /// <param name="outProp">【OUT】校正プロパティ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整値の判定方法  
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inType">【IN】項目 (0：ゼロ校正、1：白色校正）</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        //--------------------------------------------------------------------
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckTraceabilityUserCal(int inInstrumentNo, int inType, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整時のトレーサビリティを表示「M007」のフォーマット番号
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForUvAdjust(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整時のトレーサビリティを表示「M007」のフォーマット番号
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForUvAdjust(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整時トレーサビリティのトレーサビリティプロパティ情報を取得する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          トレーサビリティプロパティ
        ///    @param[in]      inUvAdjust      UV調整時詳細
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】トレーサビリティプロパティ</param>
        /// <param name="inUvAdjust">【IN】UV調整時詳細</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityUvAdjust inUvAdjust);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整時トレーサビリティのトレーサビリティプロパティ情報を取得する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         トレーサビリティプロパティ
        ///    @param[out]     outUvAdjust     UV調整時詳細
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】トレーサビリティプロパティ</param>
        /// <param name="outUvAdjust">【OUT】UV調整時詳細</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityUvAdjust outUvAdjust);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      UV調整値の判定方法  
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inType">【IN】項目 (0：UV調整）</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        //--------------------------------------------------------------------
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_CheckTraceabilityUvAdjust(int inInstrumentNo, int inType, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断情報) 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForDiagnosis(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断情報 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForDiagnosis(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断時トレーサビリティのトレーサビリティプロパティ情報を設定する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          トレーサビリティプロパティ
        ///    @param[in]      inDiagnosis     診断時詳細
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】トレーサビリティプロパティ</param>
        /// <param name="inDiagnosis">【IN】診断時詳細</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityDiagnosis inDiagnosis);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      診断時トレーサビリティのトレーサビリティプロパティ情報を取得する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         トレーサビリティプロパティ
        ///    @param[out]     outDiagnosis    診断時詳細
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】トレーサビリティプロパティ</param>
        /// <param name="outDiagnosis">【OUT】診断時詳細</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityDiagnosis outDiagnosis);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ校正データ) 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForZeroCalCount(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ校正データ)  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[out]     outNum          校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForZeroCalCount(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ校正のトレーサビリティのトレーサビリティプロパティ情報を設定する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          トレーサビリティプロパティ
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】トレーサビリティプロパティ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ゼロ校正のトレーサビリティのトレーサビリティプロパティ情報を取得する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         トレーサビリティプロパティ
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】トレーサビリティプロパティ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      白色校正データ ) 
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           校正データ登録番号
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForWhiteCalCount(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      白色校正データ) 
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outNum">【OUT】校正データ登録番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForWhiteCalCount(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      白色校正のトレーサビリティのトレーサビリティプロパティ情報を設定する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[in]      inProp          トレーサビリティプロパティ
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="inProp">【IN】トレーサビリティプロパティ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      白色校正のトレーサビリティのトレーサビリティプロパティ情報を取得する  
        ///    @version    測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン１は0指定)
        ///    @param[in]      inNum           バッファ番号
        ///    @param[out]     outProp         トレーサビリティプロパティ
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inNum">【IN】バッファ番号</param>
        /// <param name="outProp">【OUT】トレーサビリティプロパティ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正係数の校正値の設定
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inArea">【IN】測定面積</param>
        /// <param name="inType">【IN】正反射の測定</param>
        /// <param name="inUv">【IN】UV調整条件</param>
        /// <param name="inCond">【IN】UV調整値</param>
        /// <param name="inCoef">【IN】補正係数値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond, ref CMMISDK_UvAdjustCoef inCoef);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正係数の校正値の取得
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inArea">【IN】測定面積</param>
        /// <param name="inType">【IN】正反射の測定</param>
        /// <param name="inUv">【IN】UV調整条件</param>
        /// <param name="outCond">【OUT】UV調整値</param>
        /// <param name="outCoef">【OUT】補正係数値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, ref int outCond, ref CMMISDK_UvAdjustCoef outCoef);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正係数の UV 条件の設定
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inCond">【IN】UV 条件</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCondForUvAdjust(int inInstrumentNo, int inCond);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正係数の UV 条件の取得
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outCond">【OUT】UV 条件</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCondForUvAdjust(int inInstrumentNo, ref int outCond);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正係数のクリアー
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inArea">【IN】測定面積</param>
        /// <param name="inType">【IN】正反射の測定</param>
        /// <param name="inUv">【IN】UV調整条件</param>
        /// <param name="inCond">【IN】UV調整値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_ClearEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      波長補正動作を設定する  
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inEnable">【IN】波長補正動作有効化</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWavelengthCorrection(int inInstrumentNo, int inEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      波長補正動作を取得する  
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outEnable">【OUT】波長補正動作有効/無効</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWavelengthCorrection(int inInstrumentNo, ref int outEnable);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANライセンス情報のクリアー  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_ClearLicenseInfo(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANライセンス情報の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inInfo">【IN】WLANライセンス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANライセンス情報の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outInfo">【OUT】WLANライセンス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      本体の代行測定 JobID 番号の設定  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inJobNum">【IN】代行測定JobID 登録番号</param>
        /// <param name="inId">【IN】代行測定 JobID(UUID連番)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid inId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      本体の代行測定 JobID 番号の取得  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inJobNum">【IN】代行測定JobID 登録番号</param>
        /// <param name="outId">【OUT】代行測定 JobID(UUID連番)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid outId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ワイヤレスモードの設定  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inMode">【IN】ワイヤレスモード</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWireless(int inInstrumentNo, int inMode);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ワイヤレスモードの取得  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outMode">【OUT】ワイヤレスモード</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWireless(int inInstrumentNo, ref int outMode);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANブロードキャストアドレスの設定  @version 測色計
        /// </summary>
        /// <param name="inIP">【IN】ブロードキャストアドレス</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANBroadcast(ref CMMISDK_IP inIP);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANブロードキャストアドレスの取得  @version 測色計
        /// </summary>
        /// <param name="outIP">【OUT】ブロードキャストアドレス</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANBroadcast(ref CMMISDK_IP outIP);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブロードキャストサーチを開始する  @version 測色計
        /// </summary>
        /// <param name="outCount">【OUT】ブロードキャストサーチのコール回数</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SearchWLANDevice(ref int outCount);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブロードキャストサーチ 結果の取得  @version 測色計
        /// </summary>
        /// <param name="inNum">【IN】情報を取得したい番号(0～)</param>
        /// <param name="outInfo">【OUT】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANDevice(int inNum, ref CMMISDK_DeviceInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ポート番号の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inNum">【IN】ポート番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANPort(int inInstrumentNo, int inNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ポート番号の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outNum">【OUT】ポート番号</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANPort(int inInstrumentNo, ref int outNum);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Ad-Hoc通信設定情報の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inInfo">【IN】Ad-Hoc通信設定情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Ad-Hoc通信設定情報の取得  @version 測色計
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outInfo">【OUT】通信設定情</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Ad-Hoc通信設定情報Plusの設定  @version 測色計
        /// </summary>
        /// inInstrumentNo【IN】通信ID(パターン2のみ、パターン1は0指定)
        /// inInfo【IN】Ad-Hoc通信設定情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inInfo">【IN】Ad-Hoc通信設定情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Ad-Hoc通信設定情報Plusの取得  @version 測色計
        /// </summary>
        ///    @param[in]      inInstrumentNo  通信ID(パターン2のみ、パターン1は0指定)
        ///    @param[out]     outInfo         通信設定情報
        //--------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outInfo">【OUT】通信設定情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Infrastructur通信設定情報の設定。 @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inInfo">【IN】通信設定情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      Infrastructur通信設定情報の取得  @version 測色計
        ///    @version    測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outInfo">【OUT】通信設定情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLAN電波強度の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inParam">【IN】電波強度設定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList inParam);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLAN電波強度の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outParam">【OUT】電波強度設定</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList outParam);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANドングルのバージョンを取得する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="version">【OUT】WLANドングルのバージョン</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWirelessVersion(int inInstrumentNo, ref CMMISDK_Version version);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      測色機からWLANドングルに送信するためのデータを指定する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inData">【IN】テストデータ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SendWLANTestData(int inInstrumentNo, IntPtr inData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANドングルから受信したテストデータを取得する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outData">【OUT】テストデータ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_RecvWLANTestData(int inInstrumentNo, IntPtr outData);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLAN通信試験を実施し接続の強度を測定して結果を受信する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWLANRssi(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLAN通信試験を実施し接続の強度を測定して結果を受信する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outRssi">【OUT】通信RSSI</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANRssi(int inInstrumentNo, ref int outRssi);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      WLANドングルのログを取得する  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetWLANLog(int inInstrumentNo, int inNum, ref CMMISDK_ErrorLog outLog, ref CMMISDK_SupportMemo outMemo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの設定(観察)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inInfo">【IN】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの取得(観察)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outInfo">【OUT】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの設定(プリンター)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inInfo">【IN】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの取得(プリンター)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outInfo">【OUT】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの設定(スキャナー)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="inInfo">【IN】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      ブルートゥースの取得(スキャナー)  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン１は0指定)</param>
        /// <param name="outInfo">【OUT】デバイス情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ情報の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inId">【IN】カメラ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCameraId(int inInstrumentNo, ref CMMISDK_Port inId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ情報の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outId">【OUT】カメラ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCameraId(int inInstrumentNo, ref CMMISDK_Port outId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラ情報の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inId">【IN】カメラ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port inId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラ情報の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outId">【OUT】カメラ情報</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port outId);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      @brief      計測視野中心位置の設定    @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inPosX">【IN】カメラ画像X座標</param>
        /// <param name="inPosY">【IN】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetFinderCenterPosition(int inInstrumentNo, int inPosX, int inPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      @brief      計測視野中心位置の取得    @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outPosX">【OUT】カメラ画像X座標</param>
        /// <param name="outPosY">【OUT】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetFinderCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ定位置測定開始位置の設定  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inPosX">【IN】カメラ画像X座標</param>
        /// <param name="inPosY">【IN】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ定位置測定開始位置の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outPosX">【OUT】カメラ画像X座標</param>
        /// <param name="outPosY">【OUT】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ角度補正位置の設定  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inPosX">【IN】カメラ画像X座標(グループ指定シート両角丸番目を左上から)</param>
        /// <param name="inPosY">【IN】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      カメラ角度補正位置の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outPosX">【OUT】カメラ画像X座標(グループ指定シート両角丸番目を左上から)</param>
        /// <param name="outPosY">【OUT】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      補正画像のの角座標座標の抽出  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_ExtractCorrectionCornerPosition(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      明暗画像の取得  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inParam">【IN】カメラパラメータ(0～4:見た目, 5～11:変換版)</param>
        /// <param name="outImage">【OUT】BMPファイル</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetFinderImageDependingOnParam(int inInstrumentNo, int inParam, IntPtr outImage);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラの露出時間の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inTime">【IN】計測者用カメラEx露出時間</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCameraExposureTime(int inInstrumentNo, int inTime);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラの露出時間の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outTime">【OUT】計測者用カメラEx露出時間</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCameraExposureTime(int inInstrumentNo, ref int outTime);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラのゲイン値の設定 @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inGain">【IN】計測者用カメラゲイン値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCameraGain(int inInstrumentNo, int inGain);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラのゲイン値の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outGain">【OUT】計測者用カメラゲイン値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCameraGain(int inInstrumentNo, ref int outGain);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光軸調整位置の設定  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inPosX">【IN】カメラ画像X座標(一部のみの指定は禁止)</param>
        /// <param name="inPosY">【IN】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetPointerCenterPosition(int inInstrumentNo, int inPosX, int inPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光軸調整位置の取得  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outPosX">【OUT】カメラ画像X座標</param>
        /// <param name="outPosY">【OUT】カメラ画像Y座標</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetPointerCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      光軸調整実施  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_AdjustPointerCenterPosition(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラのホワイトバランスの設定。  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inParam">【IN】計測者用カメラホワイトバランス</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetCameraWhiteBalance(int inInstrumentNo, int inParam);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      計測者明暗撮影カメラのホワイトバランスの取得。  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outParam">【OUT】計測者用カメラホワイトバランス</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetCameraWhiteBalance(int inInstrumentNo, ref int outParam);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインモードを設定する  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inOfflineMode">【IN】オフラインモード</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetOfflineMode(int inInstrumentNo, int inOfflineMode);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      SCE,SCIの発光チェック前の押しかけ警告を発生させる  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="warning">【IN】警告</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetWarning(int inInstrumentNo, int warning);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      エラー表示を発生させる  
        /// </summary>
        /// <param name="inInstrumentNo">【IN】 通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="code">【IN】エラーコード</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetErrorCode(int inInstrumentNo, int code);


        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインマップ数を取得する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outCount">【OUT】オフラインマップ数</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetOfflineMapCount(int inInstrumentNo, ref int outCount);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインマップ操作を開始する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_BeginOfflineMap(int inInstrumentNo);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインマップの1件を取得する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outMap">【OUT】オフラインマップ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap outMap);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインマップの1件を設定する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inMap">【IN】オフラインマップ</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap inMap);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      オフラインモード操作アウトプット出力モードを設定する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="inMode">【IN】オフラインモードアウトプット出力モード</param>
        /// <param name="inRandom">【IN】オフラインモードアウトプット出力ランダム値</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetOfflineOutputMode(int inInstrumentNo, int inMode, int inRandom);

        //-------------------------------------------------------------------------
        /// <summary>
        ///    @brief      拡張版測色機情報を取得する  @version 測色計,測光計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outInfo">【OUT】測色機情報拡張版</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetInstrumentInfoEx(int inInstrumentNo, ref CMMISDK_InstrumentInfoEx outInfo);

        //--------------------------------------------------------------------
        ///    @brief      接続している測定機を探査する
        //-------------------------------------------------------------------
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SearchInstrument(ref CMMISDK_Port inPortInfo, ref CMMISDK_InstInfo outInfo);

        //--------------------------------------------------------------------
        ///  @brief      オートパワーシャットダウン操作を設定する  @version 測色計,測光計
        //-----------------------later---------------------------------------
        ///  inInstrumentNo[IN])通信ID(パターン2のみ、パターン1は0指定)
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetShutdownEnable(int inInstrumentNo, int inEnable);

        //--------------------------------------------------------------------
        ///  @brief      オートパワーシャットダウン操作を取得する  @version 測色計,測光計
        //-----------------------later---------------------------------------
        ///  inInstrumentNo[IN])通信ID(パターン2のみ、パターン1は0指定)
        ///  outEnable     [OUT]オートパワーシャットダウン操作
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetShutdownEnable(int inInstrumentNo, ref int outEnable);

        //--------------------------------------------------------------------
        ///     @brief      バリエーションコードの設定  @version 測色計
        //-----------------------later---------------------------------------
        ///  inInstrumentNo  [IN])通信ID(パターン2のみ、パターン1は0指定)
        ///  inVariationCode [IN])バリエーションコードCMMISDK_VARIATION_CODE式(CMMISDK.h参照)
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_SetVariationCode(int inInstrumentNo, int inVariationCode);

        //--------------------------------------------------------------------
        ///  @brief      オプショナルデイトの取得 @version 測色計
        //-----------------------later---------------------------------------
        ///  inInstrumentNo          [IN])通信ID(パターン2のみ、パターン1は0指定)
        ///  inType                  [IN])取得項目
        ///  outDate                 [OUT]日付
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_GetOptionalDate(int inInstrumentNo, int inType, ref CMMISDK_DateTime outDate);

        //-------------------------------------------------------------------------
        /// <summary>
        ///     @brief      光源個別診断の発光ドライブをチェックする  @version 測色計
        /// </summary>
        /// <param name="inInstrumentNo">【IN】通信ID(パターン2のみ、パターン1は0指定)</param>
        /// <param name="outRatio">【OUT】診断結果</param>
        [System.Runtime.InteropServices.DllImport("CMMISDK_x64.dll")]
        public extern static int CMMISDK_DiagnoseLightSource(int inInstrumentNo, ref int outRatio);
        //-----------------------later---------------------------------------
        public CMMISDK_JIG_API_x64()
        {
        }
    }
}
