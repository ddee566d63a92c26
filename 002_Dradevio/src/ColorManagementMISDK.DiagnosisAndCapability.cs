using Dradevio.CMMISDK.API;
using Dradevio.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        #region Teach/ATTM picture measurement
        /// <summary>
        /// Get the measured image
        /// 測定画像を取得
        /// </summary>
        /// <param name="image">
        /// Information of measured image
        /// 測定画像情報
        /// </param>
        /// <param name="comPort">
        /// comPort value of instrument to get information
        /// 情報を取得する計器のcomPort値
        /// </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetMeasurementImage(ImageInfo image, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                // A null instrument number means the port is not mapped. The error code then comes
                // from the port itself, and no native call is made.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The unmanaged buffer is sized for CMMISDK_FinderImage. The using block frees
                    // it after the structure has been copied out.
                    using (SafeUnmanagedPtr ptr = new SafeUnmanagedPtr(typeof(CMMISDK_FinderImage)))
                    {
                        errorCode = CMMISDK_API.CMMISDK_GetMeasurementImage(instrumentNumber.Value, ptr.Ptr);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                        CMMISDK_FinderImage finderImage = ptr.ToStructure<CMMISDK_FinderImage>();
                            image.width = finderImage.width;
                            image.height = finderImage.height;
                            // The pixel data is copied into a new list, so image does not depend
                            // on the unmanaged buffer freed at the end of the using block.
                            image.data = finderImage.data.ToList();
                        }
                    }
                }

                // instrumentNumber may be null here, so ReturnMessageFromErrorCode must accept a
                // null number.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                // Exceptions, including marshalling failures, come back as a ReturnMessage instead
                // of being thrown to the caller.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Obtain the detected mask.
        /// 検出マスクを取得する。
        /// </summary>
        /// <param name="area">
        /// Returns the detection mask.
        /// 検出マスクを返却する。
        /// <para>
        /// AREA_MAV = 0, // 90φ areae
        /// AREA_SAV = 1  // 30φ areae
        /// </para>
        /// AREA_MAV = 0 // 90φエリア
        /// AREA_SAV = 1 // 30φエリア
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetDetectedMask(out MeasArea area, int comPort = 0)
        {
            // The out value is set before the try block, so callers see MAV after any failure or
            // exception.
            area = MeasArea.AREA_MAV;

            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int retArea = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetDetectedMask(instrumentNumber.Value, ref retArea);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The raw integer is cast without a range check, so an unknown value
                        // becomes an undefined MeasArea.
                        area = (MeasArea)retArea;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set measurement pointer and border Enable/Disable
        /// 測定ポインタ及び枠のEnable/Disableを設定する
        /// </summary>
        /// <param name="enable">
        /// Enables or disables display measurement pointer
        /// 表示測定ポインタの有効/無効
        /// <para> 
        /// 測定ポインタを表示する
        /// OnOff.Off … 測定ポインタを非表示にする
        /// OnOff.On  … 測定ポインタを表示する
        /// </para>
        /// </param>
        /// <param name="frameEnable">
        /// Sets whether or not to display a frame.
        /// 枠を表示するかしないかを設定する。
        /// <para>
        /// OnOff.Off … 枠を非表示にする
        /// OnOff.On  … 枠を表示する
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetPointerEnable(OnOff enable, OnOff frameEnable, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Both switches are sent in one call, so callers cannot change only one of
                    // them.
                    errorCode = CMMISDK_API.CMMISDK_SetPointerEnable(instrumentNumber.Value, (int)enable, (int)frameEnable);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ATTM Command Startup function Enable/Disable function setting
        /// ATTMコマンド起動機能EnableDisable機能設定
        /// </summary>
        /// <param name="enable">
        /// Valid and invalid setting of ATTM command activation function in MA-86
        /// MA-86でのATTMコマンド起動機能の有効/無効設定
        /// <para>
        /// OnOff.On  … 有効
        /// OnOff.Off … 無効
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetWakeOnCommunication(OnOff enable, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_API.CMMISDK_SetWakeOnCommunication(instrumentNumber.Value, (int)enable);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Obtaining ATTM command activation function Enable/Disable function setting
        /// ATTMコマンド起動機能EnableDisable機能設定の取得
        /// </summary>
        /// <param name="enable">
        /// ATTM Command Startup function Enable/Disable function setting
        /// ATTMコマンド起動機能EnableDisable機能設定
        /// <para>
        /// OnOff.On  … 有効
        /// OnOff.Off … 無効
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetWakeOnCommunication(out OnOff enable, int comPort = 0)
        {
            // Callers see OFF after any failure, since enable is only overwritten on a normal
            // code.
            enable = OnOff.OFF;

            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    int getWakeOn = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetWakeOnCommunication(instrumentNumber.Value, ref getWakeOn);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The raw value is cast to OnOff without validation.
                        enable = (OnOff)getWakeOn;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        #endregion
        #region Support memo
        /// <summary>
        /// Set support memo
        /// サポートメモ設定
        /// </summary>
        /// <param name="num">
        /// Support memo number
        /// サポートメモ番号
        /// </param>
        /// <param name="memo">
        /// Support memo
        /// サポートメモ
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetSupportMemo(int num, SupportMemo memo, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The date is sent as an eight-character yyyyMMdd string, so a date of 2 March
                    // 2020 becomes "20200302". Its time part is dropped.
                    string date = memo.date.ToString("yyyyMMdd");

                    // Field widths are 8 bytes for date and place and 64 for memo.
                    // ByteArrayFromString is given each width, so longer text is handled by that
                    // helper.
                    var apimemo = new CMMISDK_SupportMemo
                    {
                        date = ByteArrayFromString(date, 8, true),
                        place = ByteArrayFromString(memo.place, 8, true),
                        memo = ByteArrayFromString(memo.memo, 64, true),
                    };
                    // Memos go through the CMMISDK_JIG_API entry points, while the picture
                    // functions above use CMMISDK_API.
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetSupportMemo(instrumentNumber.Value, num, ref apimemo);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get support memo
        /// サポートメモ取得
        /// </summary>
        /// <param name="num">
        /// Support memo number
        /// サポートメモ番号
        /// </param>
        /// <param name="memo">
        /// Support memo
        /// サポートメモ
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetSupportMemo(int num, SupportMemo memo, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_SupportMemo apimemo = new CMMISDK_SupportMemo();
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetSupportMemo(instrumentNumber.Value, num, ref apimemo);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The stored date text goes back through ToDateTime. Only the date part
                        // written by SetSupportMemo is stored.
                        memo.date = ToDateTime(StringFromByteArray(apimemo.date));
                        memo.place = StringFromByteArray(apimemo.place);
                        memo.memo = StringFromByteArray(apimemo.memo);
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion
        #region Diagnosis API
        /// <summary>
        /// Set diagnosis information to instrument
        /// 診断情報を計器に設定
        /// </summary>
        /// <param name="info">
        /// set diagnosis information
        /// 設定する診断情報
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetDiagnosisInfo(DiagnosisInfo info, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The date is written first. If a later step fails, the instrument keeps the
                    // new date with only some of the three results updated.
                    CMMISDK_DateTime dt = ToApiDateTime(info.date, false);
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisDate(instrumentNumber.Value, ref dt);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Index 0 is repeatability, 1 reproducibility and 2 lightsource.
                        // GetDiagnosisInfo reads them with the same indices.
                        errorCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(instrumentNumber.Value, 0, (int)info.repeatability);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            // Each write runs only if the previous one succeeded, so errorCode
                            // holds the first failure.
                            errorCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(instrumentNumber.Value, 1, (int)info.reproducibility);
                            if (ErrorDefine.IsNormalCode(errorCode))
                            {
                                errorCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(instrumentNumber.Value, 2, (int)info.lightsource);
                            }
                        }
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///  Obtain diagnostic information from instrument
        ///  診断情報を計器から取得
        /// </summary>
        /// <param name="info">
        /// Obtained diagnostic information
        /// 取得する診断情報
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetDiagnosisInfo(DiagnosisInfo info, int comPort = 0)
        {
            try
            {
                int errorCode = 0;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime dt = new CMMISDK_DateTime();
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisDate(instrumentNumber.Value, ref dt);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Fields of info are filled in step by step. On a later failure, the
                        // fields read before it are already overwritten.
                        info.date = ToDateTime(dt, false);
                        int result = 0;
                        // Index 0 is repeatability, 1 reproducibility and 2 lightsource, matching
                        // SetDiagnosisInfo. One result variable is reused for each read.
                        errorCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(instrumentNumber.Value, 0, ref result);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            info.repeatability = (DiagnosisResult)result;
                            errorCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(instrumentNumber.Value, 1, ref result);
                            if (ErrorDefine.IsNormalCode(errorCode))
                            {
                                info.reproducibility = (DiagnosisResult)result;
                                errorCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(instrumentNumber.Value, 2, ref result);
                                if (ErrorDefine.IsNormalCode(errorCode))
                                {
                                    info.lightsource = (DiagnosisResult)result;
                                }
                            }
                        }
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion
        #region Diagnostic Information SDK
        /// <summary>
        /// Get light holding time
        /// 点灯時間取得
        /// </summary>
        /// <param name="count1">
        /// h unit
        /// h単位
        /// </param>
        /// <param name="count2">
        /// 10 minute unit
        /// 10分単位
        /// </param>
        /// <param name="count3">
        /// 10 seconds
        /// 10秒単位
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetFlashCount(
            out uint count1,
            out uint count2,
            out uint count3,
            int comPort = 0)
        {
            // All three counters are zero unless the call succeeds. The native call writes into
            // them directly through ref.
            count1 = count2 = count3 = 0;

            try
            {
                // The value 25 is replaced on both branches. It is the same initial code the later
                // methods return when no call is made.
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetFlashCount(
                        instrumentNumber.Value,
                        ref count1,
                        ref count2,
                        ref count3);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Acquisition of plus minus lamp brightness
        /// プラスマイナスランプ輝度取得
        /// </summary>
        /// <param name="ratio1">
        /// Blue lamp Brightness
        /// 青色ランプ輝度
        /// </param>
        /// <param name="ratio2">
        /// Yellow lamp Brightness
        /// 黄色ランプ輝度
        /// </param>
        /// <param name="ratio3">
        /// White lamp Brightness
        /// 白色ランプ輝度
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage CheckLampIntensity(
            out int ratio1,
            out int ratio2,
            out int ratio3,
            int comPort = 0)
        {
            // All three ratios are zero unless the native call fills them through ref.
            ratio1 = ratio2 = ratio3 = 0;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_JIG_API.CMMISDK_CheckLampIntensity(
                        instrumentNumber.Value,
                        ref ratio1,
                        ref ratio2,
                        ref ratio3);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Setting of measurement counter threshold
        /// 測定カウンタしきい値設定
        /// </summary>
        /// <param name="info">
        /// Threshold of countera
        /// カウンタのしきい値
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetMetrics(Dictionary<MetricsId, uint> info, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // With a null or empty dictionary no call is made, so errorCode stays at its
                    // initial 25 and that code is returned.
                    if ((info != null) && info.Any())
                    {
                        foreach (var keyValue in info)
                        {
                            // Entries are sent one by one in dictionary order. The first failure
                            // stops the loop, and entries already sent stay applied on the
                            // instrument.
                            errorCode = CMMISDK_JIG_API.CMMISDK_SetMetrics(instrumentNumber.Value,
                                (int)keyValue.Key,
                                keyValue.Value);
                            if (!ErrorDefine.IsNormalCode(errorCode))
                            {
                                break;
                            }
                        }
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Obtaining measurement counter threshold
        /// 測定カウンタしきい値取得
        /// </summary>
        /// <param name="info">
        /// Threshold of countera
        /// カウンタのしきい値
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetMetrics(out Dictionary<MetricsId, uint> info, int comPort = 0)
        {
            // info stays null when the COM port does not map to an instrument, and becomes an
            // empty or partial dictionary otherwise.
            info = null;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    info = new Dictionary<MetricsId, uint>();

                    // The values of _CMMISDK_MetricsId are cast straight to MetricsId, which
                    // relies on the two enums sharing numeric values.
                    foreach (int keyValue in Enum.GetValues(typeof(_CMMISDK_MetricsId)))
                    {
                        uint count = 0;

                        errorCode = CMMISDK_JIG_API.CMMISDK_GetMetrics(instrumentNumber.Value, keyValue, ref count);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            // Results are keyed by the enum value, so each metric appears at most
                            // once.
                            info[(MetricsId)keyValue] = count;
                        }
                        else if (errorCode != ErrorDefine.KmErInvalidParameter)
                        {
                            break;
                        }
                    }
                    // A skipped metric at the end of the loop counts as success. After a break on
                    // another error, that error is returned with a possibly partial dictionary.
                    if (errorCode == ErrorDefine.KmErInvalidParameter)
                    {
                        errorCode = 0;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Automatic adjustment operation mode setting
        /// 自動調整作動モード設定
        /// </summary>
        /// <param name="mode">
        /// Operation mode
        /// 作動モード
        /// <para>
        /// 0：Open mode of adjustment window after completion of auto-adjustment in tablet
        /// 0：タブレットで自動調整完了後、調整ウインドウを継続表示させる
        /// 1：After completion of adjustment on tablet, return to application automatically
        /// 1：タブレットで自動調整完了後、アプリケーションに自動で戻る
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetOperationMode(OnOff mode, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The OnOff value is sent as an integer. Per the doc comment, 0 keeps the
                    // adjustment window open and 1 returns to the application.
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetOperationMode(instrumentNumber.Value, (int)mode);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Key pressed
        /// キー押下
        /// </summary>
        /// <param name="key_info">
        /// Key information
        /// キー情報
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage PressKey(KeyInfo key_info, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The key is sent as its integer enum value.
                    errorCode = CMMISDK_JIG_API.CMMISDK_PressKey(instrumentNumber.Value, (int)key_info);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Acquisition of instrument screen display
        /// 計器画面表示の取得
        /// </summary>
        /// <param name="image_info">
        /// Image information
        /// 画像情報
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetScreenImage(ImageInfo image_info, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The buffer is sized for CMMISDK_Image, which is a different structure from
                    // the finder image used by GetMeasurementImage.
                    using (SafeUnmanagedPtr ptr = new SafeUnmanagedPtr(typeof(CMMISDK_Image)))
                    {
                        errorCode = CMMISDK_JIG_API.CMMISDK_GetScreenImage(instrumentNumber.Value, ptr.Ptr);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            CMMISDK_Image putImage = ptr.ToStructure<CMMISDK_Image>();
                            image_info.width = putImage.width;
                            image_info.height = putImage.height;
                            // The data is copied before the using block frees the unmanaged
                            // buffer.
                            image_info.data = putImage.data.ToList();
                        }
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion
        #region External control API
        /// <summary>
        /// Various functions valid/invalid setting
        /// 各種機能有効/無効設定
        /// </summary>
        /// <param name="func_info">
        /// function information
        /// 機能情報
        /// <para>
        /// Key : Function ID
        /// Value : Valid/Invalid
        /// キー：機能ID
        /// 値：有効/無効
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetFunctionEnable(Dictionary<FunctionId, OnOff> func_info, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // With a null or empty dictionary no call is made, so the method returns the
                    // initial code 25.
                    if ((func_info != null) && func_info.Any())
                    {
                        foreach (var keyValue in func_info)
                        {
                            // The first failure stops the loop, leaving earlier switches already
                            // changed on the instrument.
                            errorCode = CMMISDK_JIG_API.CMMISDK_SetFunctionEnable(instrumentNumber.Value,
                                (int)keyValue.Key,
                                (int)keyValue.Value);
                            if (!ErrorDefine.IsNormalCode(errorCode))
                            {
                                break;
                            }
                        }
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Acquisition of enable/disable setting of various functions
        /// 各種機能の有効/無効設定の取得
        /// </summary>
        /// <param name="func_info">
        /// function information
        /// 機能情報
        /// <para>
        /// Key : Function ID
        /// Value : Valid/Invalid
        /// キー：機能ID
        /// 値：有効/無効
        /// </para>
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetFunctionEnable(out Dictionary<FunctionId, OnOff> func_info, int comPort = 0)
        {
            // func_info stays null only when the COM port does not map to an instrument.
            func_info = null;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    func_info = new Dictionary<FunctionId, OnOff>();

                    // The values of _CMMISDK_FunctionId are cast straight to FunctionId, so both
                    // enums must share numeric values.
                    foreach (int keyValue in Enum.GetValues(typeof(_CMMISDK_FunctionId)))
                    {
                        int functionVal = 0;
                        int errTmp = CMMISDK_JIG_API.CMMISDK_GetFunctionEnable(instrumentNumber.Value,
                            keyValue,
                            ref functionVal);

                        if (ErrorDefine.IsNormalCode(errTmp))
                        {
                            // A raw functionVal outside OnOff is stored as an undefined enum
                            // value.
                            func_info[(FunctionId)keyValue] = (OnOff)functionVal;
                            // errorCode starts at 25 and changes only on a success or a
                            // non-skipped failure. If every id is skipped, the method reports 25
                            // with an empty dictionary.
                            errorCode = errTmp;
                        }
                        else
                        {
                            switch (errTmp)
                            {
                                // Codes 25 and 190 skip this function id and go on to the next
                                // one, so those ids are simply absent from func_info.
                                case 25:
                                case 190:
                                    continue;
                                default:
                                    errorCode = errTmp;
                                    break;
                            }

                            // Any other failure stops the loop and reports that code. func_info
                            // keeps the entries read before it.
                            break;
                        }
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Setting of next annual calibration date
        /// 次回定期校正日設定
        /// </summary>
        /// <param name="date">
        /// Date
        /// 日付
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetAnnualCalibrationDate(DateTime date, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The true flag here and in GetAnnualCalibrationDate must match, so a date
                    // written by this method reads back the same way. Diagnosis dates use false
                    // instead.
                    CMMISDK_DateTime dt = ToApiDateTime(date, true);
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetAnnualCalibrationDate(instrumentNumber.Value, ref dt);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Acquisition of date setting of next annual calibration date
        /// 次回定期校正日設定の日付の取得
        /// </summary>
        /// <param name="date">
        /// Date
        /// 日付
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetAnnualCalibrationDate(out DateTime date, int comPort = 0)
        {
            // MinValue marks a date that was never read, after an error or an exception.
            date = DateTime.MinValue;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime dt = new CMMISDK_DateTime();
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetAnnualCalibrationDate(instrumentNumber.Value, ref dt);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        date = ToDateTime(dt, true);
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Setting of annual calibration cycle
        /// 定期校正の周期設定
        /// </summary>
        /// <param name="interval">
        /// Cycle
        /// 周期
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage SetAnnualCalibrationInterval(int interval, int comPort = 0)
        {
            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // interval is passed through unchecked, so any range limit is enforced by the
                    // instrument.
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetAnnualCalibrationInterval(instrumentNumber.Value, interval);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Acquisition of annual calibration cycle
        /// 定期校正の周期設定の取得
        /// </summary>
        /// <param name="interval">
        /// Cycle
        /// 周期
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns>Error message</returns>
        public ReturnMessage GetAnnualCalibrationInterval(out int interval, int comPort = 0)
        {
            // interval stays zero unless the native call writes it through ref.
            interval = 0;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetAnnualCalibrationInterval(instrumentNumber.Value,
                        ref interval);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion external control API
        #region Capability Buffer Size Get API
        /// <summary>
        /// Common processing of Capability Buffer Size (delegate of single type function)
        /// 共通処理 Capability Buffer Size(単体型関数のデリゲート)
        /// </summary>
        /// <param name="getCapability"> Delegate of function taking a single argument </param>
        /// <param name="capType"> Valid value type of argument </param>
        /// <param name="capList"> List of reference </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        protected ReturnMessage GetCapabilitySub(
            GetCapabilityDelegate getCapability,
            out CapType capType,
            out List<int> capList,
            int comPort = 0)
        {
            // These defaults are returned whenever the call fails. capList stays null, so callers
            // should check the return message before using it.
            capType = CapType.CAPTYPE_LIST_SINGLE;
            capList = null;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Capability cap = new CMMISDK_Capability();
                    errorCode = getCapability(instrumentNumber.Value, ref cap);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        capType = (CapType)cap.cap_type;
                        // Only the first cap_size entries of the fixed-size list are meaningful;
                        // the rest of the buffer is ignored. For example, cap_size 3 with a list
                        // of 32 slots yields a three-element capList.
                        capList = cap.list.Take(cap.cap_size).ToList<int>();
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Common processing of Capability Buffer Size (delegate of function with numeric parameter)
        /// 共通処理 Capability Buffer Size(数値引数付き関数のデリゲート)
        /// </summary>
        /// <param name="getCapability"> Delegate of function with numeric parameter </param>
        /// <param name="num"> com </param>
        /// <param name="capType"> Valid value type of argument </param>
        /// <param name="capList"> List of reference </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        protected ReturnMessage GetCapabilitySub(
            GetCapabilityWithNumDelegate getCapability,
            int num,
            out CapType capType,
            out List<int> capList,
            int comPort = 0)
        {
            // The defaults match the single-argument overload: LIST_SINGLE and a null capList on
            // failure.
            capType = CapType.CAPTYPE_LIST_SINGLE;
            capList = null;

            try
            {
                int errorCode = ErrorDefine.KmErInvalidParameter;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Capability cap = new CMMISDK_Capability();
                    // num is forwarded unchanged to the native call, and only the instrument
                    // number is resolved here.
                    errorCode = getCapability(instrumentNumber.Value, num, ref cap);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        capType = (CapType)cap.cap_type;
                        // Only the first cap_size entries of the fixed-size list are meaningful;
                        // the rest of the buffer is ignored, as in the single-argument overload.
                        capList = cap.list.Take(cap.cap_size).ToList<int>();
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #region Specific acquisition function
        /// <summary>
        /// Capability buffer size acquisition of calibration condition
        /// 校正条件のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfUvAdjustCond(
            out CapType capType,
            out List<int> capList,
            int comPort = 0)
        {
            // The static native function is wrapped in a delegate, so all capability getters share
            // one error path.
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUvAdjustCond);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of measurement area
        /// 測定エリアのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfMeasArea(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasArea);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of measurement type
        /// 測定タイプのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfMeasType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasType);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of measurement degree
        /// 測定角度のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfMeasAngle(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasAngle);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of level detection
        /// 水平検知のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfTiltDetection(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTiltDetection);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of measurement mode
        /// 測定モードのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfMeasMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasMode);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of specular component
        /// 正反射成分のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfSpecularComponent(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSpecularComponent);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of UV
        /// 紫外線のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfUv(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUv);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of UV filter
        /// UVフィルターのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfUvFilter(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUvFilter);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Get Capability Buffer Size for the Number of Automatic Measurement Times
        /// 自動測定回数のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfAutoAverageTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoAverageTimes);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of manual measurement times
        /// 手動測定回数のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfManuAverageTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfManuAverageTimes);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Get Capability Buffer Size for the Number of Manual Measurement Times Save mode
        /// 手動測定回数保存モードのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfManuAverageSaveMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfManuAverageSaveMode);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of measurement value display type
        /// 測定値表示タイプのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfDisplayType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDisplayType);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of light source
        /// 光源のCapability buffer sizeの取得
        /// </summary>
        /// <param name="num">
        /// Specular component
        /// 正反射成分
        /// </param>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfObserver(int num, out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Observer and illuminant use the overload that passes num through to the native call.
            GetCapabilityWithNumDelegate getCapabilityWithNumDelegate = new GetCapabilityWithNumDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfObserver);
            return GetCapabilitySub(getCapabilityWithNumDelegate, num, out capType, out capList, comPort);
        }

        /// <summary>
        /// Get Capability Buffer Size of Illumination Source
        /// 照明光源のCapability buffer sizeの取得
        /// </summary>
        /// <param name="num">
        /// Specular component
        /// 正反射成分
        /// </param>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfIlluminant(int num, out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityWithNumDelegate getCapabilityWithNumDelegate = new GetCapabilityWithNumDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfIlluminant);
            return GetCapabilitySub(getCapabilityWithNumDelegate, num, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of color space
        /// 色空間のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfColorSpace(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfColorSpace);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of color difference formula
        /// 色差式のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfEquation(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfEquation);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of custom item
        /// カスタム項目のCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfCustomItem(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // This public name maps to the CustomIndex native entry, and the names differ.
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfCustomIndex);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of display data
        /// 表示データのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfDisplayData(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // GetCapabilityOfDisplayData calls the Direction native entry, so its name does not
            // follow the native function.
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDirection);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }

        /// <summary>
        /// Capability buffer size acquisition of sample
        /// サンプルのCapability buffer sizeの取得
        /// </summary>
        /// <param name="capType">
        /// Valid value type of argument
        /// 引数の有効値タイプ
        /// </param>
        /// <param name="capList">
        /// List
        /// リスト
        /// </param>
        /// <param name="comPort"> comPort values of instrument </param>
        /// <returns> Error message </returns>
        public ReturnMessage GetCapabilityOfSample(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapabilityDelegate = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSample);
            return GetCapabilitySub(getCapabilityDelegate, out capType, out capList, comPort);
        }
        #endregion
        #endregion
    }
}
