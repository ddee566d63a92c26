/*
 * Wraps a native measuring-instrument API in one shared object that remembers which instruments
 * are connected and on which port. Connect, ConnectInstrument and ConnectProcess open connections
 * and record each instrument number in ConnectedInstrumentNumbers. AutoSelectedInstrumentNumber
 * holds the instrument reached when a caller passes port 0. Each later operation resolves its port
 * to an instrument number through InstrumentNumberFromComPort, calls the native function, and
 * turns the integer result into a ReturnMessage, adding warning labels when the code is 1.
 * Exceptions are caught and returned as error codes rather than thrown. Static helpers convert
 * strings, lists and dates to and from the fixed-size buffers and structures the native API takes.
 */
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Starts with no shared object; GetInstance creates it on first use.
        /// </summary>
        static ColorManagementMISDK()
        {
            Instance = null;
        }

        /// <summary>
        /// インスタンスを返します。
        /// </summary>
        protected static ColorManagementMISDK Instance { get; set; }

        /// <summary>
        /// 以下継承先で使用できる定義項目
        /// </summary>
        protected List<ConnectedInstrumentNumbersElement> ConnectedInstrumentNumbers { get; set; }
        /// <summary>
        /// Substrings that a Plug and Play device name must contain, compared case-insensitively,
        /// for GetDeviceList to probe the device, unless its isAll argument is true.
        /// </summary>
        protected IEnumerable<string> SupportPnPDeviceNames { get; set; }
        /// <summary>
        /// The instrument used when a method receives port 0. Connect sets it in auto mode and
        /// every successful ConnectProcess sets it; DisConnect clears it.
        /// </summary>
        protected int? AutoSelectedInstrumentNumber { get; set; }

        /// <summary>
        /// Protected, so objects come from GetInstance or a derived class. It starts with an empty
        /// registry and one supported device-name substring.
        /// </summary>
        protected ColorManagementMISDK()
        {
            // Registry of open connections as port/instrument-number pairs. Connect removes the
            // entries for a port before reconnecting, and DisConnect removes entries by instrument
            // number.
            this.ConnectedInstrumentNumbers = new List<ConnectedInstrumentNumbersElement>();
            this.SupportPnPDeviceNames = new string[]
            {
                "Measuring Instruments"
            };
        }

        /// <summary>
        /// インスタンスのオブジェクトを返します
        /// </summary>
        public static ColorManagementMISDK GetInstance()
        {
            // Creates the shared object on the first call and returns the same one afterwards.
            // Because Instance is protected and settable, a derived class can store its own object
            // there first, and that object is returned instead.
            if (Instance != null)
            {
                return Instance;
            }
            Instance = new ColorManagementMISDK();
            return Instance;
        }

        /// <summary>
        /// Code 1 is reported as 0. When an instrument number is also given, the warning bitmask is
        /// read and each set bit adds a label. Every other code passes through unchanged with
        /// errorMessage left null. Example: code 1 with warning mask 5 (bits 1 and 4) gives
        /// errorCode 0 and ["WR1", "WR3"].
        /// </summary>
        protected ReturnMessage ReturnMessageFromErrorCode(int errorCode, int? instrumentNumber)
        {
            ReturnMessage result = new ReturnMessage()
            {
                errorCode = (errorCode == 1) ? 0 : errorCode
            };
            try
            {
                // The warning query runs only for code 1 with a known instrument. If GetWarning
                // itself returns an abnormal code, errorMessage is an empty list rather than null.
                if (errorCode == 1 && instrumentNumber != null)
                {
                    result.errorMessage = new List<string>();
                    int info = 0;
                    if (ErrorDefine.IsNormalCode(CMMISDK_API.CMMISDK_GetWarning(instrumentNumber.Value, ref info)))
                    {
                        // Labels are added in the order of these checks, not in bit order, so bit
                        // 1073741824 (WR20) is listed before bits 524288 and 1048576.
                        if ((info & 1) != 0)
                        {
                            result.errorMessage.Add("WR1");
                        }
                        if ((info & 2) != 0)
                        {
                            result.errorMessage.Add("WR2");
                        }
                        if ((info & 4) != 0)
                        {
                            result.errorMessage.Add("WR3");
                        }
                        if ((info & 8) != 0)
                        {
                            result.errorMessage.Add("WR4");
                        }
                        if ((info & 16) != 0)
                        {
                            result.errorMessage.Add("WR5");
                        }
                        if ((info & 32) != 0)
                        {
                            result.errorMessage.Add("WR6");
                        }
                        if ((info & 64) != 0)
                        {
                            result.errorMessage.Add("WR7");
                        }
                        if ((info & 128) != 0)
                        {
                            result.errorMessage.Add("WR8");
                        }
                        if ((info & 256) != 0)
                        {
                            result.errorMessage.Add("WR9");
                        }
                        if ((info & 512) != 0)
                        {
                            result.errorMessage.Add("WR10");
                        }
                        if ((info & 1024) != 0)
                        {
                            result.errorMessage.Add("WR11");
                        }
                        if ((info & 2048) != 0)
                        {
                            result.errorMessage.Add("WR12");
                        }
                        if ((info & 4096) != 0)
                        {
                            result.errorMessage.Add("WR13");
                        }
                        if ((info & 8192) != 0)
                        {
                            result.errorMessage.Add("WR14");
                        }
                        if ((info & 16384) != 0)
                        {
                            result.errorMessage.Add("WR15");
                        }
                        if ((info & 65536) != 0)
                        {
                            result.errorMessage.Add("WR17");
                        }
                        if ((info & 131072) != 0)
                        {
                            result.errorMessage.Add("WR18");
                        }
                        if ((info & 262144) != 0)
                        {
                            result.errorMessage.Add("WR19");
                        }
                        if ((info & 1073741824) != 0)
                        {
                            result.errorMessage.Add("WR20");
                        }
                        if ((info & 524288) != 0)
                        {
                            result.errorMessage.Add("WR21");
                        }
                        if ((info & 1048576) != 0)
                        {
                            result.errorMessage.Add("WR22");
                        }
                    }
                }
            }
            catch
            {
            }
            // Any exception while reading warnings is swallowed, so the caller still gets
            // errorCode 0 with whatever labels were added before the failure.
            return result;
        }

        /// <summary>
        /// Turns an exception caught by a public method into a bare code with no message list.
        /// </summary>
        protected ReturnMessage ReturnMessageFromException(Exception ex)
        {
            int retCode = ErrorDefine.KmEr;
            // Null, argument-range, key-lookup and CMMISDKException failures count as bad input
            // and become KmErInvalidParameter. Every other exception type becomes the generic
            // KmEr.
            if (ex is NullReferenceException || ex is CMMISDKException || ex is ArgumentNullException || ex is ArgumentOutOfRangeException || ex is KeyNotFoundException)
            {
                retCode = ErrorDefine.KmErInvalidParameter;
            }
            return new ReturnMessage()
            {
                errorCode = retCode
            };
        }

        /// <summary>
        /// Port 0 means the auto-selected instrument; any other port is looked up in the registry,
        /// and the first matching entry wins. A null result makes callers report
        /// ErrorCodeFromComPort instead of calling the native API.
        /// </summary>
        protected int? InstrumentNumberFromComPort(int comPort)
        {
            if (comPort == 0)
            {
                return this.AutoSelectedInstrumentNumber;
            }
            var info = this.ConnectedInstrumentNumbers.Where(ele => ele.ComPort == comPort).FirstOrDefault();
            if (info == null)
            {
                return null;
            }
            return info.InstrumentNumber;
        }

        /// <summary>
        /// Returns the model of the first registry entry with this instrument number, or null when
        /// no entry has it.
        /// </summary>
        protected InstrumentModel? InstrumentModelFromInstrumentNumber(int instrumentNumber)
        {
            var info = this.ConnectedInstrumentNumbers.Where(ele => ele.InstrumentNumber == instrumentNumber).FirstOrDefault();
            if(info == null)
            {
                return null;
            }
            return info.Model;
        }

        /// <summary>
        /// The code reported when no instrument is found for a port: 100 for port 0 and 10 for an
        /// explicit port.
        /// </summary>
        protected int ErrorCodeFromComPort(int comPort)
        {
            if(comPort == 0)
            {
                return 100;
            }
            else
            {
                return 10;
            }
        }

        /// <summary>
        /// string を byte配列へ変換処理
        /// </summary>
        /// <param name="str">対象 string</param>
        /// <param name="ArrayLength">byte配列の長さ</param>
        /// <returns>byte配列の値</returns>
        public static byte[] ByteArrayFromString(string str, int ArrayLength, bool isErrCheck = true)
        {
            // A null string is treated as empty and gives an all-zero buffer.
            if (str == null)
            {
                str = string.Empty;
            }
            // Encoding.ASCII replaces each non-ASCII character with '?', so the byte count equals
            // the character count.
            byte[] tmpBytes = Encoding.ASCII.GetBytes(str);
            // With isErrCheck false, an overlong string is cut to ArrayLength bytes instead of
            // throwing.
            if (tmpBytes.Length > ArrayLength & isErrCheck)
            {
                // バッファーサイズを超えたら例外
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }
            else
            {
                // サイズ不一致時はNULLで初期化して返す
                byte[] bytes = new byte[ArrayLength];
                Array.Clear(bytes, 0, bytes.Length);
                // Copies at most ArrayLength bytes and leaves the rest zero. Example: "COM3" with
                // length 32 gives 4 character bytes followed by 28 zero bytes, which
                // StringFromByteArray reads back as "COM3".
                Array.Copy(tmpBytes, bytes, Math.Min(bytes.Length, tmpBytes.Length));
                return bytes;
            }
        }

        /// <summary>
        /// byte配列を string へ変換処理
        /// </summary>
        /// <param name="array">対象 byte配列</param>
        /// <returns>string の値</returns>
        public static string StringFromByteArray(byte[] array)
        {
            // Decodes only the bytes before the first zero byte. A buffer with no zero byte is
            // decoded whole, and one that starts with zero gives an empty string. Example:
            // 'A','B',0,'C' gives "AB". A null array makes Select throw ArgumentNullException.
            var firstNull = array.Select((code, index) => new { code, index }).FirstOrDefault(info => info.code == 0x00);
            if (firstNull == null)
            {
                return Encoding.ASCII.GetString(array);
            }
            if (firstNull.index == 0)
            {
                return string.Empty;
            }
            return Encoding.ASCII.GetString(array,0,firstNull.index);
        }

        /// <summary>
        /// Returns an array of exactly ArrayLength elements, with default(T) padding the tail.
        /// Example: 3 items and length 5 give the items followed by two defaults. A longer list
        /// throws CMMISDKException with TooLongLength.
        /// </summary>
        public static T[] ArrayFromList<T>(List<T> list, int ArrayLength)
        {
            if (list.Count > ArrayLength)
            {
                // バッファーサイズを超えたら例外
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }
            else
            {
                T[] array = new T[ArrayLength];
                list.CopyTo(0, array, 0, Math.Min(array.Length, list.Count));
                return array;
            }
        }

        /// <summary>
        /// Appends each key's list in ascending key order. Only the key count is checked against
        /// keyLen, and the result's length is the total number of values, with no padding. Example:
        /// {2:[c], 1:[a,b]} gives [a,b,c].
        /// </summary>
        public static T[] ArrayFromDictionary<T, Tkey>(Dictionary<Tkey, List<T>> dic, int keyLen, int valueLen)
        {
            if (dic.Keys.Count > keyLen)
            {
                // バッファーサイズを超えたら例外
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }
            else
            {
                List<T> list = new List<T>();
                foreach(var pair in dic.OrderBy(x => x.Key))
                {
                    list.AddRange(pair.Value);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// A month of 0 is taken as no date and returns DateTime.MinValue. Other out-of-range
        /// fields make the DateTime constructor throw ArgumentOutOfRangeException, which reaches
        /// the caller.
        /// </summary>
        public static DateTime ToDateTime(CMMISDK_DateTime apiDateTime, bool ignoreTime = false)
        {
            if (apiDateTime.month == 0)
            {
                return DateTime.MinValue;
            }
            if (ignoreTime)
            {
                return new DateTime(apiDateTime.year, apiDateTime.month, apiDateTime.day);
            }
            else
            {
                return new DateTime(apiDateTime.year, apiDateTime.month, apiDateTime.day, apiDateTime.hour, apiDateTime.minute, apiDateTime.second);
            }
        }

        /// <summary>
        /// Reads the first eight characters as a four-digit year, a two-digit month and a two-digit
        /// day, and ignores anything after them. A null, short or non-numeric string, or an
        /// impossible date, returns DateTime.MinValue instead of throwing.
        /// </summary>
        public static DateTime ToDateTime(string str)
        {
            try
            {
                return new DateTime(int.Parse(str.Substring(0, 4)), int.Parse(str.Substring(4, 2)), int.Parse(str.Substring(6, 2)));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Milliseconds and finer parts are dropped. With ignoreTime, the hour, minute and second
        /// fields are set to zero.
        /// </summary>
        public static CMMISDK_DateTime ToApiDateTime(DateTime dateTime, bool ignoreTime = false)
        {
            return new CMMISDK_DateTime()
            {
                year = dateTime.Year,
                month = dateTime.Month,
                day = dateTime.Day,
                hour = ignoreTime ? 0 : dateTime.Hour,
                minute = ignoreTime ? 0 : dateTime.Minute,
                second = ignoreTime ? 0 : dateTime.Second
            };
        }

        /// <summary>
        /// 通信接続の開始
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）　0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage Connect(int comPort = 0)
        {
            try
            {
                //---is auto select
                bool isAutoSelectCom = false;
                // Port 0 selects auto mode, which picks the lowest-numbered port that
                // GetDeviceList finds with a responding instrument.
                if (comPort == 0)
                {
                    // A second auto connect returns code 100 and leaves the existing connection
                    // alone. Disconnecting port 0 first allows a new auto selection.
                    if (this.AutoSelectedInstrumentNumber != null)
                    {
                        return this.ReturnMessageFromErrorCode(100, null);
                    }
                    //---get com port
                    Dictionary<int, string> deviceList;
                    var result = this.GetDeviceList(out deviceList);
                    if (!ErrorDefine.IsNormalCode(result.errorCode))
                    {
                        return result;
                    }
                    // Sorting by key picks the lowest COM number; for example, ports 7 and 3 give
                    // 3.
                    var firstPair = deviceList.OrderBy(pair => pair.Key).First();
                    comPort = firstPair.Key;
                    isAutoSelectCom = true;
                }

                // Drops any earlier entry for this port before connecting, so a reconnect leaves
                // at most one entry for it. The entry is dropped even if the new connection then
                // fails.
                this.ConnectedInstrumentNumbers.RemoveAll(ele => ele.ComPort == comPort);
                if (isAutoSelectCom)
                {
                    this.AutoSelectedInstrumentNumber = null;
                }

                //Connect to CM
                CMMISDK_Port port;
                try
                {
                    // "COM" plus any int is at most 14 ASCII characters, so the name fits the
                    // 32-byte buffer.
                    port = new CMMISDK_Port
                    {
                        port_name = ByteArrayFromString($"COM{comPort}", 32)
                    };
                }
                catch (CMMISDKException ex)
                {
                    return ReturnMessageFromException(ex);
                }

                // Stays -1 unless the native connect fills it. It is still passed to
                // ReturnMessageFromErrorCode, which uses it only for code 1.
                int instrumentNmber = -1;

                //add connected list
                int retCode = CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNmber);

                if (ErrorDefine.IsNormalCode(retCode))
                {
                    CMMISDK_InstrumentInfo instrumentInfo = new CMMISDK_InstrumentInfo();
                    // The instrument is recorded only after its info has been read successfully.
                    // If this second call fails, the registry gets no entry and the auto selection
                    // stays null.
                    retCode = CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNmber, ref instrumentInfo);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        this.ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement()
                        {
                            ComPort = comPort,
                            InstrumentNumber = instrumentNmber,
                            InstrumentInfo = instrumentInfo
                        });
                        if (isAutoSelectCom)
                        {
                            this.AutoSelectedInstrumentNumber = instrumentNmber;
                        }
                    }
                }
                // Reports the code of the last native call, so an info failure is returned even
                // though the connect itself succeeded.
                return this.ReturnMessageFromErrorCode(retCode, instrumentNmber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ポート文字列（COMポート、IP、またはシリアル番号）で接続
        /// </summary>　
        /// <param name="strPort">ポート文字列</param>
        /// <returns>処理結果</returns>
        public ReturnMessage ConnectInstrument(string strPort)
        {
            // Chooses the route by the port string's prefix. Null or empty means auto mode, and
            // "COM" plus a number goes to Connect. Strings starting with "IP" or "CM-" are passed
            // whole to ConnectProcess. Anything else, including "COM" followed by non-digits,
            // throws CMMISDKException, which the catch reports as KmErInvalidParameter.
            try
            {
                //--- check param 
                if (string.IsNullOrEmpty(strPort))
                {
                    return this.Connect(0);
                }
                else if (strPort.StartsWith("COM"))
                {
                    int comPort;
                    // int.TryParse also accepts a sign and surrounding spaces. So "COM 5" gives
                    // port 5, and "COM0" falls into auto mode.
                    if (int.TryParse(strPort.Remove(0, 3), out comPort))
                    {
                        return this.Connect(comPort);
                    }
                    else
                    {
                        throw new CMMISDKException();
                    }
                }
                else if (strPort.StartsWith("IP"))  
                {
                    // StartsWith(string) compares case-sensitively, so "com3" or "ip…" is
                    // rejected.
                    return ConnectProcess(strPort);
                }
                else if (strPort.StartsWith("CM-"))
                {
                    return ConnectProcess(strPort);
                }

                throw new CMMISDKException();
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ポート文字列で接続
        /// </summary>　
        /// <param name="portStr">ポート文字列</param>
        /// <returns>処理結果</returns>
        private ReturnMessage ConnectProcess(string portStr, int comPort = 0)
        {
            // Connects by a free-form port string instead of a COM number. The entry is recorded
            // under comPort, which ConnectInstrument leaves at 0. The new instrument becomes the
            // auto-selected one, so later calls with port 0 reach it. A later ConnectProcess
            // replaces that selection but leaves the older registry entry in place.
            try
            {
                //Connect to CM
                CMMISDK_Port port;
                try
                {
                    port = new CMMISDK_Port
                    {
                        port_name = ByteArrayFromString(portStr.ToString(), 32)
                    };
                }
                catch (CMMISDKException ex)
                {
                    // A port string longer than 32 ASCII bytes ends here as KmErInvalidParameter.
                    return ReturnMessageFromException(ex);
                }

                int instrumentNmber = -1;

                //add connected list
                int retCode = CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNmber);

                if (ErrorDefine.IsNormalCode(retCode))
                {
                    var info = new CMMISDK_InstrumentInfo();
                    retCode = CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNmber, ref info);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        this.ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement()
                        {
                            ComPort = comPort,
                            InstrumentNumber = instrumentNmber,
                            InstrumentInfo = info
                        });
                    }
                    // Unlike Connect, this sets the auto selection whenever the native connect
                    // succeeds, even when reading the instrument info failed.
                    this.AutoSelectedInstrumentNumber = instrumentNmber;
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNmber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }


        /// <summary>
        /// 切断の通信
        /// </summary>
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage DisConnect(int comPort = 0)
        {
            // Forgets the instrument only if the native disconnect succeeds. On failure, the
            // registry and the auto selection are left unchanged.
            try
            {
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    // Nothing is connected on that port, so no native call is made: returns 100
                    // for port 0 or 10 otherwise.
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort), null);
                }
                var code = CMMISDK_API.CMMISDK_Disconnect(instrumentNumber.Value);
                var result = ReturnMessageFromErrorCode(code, instrumentNumber);
                if (!ErrorDefine.IsNormalCode(code))
                {
                    return result;
                }
                // Clears the selection for port 0, and also when an explicit port maps to the
                // auto-selected instrument, so port 0 does not keep pointing at it.
                if(comPort == 0 || this.AutoSelectedInstrumentNumber == instrumentNumber)
                {
                    this.AutoSelectedInstrumentNumber = null;
                }
                // Removes entries by instrument number rather than by port, which also drops
                // entries that ConnectProcess recorded under port 0.
                this.ConnectedInstrumentNumbers.RemoveAll(ele => ele.InstrumentNumber == instrumentNumber);
                return result;
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 接続可能な機種のCOMポート一覧
        /// </summary>　
        /// <param name="deviceList">デバイスリスト</param>
        /// <param name="isAll">USB接続状態以外に、未対応機種も含めCOM番号を取得する場合はtrue、デフォルトはfalse</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetDeviceList(out Dictionary<int, string> deviceList, bool isAll = false)
        {
            // Created before the try, so the caller gets a non-null dictionary even when the scan
            // throws.
            deviceList = new Dictionary<int, string>();
            try
            {
                // Matches "COM" followed by 1 to 3 digits, the first not zero, anywhere in the
                // name. Example: "USB Serial (COM12)" gives 12. Only the first such match is used.
                Regex reg = new Regex(@"COM(?<Number>[1-9][0-9]?[0-9]?)");
                // Enumerates every Plug and Play entity through WMI, so the scan depends on the
                // Windows management service.
                using (ManagementClass mc = new ManagementClass("Win32_PnPEntity"))
                {
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        string Name;
                        if (mo.GetPropertyValue("Name") != null)
                        {
                            Name = mo.GetPropertyValue("Name").ToString();

                            Match m = reg.Match(Name);
                            if (m.Success)
                            {
                                // Unless isAll is set, the device name must contain one of
                                // SupportPnPDeviceNames, with both sides lowercased before
                                // comparing.
                                if(isAll || this.SupportPnPDeviceNames.Where(support => Name.ToLower().Contains(support.ToLower())).Any())
                                {
                                    int comPort = int.Parse(m.Groups["Number"].Value);
                                    var tmpPort = new CMMISDK_Port
                                    {
                                        port_name = ByteArrayFromString($"COM{comPort}", 32)
                                    };
                                    CMMISDK_InstInfo info = new CMMISDK_InstInfo();
                                    string instrumentName;
                                    // Each candidate port is probed with the native search call,
                                    // and only ports where an instrument answers are listed, as
                                    // "name(serial)".
                                    if (ErrorDefine.IsNormalCode(CMMISDK_JIG_API.CMMISDK_SearchInstrument(ref tmpPort, ref info)))
                                    {
                                        instrumentName = StringFromByteArray(info.InstrumentName);
                                        instrumentName += "(" + info.SerialNo.ToString() + ")";
                                        // Dictionary.Add throws ArgumentException on a repeated
                                        // port number. That type maps to KmEr in
                                        // ReturnMessageFromException, and deviceList keeps only
                                        // the ports added before it.
                                        deviceList.Add(comPort, instrumentName);
                                    }
                                }
                            }
                        }
                    }
                }
                // Code 0 when at least one instrument answered and 10 when none did. Connect's
                // auto mode stops on this code when IsNormalCode rejects it.
                return new ReturnMessage()
                {
                    errorCode = deviceList.Any() ? 0 : 10
                };
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 本体情報の取得
        /// </summary>　
        /// <param name="info">本体情報</param>
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetInstrumentInfo(out InstrumentInfo info, int comPort = 0)
        {
            // Delegates to the InstrumentInfoEx overload and copies only the name, serial number
            // and version. info stays null when that call does not return a normal code.
            info = null;
            try
            {
                InstrumentInfoEx exInfo;
                var result = this.GetInstrumentInfo(out exInfo, comPort);
                if (ErrorDefine.IsNormalCode(result.errorCode))
                {
                    info = new InstrumentInfo()
                    {
                        Name = exInfo.Name,
                        SerialNum = exInfo.SerialNum,
                        Version = exInfo.Version
                    };
                }
                return result;
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 本体情報の取得
        /// </summary>　
        /// <param name="info">本体情報(公開版向けに従来形式に準拠するため、拡張版として指定）</param>
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetInstrumentInfo(out InstrumentInfoEx info, int comPort = 0)
        {
            info = null;
            try
            {
                int retCode;
                // Shared pattern for instrument calls: resolve the port, report the port-lookup
                // code if nothing is connected, otherwise call the native API and pass its code
                // through ReturnMessageFromErrorCode.
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    var apiInfo = new CMMISDK_InstrumentInfo();
                    retCode = CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNumber.Value, ref apiInfo);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        // The minor part is padded to two digits and the free part to four.
                        // Example: major 1, minor 2, free 3 gives "1.02.0003". The name is read up
                        // to its first zero byte.
                        info = new InstrumentInfoEx()
                        {
                            SerialNum = apiInfo.SerialNo,
                            WaveLengthStart = apiInfo.WaveLengthStart,
                            WaveLengthEnd = apiInfo.WaveLengthEnd,
                            WaveLengthPitch = apiInfo.WaveLengthPitch,
                            DataSize = apiInfo.DataSize,
                            Version = $"{apiInfo.VersionMajor}.{apiInfo.VersionMinor:00}.{apiInfo.VersionFree:0000}",
                            Name = StringFromByteArray(apiInfo.InstrumentName)
                        };
                    }
                }
                // info is set only when the native call returns a normal code. Warnings for code 1
                // are still collected because the instrument number is passed.
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// SDKのバージョン情報取得
        /// </summary>　
        /// <param name="version">バージョン情報</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetSDKVersion(out string version)
        {
            version = null;
            try
            {
                var ver = Assembly.GetExecutingAssembly().GetName().Version;
                int retCode;
                if (ver == null)
                {
                    retCode = ErrorDefine.KmEr;
                }
                else
                {
                    version = $"CM-MISDK : {ver.Major}.{ver.Minor}.{ver.Build}.{ver.Revision}";
                    retCode = 0;
                }
                // Passing no instrument number means no warning query is made. Code 0 passes
                // through unchanged.
                return this.ReturnMessageFromErrorCode(retCode, null);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// キャリブレーションのステータス取得
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <param name="calStatus">ステータス取得値</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetCalibrationStatus(out CalStatus calStatus, int comPort = 0)
        {
            // Defaults to StatusZero, so the out value is defined when no instrument is found or
            // an exception occurs.
            calStatus = CalStatus.StatusZero;
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int status = 0;
                    retCode = CMMISDK_API.CMMISDK_GetCalibrationStatus(instrumentNumber.Value, ref status);
                    // The raw integer is cast without a range check, so a value the enum does not
                    // name stays an unnamed enum value. The cast also runs when the native call
                    // returns an error code.
                    calStatus = (CalStatus)status;
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ゼロキャリブレーション
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PerformZeroCalibration(int comPort = 0)
        {
            // Follows the shared pattern: resolve the port, skip the native call when no
            // instrument is found, and map the code through ReturnMessageFromErrorCode.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_PerformZeroCalibration(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 白色キャリブレーション
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PerformWhiteCalibration(int comPort = 0)
        {
            // Same lookup and code handling as PerformZeroCalibration, calling the native white
            // calibration.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_PerformWhiteCalibration(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 光沢キャリブレーション
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PerformGlossCalibration(int comPort = 0)
        {
            // Same lookup and code handling as PerformZeroCalibration, calling the native gloss
            // calibration.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_PerformGlossCalibration(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ユーザーキャリブレーション
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PerformUserCalibration(int comPort = 0)
        {
            // Same lookup and code handling as PerformZeroCalibration, calling the native user
            // calibration.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_PerformUserCalibration(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定開始
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PerformMeasurement(int comPort = 0)
        {
            // The returned code reflects only this native call. Any status after it is read
            // separately through PollingMeasurement.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_PerformMeasurement(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 自動計測結果受信のポーリングを行います
        /// </summary>　
        /// <param name="measStatus">測光演算ステータス</param>
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage PollingMeasurement(out MeasStatus measStatus, int comPort = 0)
        {
            // Idling is left in measStatus when no instrument is found or an exception occurs.
            // Otherwise the native status integer is cast directly, without a range check.
            measStatus = MeasStatus.Idling;
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int status = 0;
                    retCode = CMMISDK_API.CMMISDK_PollingMeasurement(instrumentNumber.Value, ref status);
                    measStatus = (MeasStatus)status;
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定キャンセル
        /// </summary>　
        /// <param name="comPort">通信ポート即ちComポート番号（1～）0を指定した場合、COMポート指定がない場合など、自動選定モードで動作する</param>
        /// <returns>処理結果</returns>
        public ReturnMessage CancelMeasurement(int comPort = 0)
        {
            // Same lookup and code handling as the other instrument calls; when no instrument is
            // found, no native call is made.
            try
            {
                int retCode;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    retCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    retCode = CMMISDK_API.CMMISDK_CancelMeasurement(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
    }
}
