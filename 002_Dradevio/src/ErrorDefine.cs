/*
 * Defines the numeric result codes exchanged with the SDK, a set of warning strings, and two
 * checks that classify a code as success. ErrorDefineCode and ErrorType reuse these constants as
 * enum values, so after a cast to int their members compare equal to raw SDK codes.
 */
namespace Dradevio
{
    public class ErrorDefine
    {
        public const int KmSuccess = 0;
        public const int KmErNoConnect = 10;
        public const int KmErInvalidParameter = 25;
        public const int KmErCannotCommand = 30;
        public const int KmErNoData = 45;
        public const int KmErDataProtected = 46;
        public const int KmErOutOfRangeValue = 50;
        public const int KmErConnectFailed = 100;
        public const int KmErDevice = 110;
        public const int KmErAd = 111;
        public const int KmErCharge = 112;
        public const int KmErFlash = 113;
        public const int KmErFinder = 114;
        public const int KmErCalculation = 115;
        public const int KmErCamera = 116;
        public const int KmErMeasuring = 117;
        public const int KmErMotorDriving = 118;
        public const int KmErMask = 119;
        public const int KmErCalibration = 120;
        public const int KmErCalibrationRequired = 130;
        public const int KmErNoCalibrationData = 131;
        public const int KmErTiltDetection = 140;
        public const int KmErNotUse = 170;
        public const int KmErDisagreeCond = 171;
        public const int KmErUvAdjust = 172;
        public const int KmErChangedArea = 173;
        public const int KmErUSBModuleNone = 174;
        public const int KmErPointerPos = 175;
        public const int KmErSubSystem = 176;
        public const int KmErBattery = 180;
        public const int KmErMemory = 181;
        public const int KmErMotor = 182;
        public const int KmErNotSupported = 190;
        public const int KmErCalculateColor = 195;
        public const int KmErCalculateCoef = 196;
        public const int KmErUuid = 198;
        public const int KmEr = 200;

        /// <summary>
        /// Each WR constant's value is its own name, from "WR1" through "WR22".
        /// </summary>
        public const string WR1 = "WR1";
        public const string WR2 = "WR2";
        public const string WR3 = "WR3";
        public const string WR4 = "WR4";
        public const string WR5 = "WR5";
        public const string WR6 = "WR6";
        public const string WR7 = "WR7";
        public const string WR8 = "WR8";
        public const string WR9 = "WR9";
        public const string WR10 = "WR10";
        public const string WR11 = "WR11";
        public const string WR12 = "WR12";
        public const string WR13 = "WR13";
        public const string WR14 = "WR14";
        public const string WR15 = "WR15";
        public const string WR16 = "WR16";
        public const string WR17 = "WR17";
        public const string WR18 = "WR18";
        public const string WR19 = "WR19";
        public const string WR20 = "WR20";
        public const string WR21 = "WR21";
        public const string WR22 = "WR22";

        /// <summary>
        /// Codes 0 and 1 both count as normal, though only 0 has a named constant. Every other
        /// value, negatives included, fails this test.
        /// </summary>
        public static bool IsNormalCode(int code)
        {
            return code == KmSuccess || code == 1;
        }
        /// <summary>
        /// Widens the normal set by KmErNoData (45), so IsNormalOrNoDataCode(45) is true while
        /// IsNormalCode(45) is false. Callers use it where an empty result should not count as a
        /// failure.
        /// </summary>
        public static bool IsNormalOrNoDataCode(int code)
        {
            return IsNormalCode(code) || code == KmErNoData;
        }
    }
}

namespace Dradevio
{
    /// <summary>
    /// Result codes the facade itself sets before or instead of an SDK call.
    /// </summary>
    public enum ErrorDefineCode
    {
        /// <summary>
        /// Member values come straight from ErrorDefine. ERROR_LIGHTSOURCE_NOT_ACQUIRED is 45, the
        /// same as KmErNoData, so its int form passes IsNormalOrNoDataCode but not IsNormalCode.
        /// </summary>
        SUCCESS = ErrorDefine.KmSuccess,
        ERROR_PARAMREGALITY = ErrorDefine.KmErInvalidParameter,
        ERROR_LIGHTSOURCE_NOT_ACQUIRED = ErrorDefine.KmErNoData,
        ERROR_MEASCOND_MISMATCH = ErrorDefine.KmErDisagreeCond,
    }

    /// <summary>
    /// Result codes for a rejected argument or an instrument model the call does not support.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// This member shares the value 25 with ErrorDefineCode.ERROR_PARAMREGALITY, so the two
        /// cannot be told apart once converted to int. ERR_INVALID_MODEL is 190.
        /// </summary>
        ERR_INVALIID_PARAM = ErrorDefine.KmErInvalidParameter,
        ERR_INVALID_MODEL = ErrorDefine.KmErNotSupported,
    }
}
