/*
 * Wraps the native CMMISDK_API settings calls for the CM-M6 in managed methods that return a
 * ReturnMessage instead of a raw error code. Each public method follows the same path. It resolves
 * comPort to an instrument number, or takes an error code from the port when that fails. It then
 * converts managed enums, strings and lists into the native ints, byte arrays and structs and
 * makes one native call. Only on a normal code does it copy the native results back into out
 * parameters or caller lists. Out parameters get defaults before the try, so they are assigned on
 * every path, and any exception inside the try becomes a ReturnMessage through
 * ReturnMessageFromException. Two protected static helpers at the end map an IrradiationDirection
 * and a DataType onto the native _CMMISDK_DataType values for a block of six.
 */
using Dradevio.CMMISDK.API;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    /// <summary>
    /// カラーマネジメントSDK for M6のMIサンプルプログラムです。
    /// </summary>
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// 手動平均測定のデータの保存モードの設定を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="mode">保存モード。下記から選択して指定します。
        ///                   AUTO：強制保存 MANUAL：任意保存
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage SetManualAverageSaveMode(SaveMode mode, int comPort = 0)
        {
            // Everything from port lookup to the native call sits inside this try, so no exception
            // raised in it reaches the caller; it is reported through the returned message
            // instead.
            try
            {
                int errorCode;
                // A null instrument number means the port could not be mapped to an instrument,
                // and the native setter below is then skipped entirely.
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    // On this path the error code is derived from the port alone; no device call
                    // is made.
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The SaveMode enum is sent as its underlying integer; the native side
                    // receives no enum type.
                    errorCode = CMMISDK_API.CMMISDK_SetManualAverageSaveMode(instNumber.Value, (int)mode);
                }

                // instNumber is passed even when it is null, so the same call builds the message
                // on both the port-failure and device paths.
                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 手動平均測定のデータの保存モードの取得を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="mode">保存モード。下記から選択して指定します。
        ///                   AUTO：強制保存 MANUAL：任意保存
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage GetManualAverageSaveMode(out SaveMode mode, int comPort = 0)
        {
            // Assigned before the try so the out parameter is set on every path, including the
            // catch; after any failure the caller sees SAVEMODE_AUTO.
            mode = SaveMode.SAVEMODE_AUTO;

            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Scratch int that receives the raw mode value from the native getter.
                    int msode = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetManualAverageSaveMode(instNumber.Value, ref msode);
                    // The out parameter is only overwritten on a normal code, so a failed read
                    // keeps the default from the top of the method.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Plain cast with no range check: an integer that matches no SaveMode
                        // member still comes back as a SaveMode value.
                        mode = (SaveMode)msode;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        
        /// <summary>
        /// SMC(溶剤混入防止)測定条件の設定を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="smc">1.測定の有無:ON、OFFから選択して指定します。
        ///                   2.SMC反射率：SMC測定時のSCI値の閾値を指定します。
        ///                   3.SMC試行回数：SMC測定時の試行回数を指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage SetCondSMC(MeasCondSMC smc, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Copies the three managed fields into the native struct, with the OnOff
                    // enable turned into an int. If smc is null, the first property read throws
                    // NullReferenceException, which the catch turns into a returned message.
                    CMMISDK_CondSMC api_smc = new CMMISDK_CondSMC
                    {
                        enable = (int)smc.enable,
                        threshold = smc.threshold,
                        times = smc.times
                    };

                    // The struct goes by ref to the native setter together with the resolved
                    // instrument number.
                    errorCode = CMMISDK_API.CMMISDK_SetCondSMC(instNumber.Value, ref api_smc);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// SMC(溶剤混入防止)測定条件の取得を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="smc">1.測定の有無:ON、OFFから選択して指定します。
        ///                   2.SMC反射率：SMC測定時のSCI値の閾値を指定します。
        ///                   3.SMC試行回数：SMC測定時の試行回数を指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage GetCondSMC(out MeasCondSMC smc, int comPort = 0)
        {
            // Null on every failure path, so callers must check the returned message before
            // reading smc.
            smc = null;

            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Empty native struct for the getter to fill in.
                    CMMISDK_CondSMC api_smc = new CMMISDK_CondSMC();
                    // The native call writes the enable flag, threshold and trial count into
                    // api_smc.
                    errorCode = CMMISDK_API.CMMISDK_GetCondSMC(instNumber.Value, ref api_smc);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // A new managed object is built only on success. The int enable is cast
                        // back to OnOff without a range check, and threshold and times are copied
                        // unchanged.
                        smc = new MeasCondSMC
                        {
                            enable = (OnOff)api_smc.enable,
                            threshold = api_smc.threshold,
                            times = api_smc.times
                        };
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }       

        /// <summary>
        /// 測定対象の温度を測定するかどうかの設定を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="enable">ON、OFFから選択して指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage SetSampleTemperatureEnable(OnOff enable, int comPort = 0)
        {
            // The same port-resolve, native-call and message pattern as the other setters; only
            // the native function and argument differ.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The OnOff value goes to the device as its integer.
                    errorCode = CMMISDK_API.CMMISDK_SetSampleTemperatureEnable(instNumber.Value, (int)enable);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 測定対象の温度を測定するかどうかの取得を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="enable">ON、OFFから選択して指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage GetSampleTemperatureEnable(out OnOff enable, int comPort = 0)
        {
            // OFF is the answer the caller gets whenever the port lookup, the native call or
            // anything in the try fails.
            enable = OnOff.OFF;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Receives the raw flag from the device.
                    int apiEnable = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetSampleTemperatureEnable(instNumber.Value, ref apiEnable);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Overwrites the OFF default only after a normal code.
                        enable = (OnOff)apiEnable;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ディスプレイに表示する内容を指定できます。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="displayType">ディスプレイの表示内容。下記から指定。
        ///                           MEAS_VALUE：測定值  MONITOR:測定状況モニタ
        ///                           RANDOM:ランダムリプレート
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage SetDisplayType(DisplayType displayType, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Sends the DisplayType as an int; no check is made here that the value is one
                    // the device accepts.
                    errorCode = CMMISDK_API.CMMISDK_SetDisplayType(instNumber.Value, (int)displayType);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ディスプレイに出力する内容を取得できます。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="displayType">ディスプレイの表示内容。下記から指定。
        ///                           MEAS_VALUE：測定值  MONITOR:測定状況モニタ
        ///                           RANDOM:ランダムリプレート
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage GetDisplayType(out DisplayType displayType, int comPort = 0)
        {
            // Zero is the enum's zero value, whichever DisplayType member that is; it is what the
            // caller receives on failure.
            displayType = 0;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int apidisplayType = 0;
                    // The native getter writes into the local int, not directly into the out enum.
                    errorCode = CMMISDK_API.CMMISDK_GetDisplayType(instNumber.Value, ref apidisplayType);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Cast without validation, so an unknown device value becomes an undefined
                        // DisplayType.
                        displayType = (DisplayType)apidisplayType;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 色度定義
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">定義番号。※0～7
        /// </param>
        /// <param name="obs">2度視野、10度視野、ユーザ色から選択して指定します。
        /// </param>
        /// <param name="ill">A光源、B光源、C光源、D55・D50・D65・D75、F2・F6・F7・F8・F10・F11・F12から選択して指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage SetObserverAndIlluminant(int num, Observer obs, Illuminant ill, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // num is passed through unchecked. The 0 to 7 range in the summary is not
                    // enforced here, so out-of-range numbers are left for the native side to
                    // reject. Observer and Illuminant go as ints.
                    errorCode = CMMISDK_API.CMMISDK_SetObserverAndIlluminant(instNumber.Value, num, (int)obs, (int)ill);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 色度定義の取得
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">定義番号。※0～7
        /// </param>
        /// <param name="obs">2度視野、10度視野、ユーザ色から選択して指定します。
        /// </param>
        /// <param name="ill">A光源、B光源、C光源、D55・D50・D65・D75、F2・F6・F7・F8・F10・F11・F12から選択して指定します。
        /// </param>
        /// <param name="comPort">COMポート番号。
        ///                       ※省略時はオートリコグ
        /// </param>
        public ReturnMessage GetObserverAndIlluminant(int num, out Observer obs, out Illuminant ill, int comPort = 0)
        {
            // Both out values are preset so they are assigned even when the try is left through
            // the catch.
            obs = Observer.Deg02;
            // ILL_None is the illuminant reported whenever the read does not succeed.
            ill = Illuminant.ILL_None;
            
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int apiobs = 0;
                    int apiill = 0;

                    // One native call returns both the observer and the illuminant for definition
                    // num into the two scratch ints.
                    errorCode = CMMISDK_API.CMMISDK_GetObserverAndIlluminant(instNumber.Value, num, ref apiobs, ref apiill);
                    // The observer and illuminant are assigned together only on a normal code, so
                    // the caller never gets one updated and the other left at its default.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        obs = (Observer)apiobs;
                        ill = (Illuminant)apiill;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }     

        /// <summary>
        /// ユーザ定義光源の設定を行います。
        /// </summary>
        /// <param name="illData">光源分光データ。
        /// </param>
        public ReturnMessage SetUserIlluminant(List<double> illData, int comPort = 0)
        {
            // This overload sends spectral data only and does no instrument model check.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // ArrayFromList turns the caller's list into the 85-element array the native
                    // struct carries. The name field is not assigned here, unlike the overloads
                    // that take a name.
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant
                    {
                        data = ArrayFromList(illData, 85),
                    };

                    // Uses the single-slot native setter; the numbered-slot overload below calls
                    // CMMISDK_SetUserIlluminantMulti instead.
                    errorCode = CMMISDK_API.CMMISDK_SetUserIlluminant(instNumber.Value, ref illuminant);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            { 
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義光源を設定します。
        /// </summary>
        /// <param name="illData">光源分光データ。
        /// </param>
        /// <param name="name">ユーザ光源名。
        /// </param>
        public ReturnMessage SetUserIlluminant(List<double> illData, string name, int comPort = 0)
        {
            // Same as the overload above, but the name is also packed into the struct; there is
            // still no model check before the single-slot call.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The name is converted into a 16-byte field alongside the 85-element spectral
                    // array before the struct is sent.
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant
                    {
                        data = ArrayFromList(illData, 85),
                        name = ByteArrayFromString(name, 16, true)
                    };

                    // Both data and name travel in the same by-ref struct in one native call.
                    errorCode = CMMISDK_API.CMMISDK_SetUserIlluminant(instNumber.Value, ref illuminant);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            { 
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 複数登録可能なユーザ定義光源を設定します。。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">光源番号。※0～7
        /// </param>
        /// <param name="illData">光源分光データ。
        /// </param>
        /// <param name="name">ユーザ光源名。
        /// </param>
        public ReturnMessage SetUserIlluminant(int num, List<double> illData, string name, int comPort = 0)
        {
            // Unlike the other two SetUserIlluminant overloads, this one checks the instrument
            // model before sending anything, after resolving the port.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else if (InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_17d &&
                         InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_16d &&
                         InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_M6)
                {
                    // The numbered user-illuminant slots are only sent for CM_17d, CM_16d and
                    // CM_M6; every other model gets error 30 without a device call.
                    errorCode = ErrorDefine.KmErCannotCommand;
                }
                else
                {
                    // Builds the struct the same way as the unnumbered overload: 85 spectral
                    // values and a 16-byte name.
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant
                    {
                        data = ArrayFromList(illData, 85),
                        name = ByteArrayFromString(name, 16, true)
                    };

                    // num picks the user-illuminant slot and is not range-checked here.
                    errorCode = CMMISDK_API.CMMISDK_SetUserIlluminantMulti(instNumber.Value, num, ref illuminant);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義光源の取得を行います。
        /// </summary>
        /// <param name="illData">光源分光データ。
        /// </param>
        public ReturnMessage GetUserIlluminant(List<double> illData, int comPort = 0)
        {
            // illData is an input list that the method fills in. It is not an out parameter, so
            // the caller must pass an existing list.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Empty struct that the native getter fills with the spectral data.
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant();
                    errorCode = CMMISDK_API.CMMISDK_GetUserIlluminant(instNumber.Value, ref illuminant);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The caller's list is cleared and refilled in place only on success, so a
                        // failed read leaves its old contents. A null list throws at Clear, and
                        // that exception comes back as a returned message.
                        illData.Clear();
                        // After a successful read the list holds exactly as many values as
                        // illuminant.data has, whatever it held before.
                        illData.AddRange(illuminant.data);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義光源の取得を行います。
        /// </summary>
        /// <param name="illData">光源分光データ。
        /// </param>
        /// <param name="name">ユーザ光源名。
        /// </param>
        public ReturnMessage GetUserIlluminant(List<double> illData, out string name, int comPort = 0)
        {
            // Empty string rather than null on failure, unlike GetUserEquation, which reports
            // null.
            name = string.Empty;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The same single-slot native getter as the data-only overload; the name field
                    // is also read back here.
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant();
                    errorCode = CMMISDK_API.CMMISDK_GetUserIlluminant(instNumber.Value, ref illuminant);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        illData.Clear();
                        illData.AddRange(illuminant.data);
                        // The fixed-size name bytes are turned back into a string with
                        // StringFromByteArray, the counterpart of the ByteArrayFromString packing
                        // in the setters.
                        name = StringFromByteArray(illuminant.name);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義光源の取得を行います。
        /// </summary>
        /// <param name="num">光源番号。※0～7
        /// </param>
        /// <param name="illData">光源分光データ。
        /// </param>
        /// <param name="name">ユーザ光源名。
        /// </param>
        public ReturnMessage GetUserIlluminant(int num, List<double> illData, out string name, int comPort = 0)
        {
            // Preset so the out name is defined even when the model check rejects the instrument.
            name = string.Empty;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else if (InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_17d &&
                         InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_16d &&
                         InstrumentModelFromInstrumentNumber(instNumber.Value) != InstrumentModel.CM_M6)
                {
                    // On this rejection the caller's list is untouched and name stays empty.
                    errorCode = ErrorDefine.KmErCannotCommand;
                }
                else
                {
                    CMMISDK_UserIlluminant illuminant = new CMMISDK_UserIlluminant();
                    // Reads slot num through the Multi getter, the counterpart of
                    // SetUserIlluminantMulti.
                    errorCode = CMMISDK_API.CMMISDK_GetUserIlluminantMulti(instNumber.Value, num, ref illuminant);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        illData.Clear();
                        illData.AddRange(illuminant.data);
                        name = StringFromByteArray(illuminant.name);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        
        /// <summary>
        /// ColorManagementM6 SDK専用関数
        /// 色空間の設定を行います
        /// </summary>
        /// <param name="colorSpace">色空間形式</param>
        public ReturnMessage SetColorSpace(ColorSpace colorSpace, int comPort = 0)
        {
            // Follows the same pattern as the other setters, with ColorSpace sent as an int.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // No model check here: the call is made for whatever instrument the port
                    // resolves to.
                    errorCode = CMMISDK_API.CMMISDK_SetColorSpace(instNumber.Value, (int)colorSpace);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ColorManagementM6 SDK専用関数
        /// 色空間を取得します
        /// </summary>
        /// <param name="colorSpace">色空間形式</param>
        public ReturnMessage GetColorSpace(out ColorSpace colorSpace, int comPort = 0)
        {
            // COLOR_LAB is what the caller receives whenever the read fails.
            colorSpace = ColorSpace.COLOR_LAB;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int csp = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetColorSpace(instNumber.Value, ref csp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The native integer is cast directly to ColorSpace with no range check.
                        colorSpace = (ColorSpace)csp;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 色差式を設定します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="equation">色差式形式。
        ///                       DE1976：DE1976 DE1994：DE1994 DE2000：DE2000 DECMC：DECMC
        /// </param>
        public ReturnMessage SetEquation(Equation equation, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The Equation enum's integer goes to the device unchanged.
                    errorCode = CMMISDK_API.CMMISDK_SetEquation(instNumber.Value, (int)equation);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 色差式の取得を行います
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="equation">色差式形式。
        ///                       DE1976：DE1976 DE1994：DE1994 DE2000：DE2000 DECMC：DECMC
        /// </param>
        public ReturnMessage GetEquation(out Equation equation, int comPort = 0)
        {
            // EQUATION_DE1976 is the fallback the caller sees when the port cannot be resolved,
            // the device call fails or an exception is caught.
            equation =  Equation.EQUATION_DE1976;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int eq = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetEquation(instNumber.Value, ref eq);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Replaces the default only after a normal code.
                        equation = (Equation)eq;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// カスタム指標の設定を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="customNum">カスタム番号。※0～3
        /// </param>
        /// <param name="customItem">カスタム指標。
        ///                          NONE：未設定 CM：CM
        ///                          EYE_INDEX：黄変度 POCS:POCS　M-YI：着色力
        ///                          BLACKNESS：遮蔽率　・・・・
        /// </param>
        public ReturnMessage SetCustomItem(int customNum, CustomItem customItem, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // customNum, the 0 to 3 slot, is sent unchecked to CMMISDK_SetCustomIndex,
                    // along with the CustomItem as an int.
                    errorCode = CMMISDK_API.CMMISDK_SetCustomIndex(instNumber.Value, customNum, (int)customItem);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// カスタム指標を取得を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="customNum">カスタム番号。※0～3
        /// </param>
        /// <param name="customItem">カスタム指標。
        ///                          NONE：未設定 CM：CM
        ///                          EYE_INDEX：黄変度 POCS:POCS　M-YI：着色力
        ///                          BLACKNESS：遮蔽率　・・・・
        /// </param>
        public ReturnMessage GetCustomItem(int customNum, out CustomItem customItem, int comPort = 0)
        {
            // NONE stays in the out parameter unless the device read succeeds.
            customItem = CustomItem.NONE;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int item = 0;
                    // Reads the item assigned to slot customNum into the local int.
                    errorCode = CMMISDK_API.CMMISDK_GetCustomIndex(instNumber.Value, customNum, ref item);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Direct cast; a device value outside CustomItem is not rejected.
                        customItem = (CustomItem)item;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        
        /// <summary>
        /// 表示データを選択します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="data">表示データ。
        /// ​                   AVERAGE：平均①②
        /// SCI_AVERAGE:平均(SCIのみ)　SCE_AVERAGE:平均(SCEのみ)
        /// FIRST:①​​
        /// SCI_FIRST:①(SCIのみ)　SCE_FIRST:①(SCEのみ)
        /// SECOND:②​​
        /// SCI_SECOND:②(SCIのみ)　SCE_SECOND:②(SCEのみ)
        /// </param>
        public ReturnMessage SetDisplayData(DisplayData data, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The display-data selection is sent through CMMISDK_SetDirection, and
                    // GetDisplayData reads it back through CMMISDK_GetDirection, so the two stay
                    // paired.
                    errorCode = CMMISDK_API.CMMISDK_SetDirection(instNumber.Value, (int)data);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ColorManagementM6 SDK専用関数
        /// 表示データを取得します。
        /// </summary>
        /// <param name="data">表示データ。</param>
        public ReturnMessage GetDisplayData(out DisplayData data, int comPort = 0)
        {
            // AVERAGE is the value reported on any failure.
            data = DisplayData.AVERAGE;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int direction = 0;
                    // The native getter's direction value is what becomes the DisplayData below.
                    errorCode = CMMISDK_API.CMMISDK_GetDirection(instNumber.Value, ref direction);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Cast without checking that the integer names a DisplayData member.
                        data = (DisplayData)direction;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義式を設定します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// 
        /// <param name="num">定義番号。※0～1
        /// </param>
        /// <param name="data">ユーザー定義式
        /// </param>
        /// <param name="name">式名
        /// </param>
        public ReturnMessage SetUserEquation(int num, string data, string name, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Both strings are packed into 200-byte fields. The name parameter goes into
                    // the user_class field, not the struct's name field, which this overload
                    // leaves unset.
                    CMMISDK_UserEquation sEquation = new CMMISDK_UserEquation
                    {
                        formula = ByteArrayFromString(data, 200, true),
                        user_class = ByteArrayFromString(name, 200, true)
                    };

                    // num selects the equation slot and is not range-checked before the call.
                    errorCode = CMMISDK_API.CMMISDK_SetUserEquation(instNumber.Value, num, ref sEquation);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ユーザ定義式を取得します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">定義番号。※0～1
        /// </param>
        /// <param name="data">ユーザー定義式。
        /// </param>
        /// <param name="name">式名。
        /// </param>
        public ReturnMessage GetUserEquation(int num, out string data, out string name, int comPort = 0)
        {
            // Null, not empty, on failure, so callers should test the returned message before
            // using data or name.
            data = null;
            name = null;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Empty struct for the native getter to fill.
                    CMMISDK_UserEquation sEquation = new CMMISDK_UserEquation();
                    errorCode = CMMISDK_API.CMMISDK_GetUserEquation(instNumber.Value, num, ref sEquation);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The formula comes from the 200-byte formula field; name is read from
                        // user_class, mirroring the two-string setter.
                        data = StringFromByteArray(sEquation.formula);
                        // Reading user_class into name matches where SetUserEquation stores its
                        // name argument.
                        name = StringFromByteArray(sEquation.user_class);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 複数登録可能なユーザ定義式を設定します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">定義番号。※0～1
        /// </param>
        /// <param name="data">ユーザー定義式</param>
        /// <param name="name">式名</param>
        /// <param name="index_name">数値指標名</param>
        /// <param name="class_name">指標区分名</param>
        public ReturnMessage SetUserEquation(int num, string data, string name, string index_name, string class_name, int comPort = 0)
        {
            // Same native setter as the two-string overload, but all four text fields of the
            // struct are filled in.
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The 200-byte formula and user_class fields get data and name, and the
                    // 16-byte name and class_name fields get index_name and class_name.
                    CMMISDK_UserEquation sEquation = new CMMISDK_UserEquation
                    {
                        formula = ByteArrayFromString(data, 200, true),
                        user_class = ByteArrayFromString(name, 200, true),
                        name = ByteArrayFromString(index_name, 16, true),
                        class_name = ByteArrayFromString(class_name, 16, true),
                    };

                    // One by-ref struct carries all four strings to slot num.
                    errorCode = CMMISDK_API.CMMISDK_SetUserEquation(instNumber.Value, num, ref sEquation);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 複数登録可能なユーザ定義式を取得します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">定義番号。※0～1
        /// </param>
        /// <param name="data">ユーザー定義式</param>
        /// <param name="name">式名</param>
        /// <param name="index_name">数値指標名</param>
        /// <param name="class_name">指標区分名</param>
        public ReturnMessage GetUserEquation(int num, out string data, out string name, out string index_name, out string class_name, int comPort = 0)
        {
            // All four out strings start null so each is assigned on every path; they are filled
            // only together, on success.
            data = null;
            name = null;
            index_name = null;
            class_name = null;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_UserEquation sEquation = new CMMISDK_UserEquation();
                    // One native read fills the whole struct; a failure leaves all four strings
                    // null.
                    errorCode = CMMISDK_API.CMMISDK_GetUserEquation(instNumber.Value, num, ref sEquation);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The formula and user_class are decoded as in the two-string getter.
                        data = StringFromByteArray(sEquation.formula);
                        name = StringFromByteArray(sEquation.user_class);
                        // The struct's 16-byte name field comes back as index_name, matching where
                        // the five-argument setter put it.
                        index_name = StringFromByteArray(sEquation.name);
                        // class_name round-trips through the field of the same name.
                        class_name = StringFromByteArray(sEquation.class_name);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }      

        /// <summary>
        /// 使用ターゲット白色板の選択を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">ターゲット番号。
        /// ​​0＝工場出荷時ターゲット白色板
        ///1＝ユーザー保存ターゲット白色板1
        ///2＝ユーザー保存ターゲット白色板2
        ///　　　　：
        ///　　　　：
        ///255＝ユーザー保存ターゲット白色板255
        /// </param>
        public ReturnMessage SetActiveTarget(int num, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // num is passed unchecked; the range of 0 for the factory plate and 1 to 255
                    // for user plates is left to the device.
                    errorCode = CMMISDK_API.CMMISDK_SetActiveTarget(instNumber.Value, num);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }     

        /// <summary>
        /// ユーザ保存されているターゲット白色板を取得します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">ターゲット番号$。
        ///​​0＝工場出荷時ターゲット白色板
        ///1＝ユーザー保存ターゲット白色板1
        ///2＝ユーザー保存ターゲット白色板2
        ///　　　　：
        ///　　　　：
        ///255＝ユーザー保存ターゲット白色板255
        /// </param>
        public ReturnMessage GetActiveTarget(out int num, int comPort = 0)
        {
            // Zero is the factory-plate number in this method's summary and is what the caller
            // gets when the port lookup fails.
            num = 0;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Unlike the other getters, num goes by ref straight into the native call with
                    // no success gate, so any change to it comes from the native side.
                    errorCode = CMMISDK_API.CMMISDK_GetActiveTarget(instNumber.Value, ref num);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ターゲット白色板自動選択機能の設定を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="enable">１：ON、０：OFFから選択して指定します。
        /// </param>
        /// <param name="threshold">ターゲット白色板自動選択機能が有効時に自動選択を行う基準値を指定します。
        /// </param>
        public ReturnMessage SetAutoTarget(OnOff enable, float threshold, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The OnOff flag goes as an int, and the float threshold is passed unchanged.
                    errorCode = CMMISDK_API.CMMISDK_SetAutoTarget(instNumber.Value, (int)enable, threshold);
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ターゲット白色板自動選択機能の取得を行います。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="enable">１：ON、０：OFFから選択して指定します。
        /// </param>
        /// <param name="threshold">ターゲット白色板自動選択機能が有効時に自動選択を行う基準値を指定します。
        /// </param>
        public ReturnMessage GetAutoTarget(out OnOff enable, out float threshold, int comPort = 0)
        {
            // Both out values are preset because each must be assigned before the method can
            // return from any path.
            threshold = 0;
            // OFF is what the caller sees on a failed or skipped read.
            enable = OnOff.OFF;
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int apiEnable = 0;
                    // threshold is written by the native call directly through its ref, while
                    // enable goes through a local and is only cast back after a normal code below.
                    errorCode = CMMISDK_API.CMMISDK_GetAutoTarget(instNumber.Value, ref apiEnable, ref threshold);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Only the enable flag is gated on the success code here.
                        enable = (OnOff)apiEnable;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// M6専用関数
        /// ユーザ保存されているターゲット白色板の番号リストを取得します。
        /// </summary>
        /// <param name="targetlist">ターゲット白色版の番号リスト</param>
        public ReturnMessage GetTargetNumberList(out List<int> targetlist, int comPort = 0) // ここでの番号は工場出荷は含まない
        {
            // A fresh empty list is created before anything else, so the out list is never null;
            // on failure it is simply empty.
            targetlist = new List<int>();

            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The native struct carries a size count and a list array that the getter
                    // fills.
                    CMMISDK_SavedTargetList savelist = new CMMISDK_SavedTargetList();

                    // This reads the stored user target plates; GetTargetNumberList2 uses a
                    // different native call with the same struct.
                    errorCode = CMMISDK_API.CMMISDK_GetSavedTargetList(instNumber.Value, ref savelist);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Takes the first min(size, 2600) entries, so a size of 3 gives three
                        // numbers and a size of 5000 gives 2600. A zero or negative size gives an
                        // empty list, since Take returns nothing for a count of zero or less.
                        targetlist.AddRange(System.Linq.Enumerable.Take(savelist.list, System.Math.Min(savelist.size, 2600)));
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 絞込み実行時のターゲット板一覧を取得する
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="targetlist">ターゲット白色版の番号リスト</param>
        public ReturnMessage GetTargetNumberList2(out List<int> targetlist, int comPort = 0) // ここでの番号は工場出荷は含まない
        {
            // The out list starts empty and non-null, exactly as in GetTargetNumberList.
            targetlist = new List<int>();

            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_SavedTargetList savelist = new CMMISDK_SavedTargetList();

                    // Fetches the plate list that applies while a filter is active, into the same
                    // struct type as the saved-target list.
                    errorCode = CMMISDK_API.CMMISDK_GetTargetListInFilter(instNumber.Value, ref savelist);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Applies the same 2600-entry cap and size truncation as
                        // GetTargetNumberList.
                        targetlist.AddRange(System.Linq.Enumerable.Take(savelist.list, System.Math.Min(savelist.size, 2600)));
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ターゲットデータを削除します。
        /// ※対象機種:CM-M6
        /// </summary>
        /// <param name="num">$番号を指定してください。または、すべて削除は　-1　を入力してください。</param>
        public ReturnMessage DeleteTargetData(int num, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instNumber = InstrumentNumberFromComPort(comPort);
                if (instNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Only exactly -1 selects the delete-all call. Every other value, including
                    // other negatives, is passed to the single-target delete.
                    if (num == -1)
                    {
                        // This native call takes no target number; it works on the whole
                        // instrument.
                        errorCode = CMMISDK_API.CMMISDK_DeleteAllTargetData(instNumber.Value);

                    }
                    else
                    {
                        // num is passed unchecked to the single-target delete.
                        errorCode = CMMISDK_API.CMMISDK_DeleteTargetData(instNumber.Value, num);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instNumber);
            }
            catch (System.Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Returns an array of 6 data types corresponding to the specified irradiation direction.
        /// </summary>
        /// <param name="direction">The irradiation direction.</param>
        protected static _CMMISDK_DataType[] ToApiDataTypesM6(IrradiationDirection direction)
        {
            // Nullable so that an unmapped direction can be detected after the switch.
            _CMMISDK_DataType? firstDataType;
            // Each of the three handled directions selects the first native data type of its own
            // block of six consecutive values.
            switch (direction)
            {
                case IrradiationDirection.LEFT_DIRECTION:
                    firstDataType = _CMMISDK_DataType.DATATYPE_GLOSS;
                    break;
                case IrradiationDirection.RIGHT_DIRECTION:
                    firstDataType = _CMMISDK_DataType.DATATYPE_UVCUT;
                    break;
                case IrradiationDirection.AVERAGE:
                    firstDataType = _CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                    break;
                // Any other direction leaves the start unset, and the method then returns null
                // rather than an array.
                default:
                    firstDataType = null;
                    break;
            }
            // The null case is returned here so that the Range call below never receives a missing
            // start value.
            if (firstDataType == null)
            {
                return null;
            }

            // 選択した照射方向に、目的値以外のパラメータ6型分のデータが格納されて
            // いるので、取得したい目的値に対応する、要素番号のデータを取得する。
            return Enumerable.Range((int)firstDataType, 6).Cast<_CMMISDK_DataType>().ToArray();
        }

        /// <summary>
        /// Maps one angle-type DataType under a direction to a single native data type by indexing
        /// into the six-element block from ToApiDataTypesM6. It returns null for an unmapped
        /// direction or a DataType outside ANGLE_M15 to ANGLE_110.
        /// </summary>
        protected static _CMMISDK_DataType? ToApiDataTypeM6(DataType dataType, IrradiationDirection direction)
        {
            // Gets the six-entry block for the direction first; the angle check below only runs
            // when the direction is mapped.
            var dataTypes = ToApiDataTypesM6(direction);
            if (dataTypes == null)
            {
                return null;
            }
            // Relies on the DataType values from ANGLE_M15 to ANGLE_110 being ordered, since the
            // check compares the enums numerically.
            if (dataType < DataType.ANGLE_M15 || DataType.ANGLE_110 < dataType)
            {
                return null;
            }
            // The offset from ANGLE_M15 is the block index: ANGLE_M15 gives 0 and the first native
            // type of the block, and the next consecutive value gives 1.
            var arrIndex = (int)dataType - (int)DataType.ANGLE_M15;
            // An index of 6 or more, possible if the ANGLE range spans more than six values,
            // yields the _CMMISDK_DataType zero value instead of null; indices 0 to 5 return the
            // matching block entry.
            return (_CMMISDK_DataType)(0 <= arrIndex && arrIndex < dataTypes.Length ? dataTypes.ElementAt(arrIndex) : 0);
        }
    }
}
