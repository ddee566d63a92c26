/*
 * Wraps native instrument SDK calls for the instrument selected by _instrumentNo and supplies the
 * helpers that the other parts of the class use. Almost every wrapper follows one path: pass enum
 * arguments to the SDK as ints, hand the int result to ThrowExceptionIfCommandIsFailed, then cast
 * it to ResultCodeEnum, so callers receive only success or warning codes and every other code is
 * logged and thrown as a WelrevelSensorException. The helpers convert between fixed-length byte
 * buffers and strings, decode the warning bitmask into per-flag states, map calibration codes, and
 * retry the trigger-mode call within a time budget.
 */
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using static Dradevio.CMMISDK.API.CMMISDK_API;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    public partial class CmmisdkAdaptor : IDisposable
    {
        /// <summary>
        /// Each public wrapper below returns only after the check lets the code through, so a
        /// caller only ever sees KmSuccess or KmWarning cast to ResultCodeEnum.
        /// </summary>
        public ResultCodeEnum SetDiagnosisInfo(_CMMISDK_DiagnosisId id, _CMMISDK_DiagnosisInfo info)
        {
            var result = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(_instrumentNo, (int)id, (int)info);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// The three ref ints are filled in by the SDK call rather than read by it, so their
        /// incoming values are only placeholders.
        /// </summary>
        public ResultCodeEnum CheckLampIntensity(ref int xe1, ref int xe2, ref int xe3)
        {
            var result = CMMISDK_JIG_API.CMMISDK_CheckLampIntensity(_instrumentNo, ref xe1, ref xe2, ref xe3);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        public ResultCodeEnum CheckLampIntensityForColor(ref float outRatio1, ref float outRatio2, ref float outRatio3)
        {
            var result = CMMISDK_JIG_API.CMMISDK_CheckLampIntensityForColor(_instrumentNo, ref outRatio1, ref outRatio2, ref outRatio3);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        public ResultCodeEnum CheckLampIntensityForGloss(ref float outRatio1)
        {
            var result = CMMISDK_JIG_API.CMMISDK_CheckLampIntensityForGloss(_instrumentNo, ref outRatio1);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        public ResultCodeEnum SetOperationMode(_CMMISDK_OnOff mode)
        {
            var result = CMMISDK_JIG_API.CMMISDK_SetOperationMode(_instrumentNo, (int)mode);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        public ResultCodeEnum PressKey(_CMMISDK_Key key)
        {
            var result = CMMISDK_JIG_API.CMMISDK_PressKey(_instrumentNo, (int)key);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// Only records the value in _finderStatus and sends nothing to the device.
        /// </summary>
        protected void SetFinderStatus(_CMMISDK_OnOff onOff)
        {
            _finderStatus = onOff;
        }

        #region private methods in this class
        /// <summary>
        /// This is a plain cast with no range check, so an int that no named member covers gives an
        /// unnamed _error_km value instead of an exception.
        /// </summary>
        private static _error_km Int2ErrorKm(int code)
        {
            return (_error_km)code;
        }

        /// <summary>
        /// Applies the same success rule as the early return in ThrowExceptionIfCommandIsFailed, so
        /// a warning counts as success here too.
        /// </summary>
        private static bool IsCommandSuccess(_error_km code)
        {
            if (code == _error_km.KmSuccess || code == _error_km.KmWarning)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// stringをASCIIでbyte配列に変換
        /// </summary>
        /// <param name="str"></param>
        /// <param name="arrayLength"></param>
        /// <returns></returns>
        internal static byte[] ByteArrayFromString(string str, int arrayLength)
        {
            // A null string is treated as empty, which yields a buffer of arrayLength zero bytes.
            if (str == null)
            {
                str = string.Empty;
            }

            byte[] ret = new byte[arrayLength];
            Array.Clear(ret, 0, ret.Length);

            // ASCIIでbyte配列に変換
            byte[] stringByteArray = System.Text.Encoding.ASCII.GetBytes(str);
            // Copies at most arrayLength bytes, so a longer string is cut off with no zero
            // terminator left in the buffer: "ABCDE" with length 3 gives 41 42 43, while "AB" with
            // length 4 gives 41 42 00 00. Characters outside ASCII are encoded as '?'.
            Array.Copy(stringByteArray, ret, Math.Min(ret.Length, stringByteArray.Length));

            return ret;
        }

        /// <summary>
        /// 終端判は文字列の終端を意味する「0x00」で行う
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        internal static string StringFromByteArray(byte[] array)
        {
            // Pairs each byte with its index and takes the first zero byte; the anonymous item is
            // null when the buffer has no zero. For example {41,42,00,43} gives index 2 and
            // decodes to "AB". A null array throws from Select.
            var first0IndexOrDefault = (from item in array.Select((val, index) => new { val, index })
                                        where item.val.Equals((byte)0x00)
                                        select item).FirstOrDefault();
            // With no terminator, the whole buffer is decoded.
            if (first0IndexOrDefault == null)
            {
                // 終端のNullを見つけられない
                return Encoding.ASCII.GetString(array);
            }

            if (first0IndexOrDefault.index == 0)
            {
                // 文字列は空で
                return string.Empty;
            }

            return Encoding.ASCII.GetString(array, 0, first0IndexOrDefault.index);
        }

        /// <summary>
        /// The caller-info parameters are filled in by the compiler at each call site, so the log
        /// names the wrapper method and its location, not this helper.
        /// </summary>
        private static void ThrowExceptionIfCommandIsFailed(int error,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Success and warning both pass, and the rest of the method runs only for other codes.
            if (error == (int)_error_km.KmSuccess || error == (int)_error_km.KmWarning)
            {
                return;
            }

            TheLogger.Error($"CMMISDK ERROR: Code={error}, CallerMemberName={callerMemberName}, CallerFilePath={callerFilePath}, CallerLineNumber={callerLineNumber}");

            // _errorCodeTable maps a code to a template exception, and a new instance of the same
            // runtime type is built with the localized message plus the template's MessageId and
            // ErrorCode. Each mapped subclass therefore needs a public constructor taking those
            // three arguments, or Activator throws MissingMethodException instead.
            if (_errorCodeTable.TryGetValue(error, out var ex))
            {
                // 型情報からインスタンスを生成するため型を指定して
                // 生成するインスタンスへエラー内容を伝える
                throw (WelrevelSensorException)Activator.CreateInstance(
                    ex.GetType(),
                    TheGlobalization.Default.T("EAB09002"), // Message
                    ex.MessageId, ex.ErrorCode
                    );
            }

            // Codes without a table entry fall back to the base exception type, with the numeric
            // code embedded in the message.
            throw new WelrevelSensorException("ENABA09001E " + error.ToString() + " ENABA09002E");
        }

        /// <summary>
        /// A null exception means nothing to report and returns quietly. A non-null one is not
        /// thrown itself but copied into a fresh instance of its own type, as in the int overload.
        /// </summary>
        private static void ThrowExceptionIfCommandIsFailed(WelrevelSensorException ex,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            if (ex != null)
            {
                throw (WelrevelSensorException)Activator.CreateInstance(
                    ex.GetType(),
                    TheGlobalization.Default.T("EAB09002"), // Message
                    ex.MessageId, ex.ErrorCode
                    );
            }
        }

        /// <summary>
        /// The SDK result is not returned, so a failed disconnect is reported only through the
        /// exception.
        /// </summary>
        private void Disconnect()
        {
            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_Disconnect(_instrumentNo));
        }

        private ResultCodeEnum PerformMeasurement()
        {
            var result = CMMISDK_API.CMMISDK_PerformMeasurement(_instrumentNo);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// pollingStatus is converted to _CMMISDK_MeasStatus only after the check passes, so a
        /// failed poll throws before measStatus is assigned.
        /// </summary>
        public ResultCodeEnum PollingMeasurement(out _CMMISDK_MeasStatus measStatus)
        {
            int pollingStatus = 0;
            int result = CMMISDK_API.CMMISDK_PollingMeasurement(_instrumentNo, ref pollingStatus);
            ThrowExceptionIfCommandIsFailed(result);
            measStatus = (_CMMISDK_MeasStatus)pollingStatus;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// Runs in two phases that share one stopwatch and one 10,000 ms budget. Phase one sleeps
        /// in 500 ms steps while the finder-status query throws. Phase two repeats the set call
        /// while it answers KmExecuting. Because the time is checked before each sleep, the total
        /// can overrun the budget by up to one 500 ms step, for example a check at 9,900 ms
        /// followed by a sleep ending near 10,400 ms.
        /// </summary>
        private ResultCodeEnum SetTriggerMode(_CMMISDK_OnOff inTrigger)
        {
            // A throwing status query is read as another setting call still in progress on the
            // device. Only WelrevelSensorException counts as busy; other exceptions propagate.
            Func<bool> hasSettingCallInProcessing = () =>
             {
                 try
                 {
                     GetCameraFinderStatus();
                 }
                 catch (WelrevelSensorException)
                 {
                     return true;
                 }

                 return false;
             };

            // The limit is inclusive: an elapsed time of exactly 10,000 ms still allows another
            // round.
            Func<long, bool> isProcessWaitingTimeIn10Ms = (ms) => { return ms <= 10000; };

            var counter = new Stopwatch();
            counter.Start();
            try
            {
                while (hasSettingCallInProcessing() && isProcessWaitingTimeIn10Ms(counter.ElapsedMilliseconds))
                {
                    Thread.Sleep(500);
                }
            }
            catch (WelrevelSensorException)
            {
            }

            int result = 0;
            // The set call sits on the left of &&, so it runs before the time check and is made at
            // least once, even when phase one has used up the whole budget.
            while ((result = CMMISDK_API.CMMISDK_SetTriggerMode(_instrumentNo, (int)inTrigger)) == (int)_error_km.KmExecuting
                && isProcessWaitingTimeIn10Ms(counter.ElapsedMilliseconds))
            {
                Thread.Sleep(500);
            }
            counter.Stop();

            // Whatever the last attempt returned goes through the normal check, including a
            // KmExecuting still pending when time ran out.
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// inUv is passed to the SDK unchanged, with no range check on this side.
        /// </summary>
        public ResultCodeEnum SetUvFilter(int inUv)
        {
            var res = CMMISDK_API.CMMISDK_SetUvFilter(_instrumentNo, inUv);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum GetUvFilter(ref int outUv)
        {
            var res = CMMISDK_API.CMMISDK_GetUvFilter(_instrumentNo, ref outUv);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum SetPointerEnable(_CMMISDK_OnOff calEnable, _CMMISDK_OnOff inFrameEnable)
        {
            var res = CMMISDK_API.CMMISDK_SetPointerEnable(_instrumentNo, (int)calEnable, (int)inFrameEnable);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        /// <summary>
        /// The pointer-center wrappers go through the JIG API, unlike the pointer-enable call
        /// above.
        /// </summary>
        public ResultCodeEnum SetPointerCenterPosition(int inPosX, int inPosY)
        {
            var res = CMMISDK_JIG_API.CMMISDK_SetPointerCenterPosition(_instrumentNo, inPosX, inPosY);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum GetPointerCenterPosition(ref int outPosX, ref int outPosY)
        {
            var res = CMMISDK_JIG_API.CMMISDK_GetPointerCenterPosition(_instrumentNo, ref outPosX, ref outPosY);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum AdjustPointerCenterPosition()
        {
            var res = CMMISDK_JIG_API.CMMISDK_AdjustPointerCenterPosition(_instrumentNo);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        /// <summary>
        /// The three environmental-data wrappers differ only in which calibration's data the SDK
        /// writes into outData.
        /// </summary>
        public ResultCodeEnum GetEnvironmentalDataForZeroCal(ref CMMISDK_EnvironmentalData outData)
        {
            var res = CMMISDK_JIG_API.CMMISDK_GetEnvironmentalDataForZeroCal(_instrumentNo, ref outData);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum GetEnvironmentalDataForWhiteCal(ref CMMISDK_EnvironmentalData outData)
        {
            var res = CMMISDK_JIG_API.CMMISDK_GetEnvironmentalDataForWhiteCal(_instrumentNo, ref outData);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum GetEnvironmentalDataForUserCal(ref CMMISDK_EnvironmentalData outData)
        {
            var res = CMMISDK_JIG_API.CMMISDK_GetEnvironmentalDataForUserCal(_instrumentNo, ref outData);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        /// <summary>
        /// The raw bitmask is logged only when it differs from _currentWarningCode, so repeated
        /// polls that return the same code log once. The stored code is instance state shared by
        /// every call.
        /// </summary>
        private void GetWarning(ref SensorWarningStatus warningStatus, ref bool isOutOfColorRange, ref bool isOutOfGlossRange)
        {
            int warningCode = 0;
            ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_GetWarning(_instrumentNo, ref warningCode));
            if (_currentWarningCode != warningCode)
            {
                TheLogger.Warning($"Warning Code: {_currentWarningCode} => {warningCode}");
                _currentWarningCode = warningCode;
            }

            BuildSensorWarningStatus(warningCode, ref warningStatus);
            // These two use IsWarning, which needs every bit of the mask, whereas
            // BuildSensorWarningStatus needs any bit. The results differ only for masks with more
            // than one bit: with a hypothetical mask 0x6 and code 0x2, the status flag becomes
            // Warning while the bool stays false.
            isOutOfColorRange = IsWarning(warningCode, WarningCodeEnum.OUT_OF_COLORRANGE);
            isOutOfGlossRange = IsWarning(warningCode, WarningCodeEnum.OUT_OF_GLOSSRANGE);
        }

        /// <summary>
        /// Codes 0, 1, 5 and 2 map to the four not-yet-run states. Every other value, including 3,
        /// 4 and negatives, counts as CalibrationExecuted. The checks are exclusive equalities, so
        /// their order does not change the result.
        /// </summary>
        private void SetCalibrationStatus(int calStatusCode, ref SensorCalibrationStatus calibrationStatus)
        {
            if (calStatusCode == 0)
            {
                calibrationStatus = SensorCalibrationStatus.DarkCalibrationUnexecuted;
                return;
            }

            if (calStatusCode == 1)
            {
                calibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted;
                return;
            }

            if (calStatusCode == 5)
            {
                calibrationStatus = SensorCalibrationStatus.UserCalibrationUnexecuted;
                return;
            }

            if (calStatusCode == 2)
            {
                calibrationStatus = SensorCalibrationStatus.GlossCalibrationUnexecuted;
                return;
            }

            calibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
        }

        /// <summary>
        /// Every field is recomputed from the current mask, so a flag that was Warning goes back to
        /// NoWarning once its bit clears. Fields the caller has preset to NotAvailable are left
        /// alone. SpecifiedReflectanceOver is driven by the same OUT_OF_COLORRANGE bit as the
        /// isOutOfColorRange output.
        /// </summary>
        private void BuildSensorWarningStatus(int warningCode, ref SensorWarningStatus warningStatus)
        {
            warningStatus.BatteryLow = DetermineWarningStatus(warningStatus.BatteryLow, warningCode, WarningCodeEnum.BATTERY);
            warningStatus.LongTimeAfterLastCalibration = DetermineWarningStatus(warningStatus.LongTimeAfterLastCalibration, warningCode, WarningCodeEnum.CALIBRATION);
            warningStatus.AnnualCalibrationIsApproaching = DetermineWarningStatus(warningStatus.AnnualCalibrationIsApproaching, warningCode, WarningCodeEnum.PREANNUAL_CALIBRATION);
            warningStatus.AnnualCalibrationIsRequired = DetermineWarningStatus(warningStatus.AnnualCalibrationIsRequired, warningCode, WarningCodeEnum.ANNUAL_CALIBRATION);
            warningStatus.LampPowerForColorIsLow = DetermineWarningStatus(warningStatus.LampPowerForColorIsLow, warningCode, WarningCodeEnum.LAMP_FOR_COLOR);
            warningStatus.LampPowerForGlossIsLow = DetermineWarningStatus(warningStatus.LampPowerForGlossIsLow, warningCode, WarningCodeEnum.LAMP_FOR_GLOSS);
            warningStatus.SpecifiedReflectanceOver = DetermineWarningStatus(warningStatus.SpecifiedReflectanceOver, warningCode, WarningCodeEnum.OUT_OF_COLORRANGE);
            warningStatus.OutOfGlossRange = DetermineWarningStatus(warningStatus.OutOfGlossRange, warningCode, WarningCodeEnum.OUT_OF_GLOSSRANGE);
            warningStatus.PreWavelengthCorrection = DetermineWarningStatus(warningStatus.PreWavelengthCorrection, warningCode, WarningCodeEnum.PRE_WAVELENGTH_CORRECTION);
            warningStatus.WavelengthCorrection = DetermineWarningStatus(warningStatus.WavelengthCorrection, warningCode, WarningCodeEnum.WAVELENGTH_CORRECTION);
            warningStatus.LampForDiagnosis = DetermineWarningStatus(warningStatus.LampForDiagnosis, warningCode, WarningCodeEnum.LAMP_FOR_DIAGNOSIS);
            warningStatus.InsufficientLampForDiagnosis = DetermineWarningStatus(warningStatus.InsufficientLampForDiagnosis, warningCode, WarningCodeEnum.INSUF_LAMP_FOR_DIAGNOSIS);
            warningStatus.OutOfTemperatureRangeForDiagnosis = DetermineWarningStatus(warningStatus.OutOfTemperatureRangeForDiagnosis, warningCode, WarningCodeEnum.OUT_OF_TEMP_FOR_DIAGNOSIS);
            warningStatus.OutOfCorrectionRangeForDiagnosis = DetermineWarningStatus(warningStatus.OutOfCorrectionRangeForDiagnosis, warningCode, WarningCodeEnum.OUT_OF_CORR_FOR_DIAGNOSIS);
            warningStatus.TemperatureInappropriate = DetermineWarningStatus(warningStatus.TemperatureInappropriate, warningCode, WarningCodeEnum.TEMPERATURE_INAPPROPRIATE);
            warningStatus.EnvironmentInappropriate = DetermineWarningStatus(warningStatus.EnvironmentInappropriate, warningCode, WarningCodeEnum.ENVIRONMENT_INAPPROPRIATE);
        }

        private SensorWarning DetermineWarningStatus(SensorWarning sensorWarning, int warningCode, WarningCodeEnum warningCodeEnum)
        {
            // NotAvailable takes precedence over the bitmask, so a feature marked unsupported
            // never shows a warning.
            if (sensorWarning == SensorWarning.NotAvailable)
                return sensorWarning;

            // Any overlapping bit counts: if the enum value were 4 and the code 5, the AND gives 4
            // and the result is Warning.
            if ((warningCode & (int)warningCodeEnum) != 0)
                return SensorWarning.Warning;

            return SensorWarning.NoWarning;
        }

        private DateTime ConvertCMMISDKDateTimeToDateTime(CMMISDK_DateTime dateTime)
        {
            // The DateTime constructor throws ArgumentOutOfRangeException for invalid fields, such
            // as month 0 in an all-zero struct. The result has DateTimeKind.Unspecified.
            return new DateTime(
                dateTime.year,
                dateTime.month,
                dateTime.day,
                dateTime.hour,
                dateTime.minute,
                dateTime.second
            );
        }

        private bool IsWarning(int warningCode, WarningCodeEnum warningCodeEnum)
        {
            return (warningCode & (int)warningCodeEnum) == (int)warningCodeEnum;
        }

        private ResultCodeEnum SetTargetProtect(_CMMISDK_OnOff onOff)
        {
            // Called without a class prefix through the static import of CMMISDK_API.
            int result = CMMISDK_SetTargetProtect(_instrumentNo, (int)onOff);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        private _CMMISDK_DataType[] GetDataTypeList(_CMMISDK_MeasMode measMode)
        {
            _CMMISDK_DataType[] ret;
            // Color-and-gloss yields spectral data first, then gloss. Any other mode yields an
            // empty array, so a loop over the result does nothing.
            if (measMode == _CMMISDK_MeasMode.MEASMODE_COLORANDGLOSS)
            {
                ret = new _CMMISDK_DataType[] { _CMMISDK_DataType.DATATYPE_SPEC, _CMMISDK_DataType.DATATYPE_GLOSS };
            }
            else if (measMode == _CMMISDK_MeasMode.MEASMODE_COLORONLY)
            {
                ret = new _CMMISDK_DataType[] { _CMMISDK_DataType.DATATYPE_SPEC };
            }
            else if (measMode == _CMMISDK_MeasMode.MEASMODE_GLOSSONLY)
            {
                ret = new _CMMISDK_DataType[] { _CMMISDK_DataType.DATATYPE_GLOSS };
            }
            else
            {
                ret = new _CMMISDK_DataType[] { };
            }
            return ret;
        }

        /// <summary>
        /// プリミティブ型の配列を二次元配列に変換
        /// Buffer.BlockCopyを使用しているため、入力配列がプリミティブ型以外なら例外となる
        /// </summary>
        /// <param name="src"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private T[,] ToTwoDimensionalPrimitives<T>(T[] src, int width, int height)
        {
            // Fills the result in row-major order: src[i] lands at [i / width, i % width], so with
            // width 3 and height 2, index 4 goes to [1,1]. A shorter src leaves the remaining
            // cells at default(T), and extra src elements are ignored.
            var result = new T[height, width];
            var copyLength = width * height;
            copyLength = src.Length < copyLength ? src.Length : copyLength;
            var typeSize = Marshal.SizeOf(typeof(T));
            // Buffer.BlockCopy counts bytes, so the element count is scaled by the marshalled size
            // of T.
            Buffer.BlockCopy(src, 0, result, 0, copyLength * typeSize);

            return result;
        }

        private string GetString(byte[] bytes)
        {
            // Removes every zero byte, not just a trailing terminator, so {41,00,42} decodes to
            // "AB" here but to "A" in StringFromByteArray. ENCODING decides how the remaining
            // bytes are read.
            return ENCODING.GetString(bytes.Where(b => b > 0).ToArray());
        }

        private ResultCodeEnum SelectMaxResultCode(params ResultCodeEnum[] resultCodeArray)
        {
            // Picks the largest numeric enum value. An empty argument list makes Max throw
            // InvalidOperationException.
            return resultCodeArray.Max();
        }

        /// <summary>
        /// Execute the action with {actionName} action.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="callerMethodName"></param>
        private void Execute(Action action, [CallerMemberName] string callerMethodName = "")
        {
            bool isLogging = false;
            Action<string> logger = (msg) =>
            {
                if (!isLogging) { return; }
            };

            logger("TRY");
            // A bare throw rethrows with the original stack trace kept, and the finally step runs
            // on both the normal and the exception path.
            try
            {
                action();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                logger("FINALLY");
            }
        }
        #endregion

        #region private static methods in this class
        /// <summary>
        /// Static, and it addresses instrument number 0 rather than _instrumentNo, so it can run
        /// without a connected adaptor instance.
        /// </summary>
        public static ResultCodeEnum SetOfflineMode(_CMMISDK_OnOff inOfflineMode)
        {
            TheLogger.AnalyseDebug("start", "SetOfflineMode");
            int result = CMMISDK_JIG_API.CMMISDK_SetOfflineMode(0, (int)inOfflineMode);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }
        #endregion

        /// <summary>
        /// SetWarning and SetErrorCode pass the code through unchanged; only the command's own
        /// result is checked, not what the code means.
        /// </summary>
        public ResultCodeEnum SetWarning(int inCode)
        {
            var res = CMMISDK_JIG_API.CMMISDK_SetWarning(_instrumentNo, inCode);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }

        public ResultCodeEnum SetErrorCode(int inCode)
        {
            var res = CMMISDK_JIG_API.CMMISDK_SetErrorCode(_instrumentNo, inCode);
            ThrowExceptionIfCommandIsFailed(res);
            return (ResultCodeEnum)res;
        }
    }
}
