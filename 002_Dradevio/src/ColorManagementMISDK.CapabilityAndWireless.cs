/*
 * Wraps a native instrument library for querying setting capabilities and for reading or writing
 * wavelength correction, wireless mode, WLAN broadcast, ad hoc and infrastructure network
 * settings, wireless firmware version and Bluetooth PIN and address data. Most per-instrument
 * methods map a COM port to an instrument number with InstrumentNumberFromComPort. They call the
 * matching native function only when that number exists, then turn the integer result into a
 * ReturnMessage through ReturnMessageFromErrorCode. Getters preset their out values first and copy
 * native data back only when ErrorDefine.IsNormalCode accepts the result. Exceptions raised inside
 * each method body are caught and returned as a ReturnMessage, so failures reach callers as return
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using API = Dradevio.CMMISDK.API;

namespace Dradevio
{
    /// <summary>
    ///  測定器制御クラス
    /// </summary>
    public partial class ColorManagementMISDK
    {
        #region Get/SetCapability

        /// <summary>
        /// GetCapabilityOfTarget
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfTarget(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Each capability getter is a one-line delegation: it passes the native query function
            // for one setting to GetCapabilitySub, which fills capType and capList and builds the
            // ReturnMessage. Port handling, result conversion and exception handling for every
            // getter of this shape are therefore those of that helper, not of the getter. Adding a
            // capability means adding another getter of the same form with its native entry point.
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTarget, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfAutoTarget
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfAutoTarget(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // capType and capList are handed on with out, so GetCapabilitySub must assign them;
            // their values after a failed query are whatever that helper leaves in them, not
            // defaults set here.
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoTarget, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfAutoTargetThreshold
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfAutoTargetThreshold(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoTargetThreshold, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfTargetFilter
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfTargetFilter(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTargetFilter, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfTargetProtect
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfTargetProtect(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTargetProtect, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfToleranceItem
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfToleranceItem(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfToleranceItem, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfParametric
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfParametric(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfParametric, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfWarningLevel
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfWarningLevel(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfWarningLevel, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfInstrumentMode
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfInstrumentMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfInstrumentMode, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfUserType
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfUserType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUserType, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfAutoPrint
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfAutoPrint(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoPrint, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfBrightness
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfBrightness(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfBrightness, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfScreenDirection
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfScreenDirection(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfScreenDirection, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfSound
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfSound(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSound, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfCalibrationInterval
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfCalibrationInterval(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfCalibrationInterval, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfAnnualCalibration
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfAnnualCalibration(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAnnualCalibration, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfZeroCalibrationSkip
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfZeroCalibrationSkip(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfZeroCalibrationSkip, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfDateFormat
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfDateFormat(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDateFormat, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfLanguage
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfLanguage(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfLanguage, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfAutoPowerOff
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfAutoPowerOff(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // The public name refers to auto power off, but the native function passed is the
            // power-saving capability query. Nothing else in this file links the two names, so
            // this pairing has to be kept by hand if either side is renamed.
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfPowerSaving, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfFunction
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfFunction(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfFunction, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfSmcEnable
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfSmcEnable(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcEnable, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfSmcThreshold
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfSmcThreshold(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcThreshold, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfSmcTimes
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfSmcTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcTimes, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfUserCalibration
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfUserCalibration(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUserCalibration, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfWakeOnCommunication
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfWakeOnCommunication(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfWakeOnCommunication, out capType, out capList, comPort);
        }

        /// <summary>
        /// GetCapabilityOfWireless
        /// </summary>
        /// <param name="capType">サポートレンジ値の型</param>
        /// <param name="capList">サポートレンジ値</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetCapabilityOfWireless(out CapType capType, out List<int> capList, int comPort = 0)
        {
            return GetCapabilitySub(API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfWireless, out capType, out capList, comPort);
        }

        #endregion Get/SetCapability

        #region 波長補正に関するメソッド

        /// <summary>
        /// 波長補正を設定
        /// </summary>
        /// <param name="enable">ON/OFF</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetWavelengthCorrection(OnOff enable, int comPort = 0)
        {
            // The try covers the port lookup as well as the native call, so an exception from
            // InstrumentNumberFromComPort, the interop layer or the enum conversion becomes a
            // ReturnMessage from ReturnMessageFromException instead of reaching the caller.
            try
            {
                // A null result means the port has no known instrument. The native call is then
                // skipped, and the error comes from ErrorCodeFromComPort instead.
                var instNo = InstrumentNumberFromComPort(comPort);
                // ret ends up holding either the lookup error code or the native result. Both
                // paths feed the same ReturnMessageFromErrorCode call below, so the caller gets
                // one kind of result whichever step failed.
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The OnOff value is sent as its underlying integer. Changing the numeric
                    // values of OnOff's members therefore changes what reaches the device.
                    ret = API.CMMISDK_JIG_API.CMMISDK_SetWavelengthCorrection(instNo.Value, (int)enable);
                }

                // instNo is passed even when it is null, so ReturnMessageFromErrorCode receives
                // the instrument number when one was found and must handle the missing case
                // itself.
                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 波長補正の設定を取得
        /// </summary>
        /// <param name="enable">ON/OFF</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWavelengthCorrection(out OnOff enable, int comPort = 0)
        {
            // An out parameter must be assigned on every path, including the catch branch, so OFF
            // is set before the try. Callers receive OFF whenever the port lookup, the native call
            // or its result check fails.
            enable = OnOff.OFF;
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // data starts at 0 and is passed by reference for the native call to fill. It
                    // is read only after IsNormalCode accepts ret, so a failed read never
                    // overwrites the OFF default.
                    int data = 0;
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetWavelengthCorrection(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // The cast does not check that the integer names a defined OnOff member;
                        // any value the device returns is kept as is.
                        enable = (OnOff)data;
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        #endregion 波長補正に関するメソッド

        #region ワイヤレスに関するメソッド

        /// <summary>
        /// ワイヤレスを設定
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetWireless(WirelessMode mode, int comPort = 0)
        {
            // Same flow as the wavelength setter: lookup, native call only when an instrument
            // number exists, then one conversion of ret into a ReturnMessage.
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The mode is sent as the underlying integer of WirelessMode, so the enum's
                    // numeric values must match what the native side expects.
                    ret = API.CMMISDK_JIG_API.CMMISDK_SetWireless(instNo.Value, (int)mode);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ワイヤレスの設定を取得
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWireless(out WirelessMode mode, int comPort = 0)
        {
            // WMODE_OFF is the value the caller sees whenever the port lookup, the native read or
            // its status check fails, or an exception is caught.
            mode = WirelessMode.WMODE_OFF;
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int data = 0;
                    // data is filled by reference and converted only after a normal status. As
                    // with OnOff, the cast to WirelessMode keeps any integer, including one with
                    // no named member.
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetWireless(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        mode = (WirelessMode)data;
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// WLANブロードキャストアドレスを設定
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetWLANBroadcast(ComIP ipaddress)
        {
            try
            {
                int ret;
                // The native broadcast structure carries exactly four integers, so a list whose
                // Count is not 4 is rejected with KmErInvalidParameter before any native call. For
                // example, a three-element list returns that error and nothing is sent. Individual
                // values are not range-checked here. A null list makes Count throw, and the catch
                // turns that into a ReturnMessage.
                if (ipaddress.IpAddress.Count != 4)
                {
                    ret = ErrorDefine.KmErInvalidParameter;
                }
                else
                {
                    // A fresh four-element array is allocated and filled element by element. The
                    // structure handed to the native call therefore holds its own array rather
                    // than the caller's list.
                    API.CMMISDK_IP ip = new API.CMMISDK_IP();
                    ip.IpAddress = new int[4];

                    for (int i = 0; i < 4; i++)
                    {
                        ip.IpAddress[i] = ipaddress.IpAddress[i];
                    }

                    // This setting takes no instrument number, and this method does no COM port
                    // lookup.
                    ret = API.CMMISDK_JIG_API.CMMISDK_SetWLANBroadcast(ref ip);
                }

                // With no instrument involved, 0 is passed as the instrument number for building
                // the message.
                return ReturnMessageFromErrorCode(ret, 0);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// WLANブロードキャストアドレスを取得
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWLANBroadcast(out ComIP ipaddress)
        {
            // ipaddress is created before the try so the out parameter is assigned even when an
            // exception is caught. On any failure the caller receives this fresh ComIP with
            // nothing added by this method.
            ipaddress = new ComIP();
            try
            {
                API.CMMISDK_IP ip = new API.CMMISDK_IP();
                // The native call fills ip, including its IpAddress array. The loop below reads
                // indexes 0 to 3, so on success that array must hold at least four entries; a
                // shorter or null array throws and is reported through the catch.
                var ret = API.CMMISDK_JIG_API.CMMISDK_GetWLANBroadcast(ref ip);
                if (ErrorDefine.IsNormalCode(ret))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // The four values are appended in order 0 to 3 with Add, not written by
                        // index.
                        ipaddress.IpAddress.Add(ip.IpAddress[i]);
                    }
                }

                return ReturnMessageFromErrorCode(ret, 0);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Wi-Fi アクセスポイント検索
        /// </summary>
        /// <param name="deviceList">デバイス情報リスト</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SearchWLANDevice(out List<WirelessDeviceInfo> deviceList)
        {
            // The list is created before any call, so the out value is never null; after a failed
            // search it stays empty.
            deviceList = new List<WirelessDeviceInfo>();
            try
            {
                int cnt = 0;
                // Search is two-step: this call reports only how many access points were found, in
                // cnt, and each one is then fetched with CMMISDK_GetWLANDevice for indexes 0 to
                // cnt-1. A zero or negative cnt skips the loop, and the search result itself is
                // returned.
                var ret = API.CMMISDK_JIG_API.CMMISDK_SearchWLANDevice(ref cnt);
                if (ErrorDefine.IsNormalCode(ret))
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        API.CMMISDK_DeviceInfo device = new API.CMMISDK_DeviceInfo();
                        // ret is reused for every fetch. At the first failing index the loop
                        // stops, and because ret now holds that failure code, the method reports
                        // the error while deviceList keeps the devices fetched before it. For
                        // example, with cnt 3 and index 1 failing, the list holds one device and
                        // the message reflects index 1's error.
                        ret = API.CMMISDK_JIG_API.CMMISDK_GetWLANDevice(i, ref device);
                        if (!ErrorDefine.IsNormalCode(ret))
                        {
                            break;
                        }

                        WirelessDeviceInfo info = new WirelessDeviceInfo();
                        info.IpAddress = new ComIP();
                        // Exactly four integers are copied from the native device record into the
                        // new ComIP; a record array shorter than four throws and ends the whole
                        // search through the catch.
                        for (int j = 0; j < 4; j++)
                        {
                            info.IpAddress.IpAddress.Add(device.IpAddress[j]);
                        }

                        // The serial number is assigned directly from the native record, while the
                        // instrument name needs conversion from bytes.
                        info.SerialNum = device.SerialNo;
                        // StringFromByteArray is the same helper used here for SSIDs, pass keys
                        // and Bluetooth fields coming back from the native side.
                        info.InstrumentName = StringFromByteArray(device.InstrumentName);

                        deviceList.Add(info);
                    }
                }

                // The message is built with instrument number 0, since the search is not tied to a
                // COM port or instrument.
                return ReturnMessageFromErrorCode(ret, 0);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// アドホック接続情報を設定
        /// </summary>
        /// <param name="info">アドホック接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetWLANInfoForAdHoc(AdHocInfo info, int comPort = 0)
        {
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Every address slot starts at -1, so any position the caller's list does not
                    // reach still holds -1 when the structure is sent.
                    API.CMMISDK_AdHocInfo data = new API.CMMISDK_AdHocInfo()
                    {
                        IpAddress = new int[] { -1, -1, -1, -1 },
                        SubnetMask = new int[] { -1, -1, -1, -1 }
                    };

                    // Math.Min bounds the copy count by both the list length and the four-slot
                    // array, so List.CopyTo never reads past the list or writes past the array. A
                    // two-element list [10, 0] becomes [10, 0, -1, -1], and a six-element list
                    // keeps only its first four values. A null list throws and is reported through
                    // the catch.
                    info.IpAddress.IpAddress.CopyTo(0, data.IpAddress, 0, Math.Min(info.IpAddress.IpAddress.Count, data.IpAddress.Length));
                    info.SubnetMask.IpAddress.CopyTo(0, data.SubnetMask, 0, Math.Min(info.SubnetMask.IpAddress.Count, data.SubnetMask.Length));

                    // The security type is sent as the underlying integer of the caller's enum
                    // value.
                    data.SecurityType = (int)info.SecurityType;

                    // The pass key is converted with a length argument of 64, the same value used
                    // for the infrastructure pass key below. The conversion and any length
                    // handling belong to ByteArrayFromString; the false flag is passed unchanged.
                    data.PassKey = ByteArrayFromString(info.PassKey, 64, false);

                    ret = API.CMMISDK_JIG_API.CMMISDK_SetWLANInfoForAdHoc(instNo.Value, ref data);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// アドホック接続情報を取得
        /// </summary>
        /// <param name="info">アドホック接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWLANInfoForAdHoc(out AdHocInfo info, int comPort = 0)
        {
            info = new AdHocInfo();
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_AdHocInfo data = new API.CMMISDK_AdHocInfo();
                    // data starts as a default structure and is filled by reference. Nothing from
                    // it is read unless the status is normal.
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetWLANInfoForAdHoc(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // IP address and subnet mask are read together from indexes 0 to 3. If
                        // either native array is shorter, the exception is caught after some
                        // values may already have been appended to info.
                        for (int i = 0; i < 4; i++)
                        {
                            info.IpAddress.IpAddress.Add(data.IpAddress[i]);
                            info.SubnetMask.IpAddress.Add(data.SubnetMask[i]);
                        }

                        // The cast keeps whatever integer the device reports, even one with no
                        // named WLANSecurity member.
                        info.SecurityType = (WLANSecurity)data.SecurityType;

                        info.PassKey = StringFromByteArray(data.PassKey);
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// インフラストラクチャ接続情報 設定
        /// </summary>
        /// <param name="num">接続先番号</param>
        /// <param name="info">インフラストラクチャ接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetWLANInfoForInfrastructure(int num, InfrastructureInfo info, int comPort = 0)
        {
            try
            {
                // maxLen_ssid is used only here, as the length argument when converting the SSID.
                const int maxLen_ssid = 33;
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Same -1 prefill as the ad hoc setter, here for three arrays including the
                    // default gateway. Each is copied with the same Math.Min bound below, so short
                    // lists leave trailing -1 entries and long lists are truncated to four values.
                    API.CMMISDK_InfrastructureInfo data = new API.CMMISDK_InfrastructureInfo()
                    {
                        IpAddress = new int[] { -1, -1, -1, -1 },
                        SubnetMask = new int[] { -1, -1, -1, -1 },
                        DefaultGateway = new int[] { -1, -1, -1, -1 }
                    };
                    // DHCP and security type are sent as enum integers. The address fields are
                    // sent whatever the DHCP value; this method does not clear them when DHCP is
                    // on.
                    data.DHCP = (int)info.DHCP;
                    data.SecurityType = (int)info.SecurityType;

                    info.IpAddress.IpAddress.CopyTo(0, data.IpAddress, 0, Math.Min(info.IpAddress.IpAddress.Count, data.IpAddress.Length));
                    info.SubnetMask.IpAddress.CopyTo(0, data.SubnetMask, 0, Math.Min(info.SubnetMask.IpAddress.Count, data.SubnetMask.Length));
                    info.DefaultGateway.IpAddress.CopyTo(0, data.DefaultGateway, 0, Math.Min(info.DefaultGateway.IpAddress.Count, data.DefaultGateway.Length));

                    // SSID and pass key both go through ByteArrayFromString, with 33 and 64 as
                    // their length arguments.
                    data.Ssid = ByteArrayFromString(info.Ssid, maxLen_ssid, false);
                    data.PassKey = ByteArrayFromString(info.PassKey, 64, false);

                    // num is forwarded unchanged; this method applies no range check to it, so any
                    // limit is up to the native call and shows up only through ret.
                    ret = API.CMMISDK_JIG_API.CMMISDK_SetWLANInfoForInfrastructure(instNo.Value, num, ref data);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// インフラストラクチャ接続情報 取得
        /// </summary>
        /// <param name="num">接続先番号</param>
        /// <param name="info">インフラストラクチャ接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWLANInfoForInfrastructure(int num, out InfrastructureInfo info, int comPort = 0)
        {
            // info is assigned before the try so the out parameter holds a fresh
            // InfrastructureInfo on every failure path.
            info = new InfrastructureInfo();
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_InfrastructureInfo data = new API.CMMISDK_InfrastructureInfo();
                    // num is passed unchanged to select which entry the native call reads, and
                    // data is filled by reference.
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetWLANInfoForInfrastructure(instNo.Value, num, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // Both casts keep the raw integers from the device, even ones with no
                        // named enum member.
                        info.DHCP = (OnOff)data.DHCP;
                        info.SecurityType = (WLANSecurity)data.SecurityType;

                        // Three native arrays are read in one loop, so each must hold at least
                        // four entries after a successful call. A shorter one throws, and the
                        // catch returns an error message while info keeps whatever had already
                        // been appended.
                        for (int i = 0; i < 4; i++)
                        {
                            info.IpAddress.IpAddress.Add(data.IpAddress[i]);
                            info.SubnetMask.IpAddress.Add(data.SubnetMask[i]);
                            info.DefaultGateway.IpAddress.Add(data.DefaultGateway[i]);
                        }

                        // SSID and pass key are converted back from byte buffers by the same
                        // helper used on the read paths above.
                        info.Ssid = StringFromByteArray(data.Ssid);
                        info.PassKey = StringFromByteArray(data.PassKey);
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// ワイヤレスファームウェアバージョンを取得
        /// </summary>
        /// <param name="version">バージョン(文字列)</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetWirelessVersion(out string version, int comPort = 0)
        {
            // An empty string is the version the caller sees on any failure, including a missing
            // instrument or a caught exception.
            version = "";
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_Version data = new API.CMMISDK_Version();
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetWirelessVersion(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // string.Join calls ToString on each part and puts dots between them, with
                        // no padding. For example, major 1, minor 2 and free 10 give "1.2.10".
                        version = string.Join(".", new object[] { data.major, data.minor, data.free });
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        #endregion ワイヤレスに関するメソッド

        #region Bluetooth設定

        /// <summary>
        /// 測定器のBluetooth接続情報を設定
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetBluetoothForInstrument(BluetoothInfo info, int comPort = 0)
        {
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Only the PIN is converted, with length argument 9. data.addr is never
                    // assigned here, so it keeps the default of a newly constructed structure,
                    // whereas the printer and scanner setters also send an address.
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    data.pin = ByteArrayFromString(info.Pin, 9, false);

                    ret = API.CMMISDK_JIG_API.CMMISDK_SetBluetoothForInstrument(instNo.Value, ref data);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定器のBluetooth接続情報を取得
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetBluetoothForInstrument(out BluetoothInfo info, int comPort = 0)
        {
            info = new BluetoothInfo();
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    // data is filled by reference; its fields are read only after a normal status.
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetBluetoothForInstrument(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // Addr is set to an empty string rather than read from data.addr, so this
                        // getter never reports an address even if the native call filled one.
                        info.Pin = StringFromByteArray(data.pin);
                        info.Addr = string.Empty;
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// プリンタのBluetooth接続情報を設定
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetBluetoothForPrinter(BluetoothInfo info, int comPort = 0)
        {
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    // Both fields are converted: the PIN with length argument 9 and the address
                    // with 13, the same lengths the scanner setter uses.
                    data.pin = ByteArrayFromString(info.Pin, 9, false);
                    data.addr = ByteArrayFromString(info.Addr, 13, false);

                    ret = API.CMMISDK_JIG_API.CMMISDK_SetBluetoothForPrinter(instNo.Value, ref data);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// プリンタのBluetooth接続情報を取得
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetBluetoothForPrinter(out BluetoothInfo info, int comPort = 0)
        {
            info = new BluetoothInfo();
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    // On success both PIN and address are converted back. On failure, info is the
                    // BluetoothInfo created above, with neither field set by this method.
                    ret = API.CMMISDK_JIG_API.CMMISDK_GetBluetoothForPrinter(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        info.Pin = StringFromByteArray(data.pin);
                        info.Addr = StringFromByteArray(data.addr);
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// スキャナのBluetooth接続情報を設定
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage SetBluetoothForScanner(BluetoothInfo info, int comPort = 0)
        {
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    // Identical to the printer setter apart from the native entry point, so the
                    // two must be changed together if the field lengths change.
                    data.pin = ByteArrayFromString(info.Pin, 9, false);
                    data.addr = ByteArrayFromString(info.Addr, 13, false);

                    ret = API.CMMISDK_JIG_API.CMMISDK_SetBluetoothForScanner(instNo.Value, ref data);
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// スキャナのBluetooth接続情報を取得
        /// </summary>
        /// <param name="info">Bluetooth接続情報</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>エラー情報</returns>
        public ReturnMessage GetBluetoothForScanner(out BluetoothInfo info, int comPort = 0)
        {
            info = new BluetoothInfo();
            try
            {
                var instNo = InstrumentNumberFromComPort(comPort);
                int ret;
                if (!instNo.HasValue)
                {
                    ret = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    API.CMMISDK_BluetoothInfo data = new API.CMMISDK_BluetoothInfo();

                    ret = API.CMMISDK_JIG_API.CMMISDK_GetBluetoothForScanner(instNo.Value, ref data);
                    if (ErrorDefine.IsNormalCode(ret))
                    {
                        // PIN and address are read exactly as in the printer getter and only after
                        // IsNormalCode accepts ret.
                        info.Pin = StringFromByteArray(data.pin);
                        info.Addr = StringFromByteArray(data.addr);
                    }
                }

                return ReturnMessageFromErrorCode(ret, instNo);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        #endregion Bluetooth設定
    }
}
