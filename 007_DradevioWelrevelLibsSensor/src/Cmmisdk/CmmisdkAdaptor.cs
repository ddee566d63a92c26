/*
 * Wraps a native colour-measurement instrument SDK (CMMISDK) so that callers work with one C#
 * object per connected instrument instead of raw function calls. GetDeviceList finds candidates by
 * listing Windows Plug and Play entities through WMI and briefly connecting to each Bluetooth SPP
 * COM port. Connect opens one port and returns an adaptor that keeps the SDK-assigned instrument
 * number. Every instance method passes that number to an SDK function and hands the integer result
 * to ThrowExceptionIfCommandIsFailed before reading any output, then converts raw integers into
 * enums or DateTime values. Dispose ends the session by calling Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using Dradevio.CMMISDK.API;
using static Dradevio.CMMISDK.API.CMMISDK_JIG_API;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Timer = System.Timers.Timer;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    public partial class CmmisdkAdaptor : IDisposable
    {
        #region UUID関連
        /// <summary>
        /// 特定用途のためのマジックUUIDバイナリデータ。
        /// こいつをCTinfoUuid配列にセットして書き込むと特別な挙動をする。
        /// ref TN08AMCM1191 2.43節
        /// </summary>
        public static readonly byte[] MAGIC_UUID_BYTES = { 56, 44, 38, 39, 35, 33, 25, 25, 19, 33, 50, 33, 38, 33, 51, 25 };
        #endregion
        /// <summary>使用可能文字列正規表現パターン</summary>
        public static readonly string USABLE_TEXT_CHARACTORS_PATTERN = @"[^a-zA-Z0-9! #$%&'()\-=@^_`{}.~]";

        #region 各種パラメーター用の固定値定数
        /// <summary>測色データインデックス(X)</summary>
        public const int COLOR_DATA_INDEX_X = 0;
        /// <summary>測色データインデックス(Y)</summary>
        public const int COLOR_DATA_INDEX_Y = 1;
        /// <summary>測色データインデックス(Z)</summary>
        public const int COLOR_DATA_INDEX_Z = 2;
        /// <summary>UUID最大文字数(16固定)</summary>
        public const int SIZE_UUID = 16;
        /// <summary>測定データ格納最大文字数(39固定)</summary>
        public const int SIZE_DATA = 39;
        /// <summary>測定IDデータ格納最大文字数(64固定)</summary>
        public const int SIZE_DATANAME = 64;
        /// <summary>グループ<b>番号</b>の最大数(0～5 : 5)</summary>
        public const int SIZE_GROUP = 5;
        /// <summary>グループ番号全体のサイズ(グループ毎に10バイトのため、グループ総数の5倍のセット)</summary>
        public const int SIZE_GROUP_ALL = 50;
        /// <summary>グループ<b>名称</b>格納最大文字数(32固定)</summary>
        public const int SIZE_GROUP_NAME = 32;
        /// <summary>公差格納最大文字数(14固定)</summary>
        public const int SIZE_TOLERANCE = 14;
        /// <summary>ジョブ名称格納最大文字数(32固定)</summary>
        public const int SIZE_JOB_NAME = 32;
        /// <summary>ジョブコメント格納最大文字数(128固定)</summary>
        public const int SIZE_JOB_COMMENT = 128;
        /// <summary>ジョブ画像名称格納最大文字数(32固定)</summary>
        public const int SIZE_JOB_IMAGE_NAME = 32;
        /// <summary>ジョブ画像データ最大バイナリサイズ.(320×240bit×RGB固定)</summary>
        public const int SIZE_JOB_IMAGE_SIZE = 153600;
        /// <summary>ジョブカスタム測定値選択情報サイズ(7固定)</summary>
        public const int SIZE_JOB_CUSTOM_INDEX = 7;
        /// <summary>測定日時情報サイズ</summary>
        public const int SIZE_DATE = 6;
        /// <summary>パラメトリック補正係数サイズ(固定3)</summary>
        public const int SIZE_PARAMETRIC_COEF = 3;
        /// <summary>測定角度可変(6種)フィルターのAll-ON.0～2bitの45/45, 45/0, 0/45, 8/60, 60/8, d/8, 8/d 測定データON/OFF取得用</summary>
        public const int MEAS_ANGLE_SIX_ALL = 63;
        /// <summary>測定照明方向可変(3種)の All-ON (0～2bitの45/45, 45/0, 0/45 測定データON/OFF取得用)</summary>
        public const int MEAS_LIGHT_DIRECTION_THREE_ALL = 7;
        #endregion
        /// <summary>文字列エンコーディングユーティリティ</summary>
        private static readonly Encoding ENCODING = Encoding.GetEncoding("Shift_JIS");
        /// <summary>エラーコードマスタ</summary>
        private static readonly Dictionary<int, WelrevelSensorException> _errorCodeTable;
        private string _portName;
        /// <summary>
        /// Instrument number handed back by CMMISDK_Connect; every per-instrument SDK call in this
        /// class is keyed by it, so it must stay the value from the connect that created this
        /// instance.
        /// </summary>
        private int _instrumentNo;
        private _CMMISDK_OnOff _finderStatus;
        private int _currentWarningCode;

        /// <summary>
        /// WelrevelSensor用CMMISDKのAPIラッパークラス 「CMMISDK DLLから呼び出した内容に対し、戻り値が異常だったら例外を発生する」というのをメインとしながら、
        /// C#が扱いやすいようにクラスと操作フローを一致させるような加工を行っている。
        /// </summary>
        /// <param name="portName">ポート名</param>
        /// <param name="instrumentNo">機器番号</param>
        protected CmmisdkAdaptor(string portName, int instrumentNo)
        {
            // The constructor only records state and talks to no device, which is why it is
            // protected: Connect performs the SDK connect first and calls this only after that
            // succeeds.
            TheLogger.AnalyseDebug($"Initialize portName:{portName} instrumentNo:{instrumentNo}");
            this._portName = portName;
            this._instrumentNo = instrumentNo;
            // The warning code starts at zero for every new instance.
            _currentWarningCode = 0;
        }

        /// <summary>
        /// Connect[CMMISDK_Connect]
        /// </summary>
        public static CmmisdkAdaptor Connect(string portName)
        {
            TheLogger.AnalyseDebug("portName:" + portName);
            int instrumentNo;
            // ConnectMain runs the SDK connect; if its result check throws, no adaptor is
            // constructed, so a returned instance always holds an instrument number from a connect
            // that passed the check.
            ConnectMain(portName, out instrumentNo);
            TheLogger.AnalyseDebug($"recieve portName:{portName} instrumentNo:{instrumentNo}");
            return new CmmisdkAdaptor(portName, instrumentNo);
        }

        /// <summary>
        /// Connect[CMMISDK_Connect]
        /// </summary>
        protected static void ConnectMain(string portName, out int instrumentNo)
        {
            TheLogger.AnalyseDebug("portName:" + portName);
            // The SDK expects the port name as a fixed 32-byte buffer inside CMMISDK_Port, so the
            // string is packed with ByteArrayFromString rather than passed directly.
            CMMISDK_Port port = new CMMISDK_Port
            {
                port_name = ByteArrayFromString(portName, 32)
            };

            // The SDK writes the instrument number through a ref parameter, so it is given a
            // starting value of 0 before the call; the out parameter also has to be assigned
            // before the method returns.
            instrumentNo = 0;
            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNo));
        }

        /// <summary>
        /// 接続リスト取得[CMMISDK_Connect,CMMISDK_GetInstrumentInfo,CMMISDK_Disconnect] 
        /// </summary>
        /// <returns>SUCCESS: データ取得成功</returns>
        public static ResultCodeEnum GetDeviceList(out Dictionary<int, string> devicelist)
        {
            // Probes the machine for instruments and returns them keyed by COM port number, each
            // value being the instrument name and serial number joined by one space. Returns
            // KM_SUCCESS if at least one instrument answered and KM_WARNING if none did; both
            // cases return a dictionary, which may be empty.
            TheLogger.AnalyseDebug("");

            // A SortedDictionary is used while collecting so that the entries are ordered by
            // ascending port number when they are copied out at the end.
            SortedDictionary<int, string> list = new SortedDictionary<int, string>();

            // オフラインモードはOFF
            SetOfflineMode(_CMMISDK_OnOff.OFF);

            // 検索対象のポート一覧を取得する。
            Regex regex = new Regex(@"COM(\d{1,2})");
            // Win32_PnPEntity lists every Plug and Play device, not only serial ports, so most
            // entries are rejected by the name filters below.
            using (ManagementClass mClass = new ManagementClass("Win32_PnPEntity"))
            {
                foreach (ManagementObject info in mClass.GetInstances())
                {
                    object inspName = info.GetPropertyValue("Name");
                    // Some entities have no Name property; those are skipped rather than
                    // converted.
                    if (inspName != null)
                    {
                        string portName = inspName.ToString();
                        Match match = regex.Match(portName);
                        // A name is kept only if it contains "COM" followed by one or two digits
                        // and does not contain "Standard". For example, "Standard Serial over
                        // Bluetooth link (COM5)" is dropped even though the regex matches it.
                        if (match.Success && !portName.Contains("Standard"))
                        {
                            // Only ports whose name also contains "(Bluetooth SPP)" are probed.
                            // For example, "Device (Bluetooth SPP) (COM7)" yields number 7 and the
                            // port is opened as "COM7".
                            if (portName.Contains("(Bluetooth SPP)"))
                            {
                                int number = int.Parse(match.Groups[1].Value);
                                CMMISDK_Port port = new CMMISDK_Port
                                {
                                    port_name = ByteArrayFromString($"COM{number}", 32)
                                };

                                // A fresh instrument number is used for each probe; the connect
                                // can fail on ports where no instrument answers, and such ports
                                // are silently left out of the result.
                                int instrumentNo = 0;
                                // Connectは失敗する場合もある。
                                if (IsCommandSuccess((_error_km)CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNo)))
                                {
                                    // Connectが成功したらDiagnosisをやらなくても見つかっていることになる。
                                    // 一応、「誰から見つけた機器なのか」はGetInstrumentInfoで取りに行くが、「誰から見つけた」は入れておこう。
                                    CMMISDK_InstrumentInfo info2 = new CMMISDK_InstrumentInfo();

                                    // The port is listed only if the instrument info can also be
                                    // read. A port that connects but gives no info is still
                                    // disconnected below, but it is not listed and ShutDownDisable
                                    // is not called for it.
                                    if (IsCommandSuccess((_error_km)CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNo, ref info2)))
                                    {
                                        // The value stored here is "<name> <serial>".
                                        // GetInstrumentNameAndSerialNumber splits this same
                                        // format, so changing the separator here would break that
                                        // method.
                                        string portinfoName = StringFromByteArray(info2.InstrumentName);
                                        portinfoName += " " + info2.SerialNo.ToString();
                                        // Keys are port numbers; SortedDictionary.Add throws
                                        // ArgumentException if the same key is added twice.
                                        list.Add(number, portinfoName);
                                        ShutDownDisable(instrumentNo);
                                    }
                                    // 接続を切っておかないと二回目以降の接続が始まらないので注意すること。
                                    CMMISDK_API.CMMISDK_Disconnect(instrumentNo);
                                }
                            }
                        }
                    }
                }
            }
            // The sorted collection is copied into a plain Dictionary for the out parameter, so
            // the caller gets a separate dictionary from the one used while collecting.
            devicelist = new Dictionary<int, string>(list);

            if (devicelist.Any())
            {
                return ResultCodeEnum.KM_SUCCESS;
            }
            else
            {
                return ResultCodeEnum.KM_WARNING;
            }
        }

        /// <summary>
        /// デバイスリストからInstrumentNameとSerialNumberを抽出
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public static (string, string) GetInstrumentNameAndSerialNumber(string deviceName)
        {
            // Splits a device list value back into name and serial number. If the string does not
            // match, both parts are returned as empty strings.
            TheLogger.AnalyseDebug($"Execute deviceName == {deviceName}");

            (string, string) nameAndSerialNo = (string.Empty, string.Empty);

            // The greedy (.*) makes the split happen at the last whitespace before a trailing run
            // of digits. "ABC Meter 1234" gives ("ABC Meter", "1234"). Because \d* may match
            // nothing, "ABC " gives ("ABC", ""). "ABC" has no whitespace, so it does not match.
            Match match = Regex.Match(deviceName, @"(.*)\s(\d*)$");
            if (!match.Success)
            {
                return nameAndSerialNo;
            }
            else
            {
                nameAndSerialNo.Item1 = match.Groups[1].Value;
                nameAndSerialNo.Item2 = match.Groups[2].Value;
            }
            return nameAndSerialNo;
        }

        /// <summary>
        /// CMMISDK構造体をフレンドリーな文字列に変換します。
        /// </summary>
        /// <param name="cmmisdkObjects">(CMMSIDK構造体)</param>
        /// <returns>戻り値: フレンドリーな文字列</returns>
        public static string ToString(params object[] cmmisdkObjects)
        {
            // The output starts with a blank line, then one line per argument, each produced by
            // the single-object overload, so a multi-struct dump begins on its own line in a log
            // message.
            StringBuilder builder = new StringBuilder().AppendLine();
            foreach (object cmmisdkObject in cmmisdkObjects)
            {
                builder.AppendLine(ToString(cmmisdkObject));
            }

            return builder.ToString();
        }

        /// <summary>
        /// CMMISDK構造体をフレンドリーな文字列に変換します。
        /// </summary>
        /// <param name="cmmisdkObject">CMMISDK構造体</param>
        /// <returns>戻り値: フレンドリーな文字列</returns>
        public static string ToString(object cmmisdkObject)
        {
            // Null becomes the literal text "CMMISDK_API.[null]" instead of throwing. The four
            // recognised struct types are matched by type pattern; any other object falls back to
            // its own ToString().
            string str = string.Empty;

            if (cmmisdkObject == null)
            {
                str = "CMMISDK_API.[null]";
            }
            else if (cmmisdkObject is CMMISDK_TargetPropertyAll tp)
            {
                str = ToString(tp);
            }
            else if (cmmisdkObject is CMMISDK_ToleranceData t)
            {
                str = ToString(t);
            }
            else if (cmmisdkObject is CMMISDK_ColorCond c)
            {
                str = ToString(c);
            }
            else if (cmmisdkObject is CMMISDK_Data d)
            {
                str = ToString(d);
            }
            else
            {
                str = cmmisdkObject?.ToString();
            }

            return str;
        }



        /// <summary>
        /// ユーザ光源か否かを判定する。
        /// </summary>
        /// <param name="illuminant">光照条件</param>
        /// <returns>[true]ユーザ光源, [false]ユーザ光源以外</returns>
        public static bool IsUserIlluminant(_CMMISDK_Illuminant illuminant)
        {
            TheLogger.AnalyseDebug("");

            // Only the three user illuminant values count; any other enum value, including ones
            // outside the declared range, returns false.
            return _CMMISDK_Illuminant.ILL_USER1 == illuminant
                || _CMMISDK_Illuminant.ILL_USER2 == illuminant
                || _CMMISDK_Illuminant.ILL_USER3 == illuminant;
        }


        /// <summary>
        /// Closes[CMMISDK_Disconnect]
        /// </summary>
        public virtual void Dispose()
        {
            TheLogger.AnalyseDebug("");
            // Disposing ends the SDK session through Disconnect, so a using block around an
            // adaptor returned by Connect releases the instrument when the block exits.
            this.Disconnect();
        }

        /// <summary>
        /// GetInstrumentInfo[CMMISDK_GetInstrumentInfo]
        /// </summary>
        public CMMISDK_InstrumentInfo GetInstrumentInfo()
        {
            TheLogger.AnalyseDebug("");
            CMMISDK_InstrumentInfo instrumentInfo = new CMMISDK_InstrumentInfo();

            // The info struct is read only after the result check returns, so callers never
            // receive a partly filled struct from a failed call.
            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetInstrumentInfo(this._instrumentNo, ref instrumentInfo));

            return instrumentInfo;
        }

        /// <summary>
        /// GetInstrumentInfoEx[CMMISDK_GetInstrumentInfoEx]
        /// </summary>
        public CMMISDK_InstrumentInfoEx GetInstrumentInfoEx()
        {
            TheLogger.AnalyseDebug("");
            Dradevio.CMMISDK.API.CMMISDK_InstrumentInfoEx instrumentInfoEx = new CMMISDK_InstrumentInfoEx();

            // The extended info comes from the JIG API class rather than CMMISDK_API, but it
            // follows the same call-then-check pattern as the other methods.
            ThrowExceptionIfCommandIsFailed(CMMISDK_JIG_API.CMMISDK_GetInstrumentInfoEx(this._instrumentNo, ref instrumentInfoEx));

            return instrumentInfoEx;
        }

        /// <summary>
        /// DarkCalibration[CMMISDK_PerformZeroCalibration]
        /// </summary>
        public ResultCodeEnum DarkCalibration(out DateTime calibrationDateTime)
        {
            // All four calibration methods follow one pattern: run the SDK calibration, check the
            // result, then stamp the time and return the raw code cast to ResultCodeEnum.
            int cmmiResultCode = CMMISDK_API.CMMISDK_PerformZeroCalibration(this._instrumentNo);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // The timestamp is the host's local clock, taken after the check has passed. It is not
            // the date stored on the instrument; GetDarkCalibrationDate reads that date.
            calibrationDateTime = DateTime.Now;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// WhiteCalibration[CMMISDK_PerformWhiteCalibration]
        /// </summary>
        public ResultCodeEnum WhiteCalibration(out DateTime calibrationDateTime)
        {
            // Same pattern as DarkCalibration: run the SDK white calibration, check the result,
            // then stamp the host time.
            int cmmiResultCode = CMMISDK_API.CMMISDK_PerformWhiteCalibration(this._instrumentNo);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // Reached only after the check returns, so the time reflects a calibration whose
            // result code passed.
            calibrationDateTime = DateTime.Now;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GlossCalibration[CMMISDK_PerformGlossCalibration]
        /// </summary>
        public ResultCodeEnum GlossCalibration(out DateTime calibrationDateTime)
        {
            // Same pattern as DarkCalibration, using the SDK gloss calibration.
            int cmmiResultCode = CMMISDK_API.CMMISDK_PerformGlossCalibration(this._instrumentNo);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            calibrationDateTime = DateTime.Now;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// _CMMISDK_PerformUserCalibration[CMMISDK_PerformUserCalibration]
        /// </summary>
        public ResultCodeEnum UserCalibration(out DateTime calibrationDateTime)
        {
            // Same pattern as DarkCalibration, using the SDK user calibration.
            int cmmiResultCode = CMMISDK_API.CMMISDK_PerformUserCalibration(this._instrumentNo);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            calibrationDateTime = DateTime.Now;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetDarkCalibrationDate[CMMISDK_GetZeroCalibrationDate]
        /// </summary>
        public DateTime GetDarkCalibrationDate()
        {
            // The zero-calibration date query takes a calibration selector; the zero value of
            // _CMMISDK_CalbSelect is passed as an int.
            _CMMISDK_CalbSelect calibration = 0;
            CMMISDK_DateTime dateTime = new CMMISDK_DateTime();

            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetZeroCalibrationDate(this._instrumentNo, (int)calibration, ref dateTime));

            // The SDK date struct is turned into a DateTime only after the result check, so a
            // failed query never reaches the conversion.
            return ConvertCMMISDKDateTimeToDateTime(dateTime);
        }

        /// <summary>
        /// GetWhiteCalibrationDate[CMMISDK_GetWhiteCalibrationDate]
        /// </summary>
        public DateTime GetWhiteCalibrationDate()
        {
            CMMISDK_DateTime dateTime = new CMMISDK_DateTime();

            // Unlike the zero-calibration query, the white-calibration date call takes no
            // selector.
            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetWhiteCalibrationDate(this._instrumentNo, ref dateTime));

            return ConvertCMMISDKDateTimeToDateTime(dateTime);
        }

        /// <summary>
        /// GetGlossCalibrationDate[CMMISDK_GetGlossCalibrationDate]
        /// </summary>
        public DateTime GetGlossCalibrationDate()
        {
            CMMISDK_DateTime dateTime = new CMMISDK_DateTime();

            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetGlossCalibrationDate(this._instrumentNo, ref dateTime));

            return ConvertCMMISDKDateTimeToDateTime(dateTime);
        }

        /// <summary>
        /// GetWarning[CMMISDK_GetWarning/CMMISDK_GetMeasureWarning]
        /// 
        /// 各警告の要因は「CxDリファレンスマニュアルAppendixA」を参照すること。
        /// </summary>
        public void GetWarning(ref SensorWarningStatus warningStatus)
        {
            bool isOutOfColorRange = false;
            bool isOutOfGlossRange = false;
            // The range flags are local throwaway variables, so this overload fills only
            // warningStatus and discards the out-of-range results.
            this.GetWarning(ref warningStatus, ref isOutOfColorRange, ref isOutOfGlossRange);
        }

        /// <summary>
        /// GetMeasuredWarning[CMMISDK_GetMeasuredWarning]
        /// </summary>
        public void GetMeasuredWarning(ref SensorWarningStatus warningStatus, ref bool isOutOfColorRange, ref bool isOutOfGlossRange)
        {
            // Delegates to the same three-argument GetWarning, so both public warning methods run
            // the same SDK query.
            this.GetWarning(ref warningStatus, ref isOutOfColorRange, ref isOutOfGlossRange);
        }

        /// <summary>
        /// 終了処理に進まないように設定する
        /// </summary>
        public void SetShutDownDisable()
        {
            // Applies ShutDownDisable to this instance's instrument number, the same call
            // GetDeviceList makes on each instrument it identifies.
            ShutDownDisable(_instrumentNo);
        }

        /// <summary>
        /// GetCalibrationStatus[CMMISDK_GetCalibrationStatus]
        /// </summary>
        public SensorCalibrationStatus GetCalibrationStatus(SensorCalibrationStatus calibrationStatus)
        {
            // The status comes back as an integer bit field through a ref parameter, so it starts
            // at 0 before the call.
            int cmmiWarningCode = 0;

            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetCalibrationStatus(this._instrumentNo, ref cmmiWarningCode));

            // ENUMとして取得できないため、ビットを分解してENUMに収める。
            SetCalibrationStatus(cmmiWarningCode, ref calibrationStatus);

            // The caller's status value is passed in, updated by SetCalibrationStatus from the bit
            // field, and returned.
            return calibrationStatus;
        }

        /// <summary>
        /// SetCalibrationInterval[CMMISDK_SetCalibrationInterval]
        /// </summary>
        public ResultCodeEnum SetCalibrationInterval(int interval)
        {
            // The interval goes to the SDK unchanged; this method does no range check, so any
            // limits are applied on the SDK side.
            int cmmiResultCode = CMMISDK_API.CMMISDK_SetCalibrationInterval(this._instrumentNo, interval);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetCalibrationInterval[CMMISDK_GetCalibrationInterval]
        /// </summary>
        public ResultCodeEnum GetCalibrationInterval(out int interval)
        {
            // The out parameter has to be assigned before the SDK call can take it by ref, so it
            // starts at 0.
            interval = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetCalibrationInterval(this._instrumentNo, ref interval);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// SetMeasurementArea[CMMISDK_SetMeasurementArea]
        /// </summary>
        public ResultCodeEnum SetMeasurementArea(_CMMISDK_MeasArea measurementArea)
        {
            TheLogger.AnalyseDebug("");

            // Each Set method in this class casts the enum to int for the SDK and returns the raw
            // result code cast to ResultCodeEnum once the check passes.
            int cmmiResultCode = CMMISDK_API.CMMISDK_SetMeasurementArea(this._instrumentNo, (int)measurementArea);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetMeasurementArea[CMMISDK_GetMeasurementArea]
        /// </summary>
        public ResultCodeEnum GetMeasurementArea(out _CMMISDK_MeasArea measurementArea)
        {
            TheLogger.AnalyseDebug("");

            // Each Get method reads into an int first because the SDK takes int by ref.
            int cmmiMeasurementArea = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetMeasurementArea(this._instrumentNo, ref cmmiMeasurementArea);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // A C# enum cast does not validate its input, so a value the SDK returns outside the
            // declared enum members passes through unchanged.
            measurementArea = (_CMMISDK_MeasArea)cmmiMeasurementArea;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// SetMeasurementMode[CMMISDK_SetMeasurementMode]
        /// </summary>
        public ResultCodeEnum SetMeasurementMode(_CMMISDK_MeasMode measurementMode)
        {
            TheLogger.AnalyseDebug("");

            int cmmiResultCode = CMMISDK_API.CMMISDK_SetMeasurementMode(this._instrumentNo, (int)measurementMode);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetMeasurementMode[CMMISDK_GetMeasurementMode]
        /// </summary>
        public ResultCodeEnum GetMeasurementMode(out _CMMISDK_MeasMode measurementMode)
        {
            TheLogger.AnalyseDebug("");

            int cmmiMeasurementMode = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetMeasurementMode(this._instrumentNo, ref cmmiMeasurementMode);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // Same int-to-enum conversion as GetMeasurementArea; the enum is assigned only after
            // the check returns.
            measurementMode = (_CMMISDK_MeasMode)cmmiMeasurementMode;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// SetMeasurementType[CMMISDK_SetMeasurementType]
        /// </summary>
        public ResultCodeEnum SetMeasurementType(_CMMISDK_MeasType measurementType)
        {
            TheLogger.AnalyseDebug("");

            int cmmiResultCode = CMMISDK_API.CMMISDK_SetMeasurementType(this._instrumentNo, (int)measurementType);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetMeasurementType[CMMISDK_GetMeasurementType]
        /// </summary>
        public ResultCodeEnum GetMeasurementType(out _CMMISDK_MeasType measurementType)
        {
            TheLogger.AnalyseDebug("");

            int cmmiMeasurementType = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetMeasurementType(this._instrumentNo, ref cmmiMeasurementType);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // Same int-to-enum conversion; the cast does not validate the value.
            measurementType = (_CMMISDK_MeasType)cmmiMeasurementType;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// SetSpecularComponent[CMMISDK_SetSpecularComponent]
        /// </summary>
        public ResultCodeEnum SetSpecularComponent(_CMMISDK_SpecularComponent specularComponent)
        {

            // Unlike the area, mode and type setters, this setter writes no debug log entry.
            int cmmiResultCode = CMMISDK_API.CMMISDK_SetSpecularComponent(this._instrumentNo, (int)specularComponent);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// GetSpecularComponent[CMMISDK_GetSpecularComponent]
        /// </summary>
        public ResultCodeEnum GetSpecularComponent(out _CMMISDK_SpecularComponent specularComponent)
        {

            int cmmiSpecularComponent = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetSpecularComponent(this._instrumentNo, ref cmmiSpecularComponent);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // Same unvalidated int-to-enum cast as the other getters.
            specularComponent = (_CMMISDK_SpecularComponent)cmmiSpecularComponent;

            return (ResultCodeEnum)cmmiResultCode;
        }

        /// <summary>
        /// SetUvCondition[CMMISDK_SetUv]
        /// </summary>
        public ResultCodeEnum SetUvCondition(_CMMISDK_Uv uvCondition)
        {
            // Same set pattern as SetMeasurementArea, using the SDK UV setting.
            int cmmiResultCode = CMMISDK_API.CMMISDK_SetUv(this._instrumentNo, (int)uvCondition);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            return (ResultCodeEnum)cmmiResultCode;

        }

        /// <summary>
        /// GetUvCondition[CMMISDK_GetUv]
        /// </summary>
        public ResultCodeEnum GetUvCondition(out _CMMISDK_Uv uvCondition)
        {
            int cmmiUv = 0;

            int cmmiResultCode = CMMISDK_API.CMMISDK_GetUv(this._instrumentNo, ref cmmiUv);

            ThrowExceptionIfCommandIsFailed(cmmiResultCode);

            // The UV setting comes back as an int and is cast to _CMMISDK_Uv without a range
            // check.
            uvCondition = (_CMMISDK_Uv)cmmiUv;

            return (ResultCodeEnum)cmmiResultCode;
        }
    }
}
