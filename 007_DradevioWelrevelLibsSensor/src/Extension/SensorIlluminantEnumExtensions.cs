/*
 * Converts illuminants along the sensor chain. ConvertToSensorIlluminantEnum maps the SDK's
 * _CMMISDK_Illuminant values to SensorIlluminantEnum. ConvertToIlluminantEnum maps
 * SensorIlluminantEnum to the core IlluminantEnum. Both start from a fallback that the switch
 * overwrites, so unlisted inputs return that fallback and never throw. The second method folds the
 * sensor's three user-illuminant slots into the single core USER value. That loses which slot was
 * used, and IlluminantEnumExtensions maps USER back only to USER1.
 */
using DradeVio.Welrevel.Libs.Core;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// _CMMISDK_Illuminantの値を、うまく変換しつつお渡しするExtensionメソッドクラス
    /// </summary>
    public static class SensorIlluminantEnumExtensions
    {
        /// <summary>
        /// _CMMISDK_Illuminant値からIlluminantEnum値に変換する
        /// 参照系と関係ない値については SensorIlluminantEnum.Noneにて返却
        /// </summary>
        /// <param name="e">_CMMISDK_Illuminat値</param>
        /// <returns>IlluminantEnum値</returns>
        public static SensorIlluminantEnum ConvertToSensorIlluminantEnum(this _CMMISDK_Illuminant e)
        {
            // Any SDK illuminant with no case below, handled by the empty default branch, returns
            // None.
            var newEnum = SensorIlluminantEnum.None;
            switch (e)
            {
                case _CMMISDK_Illuminant.ILL_A:
                    newEnum = SensorIlluminantEnum.A;
                    break;
                case _CMMISDK_Illuminant.ILL_C:
                    newEnum = SensorIlluminantEnum.C;
                    break;
                case _CMMISDK_Illuminant.ILL_D50:
                    newEnum = SensorIlluminantEnum.D50;
                    break;
                case _CMMISDK_Illuminant.ILL_D65:
                    newEnum = SensorIlluminantEnum.D65;
                    break;
                case _CMMISDK_Illuminant.ILL_ID50:
                    newEnum = SensorIlluminantEnum.ID50;
                    break;
                case _CMMISDK_Illuminant.ILL_ID65:
                    newEnum = SensorIlluminantEnum.ID65;
                    break;
                case _CMMISDK_Illuminant.ILL_F2:
                    newEnum = SensorIlluminantEnum.F2;
                    break;
                case _CMMISDK_Illuminant.ILL_F6:
                    newEnum = SensorIlluminantEnum.F6;
                    break;
                case _CMMISDK_Illuminant.ILL_F7:
                    newEnum = SensorIlluminantEnum.F7;
                    break;
                case _CMMISDK_Illuminant.ILL_F8:
                    newEnum = SensorIlluminantEnum.F8;
                    break;
                case _CMMISDK_Illuminant.ILL_F10:
                    newEnum = SensorIlluminantEnum.F10;
                    break;
                case _CMMISDK_Illuminant.ILL_F11:
                    newEnum = SensorIlluminantEnum.F11;
                    break;
                case _CMMISDK_Illuminant.ILL_F12:
                    newEnum = SensorIlluminantEnum.F12;
                    break;
                // Here each SDK user slot keeps its own sensor value: ILL_USER1 gives USER1, and
                // ILL_USER2 and ILL_USER3 below give USER2 and USER3.
                case _CMMISDK_Illuminant.ILL_USER1:
                    newEnum = SensorIlluminantEnum.USER1;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_B1:
                    newEnum = SensorIlluminantEnum.LEDB1;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_B2:
                    newEnum = SensorIlluminantEnum.LEDB2;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_B3:
                    newEnum = SensorIlluminantEnum.LEDB3;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_B4:
                    newEnum = SensorIlluminantEnum.LEDB4;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_B5:
                    newEnum = SensorIlluminantEnum.LEDB5;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_BH1:
                    newEnum = SensorIlluminantEnum.LEDBH1;
                    break;
                // The SDK's ILL_LED_ names map to sensor LED names without the inner underscore;
                // for example, ILL_LED_RGB1 becomes LEDRGB1.
                case _CMMISDK_Illuminant.ILL_LED_RGB1:
                    newEnum = SensorIlluminantEnum.LEDRGB1;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_V1:
                    newEnum = SensorIlluminantEnum.LEDV1;
                    break;
                case _CMMISDK_Illuminant.ILL_LED_V2:
                    newEnum = SensorIlluminantEnum.LEDV2;
                    break;
                case _CMMISDK_Illuminant.ILL_USER2:
                    newEnum = SensorIlluminantEnum.USER2;
                    break;
                case _CMMISDK_Illuminant.ILL_USER3:
                    newEnum= SensorIlluminantEnum.USER3;
                    break;
                // This empty default leaves the None fallback as the result.
                default:
                    break;
            }
            return newEnum;
        }

        /// <summary>
        /// CMMCalculator.Illuminant値(IlluminantEnum)Extensionメソッドクラス
        /// SensorIlluminantEnumからIlluminantEnumに変換する
        /// 変換できない値がある場合は、IlluminantEnum.Noneを返す
        /// </summary>
        /// <param name="e">SensorIlluminantEnum値</param>
        /// <returns>IlluminantEnum値</returns>
        public static IlluminantEnum ConvertToIlluminantEnum(this SensorIlluminantEnum e)
        {
            // The fallback is the enum's zero value written as a cast, not a named member. Any
            // input without a case returns whichever IlluminantEnum member has the value 0.
            // SensorIlluminantEnum.None is one such input, since it has no case below.
            var newEnum = (IlluminantEnum)0;
            switch (e)
            {
                case SensorIlluminantEnum.A:
                    newEnum = IlluminantEnum.A;
                    break;
                case SensorIlluminantEnum.C:
                    newEnum = IlluminantEnum.C;
                    break;
                case SensorIlluminantEnum.D50:
                    newEnum = IlluminantEnum.D50;
                    break;
                case SensorIlluminantEnum.D65:
                    newEnum = IlluminantEnum.D65;
                    break;
                case SensorIlluminantEnum.ID50:
                    newEnum = IlluminantEnum.ID50;
                    break;
                case SensorIlluminantEnum.ID65:
                    newEnum = IlluminantEnum.ID65;
                    break;
                case SensorIlluminantEnum.F2:
                    newEnum = IlluminantEnum.F2;
                    break;
                case SensorIlluminantEnum.F6:
                    newEnum = IlluminantEnum.F6;
                    break;
                case SensorIlluminantEnum.F7:
                    newEnum = IlluminantEnum.F7;
                    break;
                case SensorIlluminantEnum.F8:
                    newEnum = IlluminantEnum.F8;
                    break;
                case SensorIlluminantEnum.F10:
                    newEnum = IlluminantEnum.F10;
                    break;
                case SensorIlluminantEnum.F11:
                    newEnum = IlluminantEnum.F11;
                    break;
                case SensorIlluminantEnum.F12:
                    newEnum = IlluminantEnum.F12;
                    break;
                // USER1, USER2 and USER3 all map to the single core USER. Example: a sensor USER3
                // becomes USER here, and IlluminantEnumExtensions then turns it into USER1.
                case SensorIlluminantEnum.USER1:
                    newEnum = IlluminantEnum.USER;
                    break;
                case SensorIlluminantEnum.LEDB1:
                    newEnum = IlluminantEnum.LEDB1;
                    break;
                case SensorIlluminantEnum.LEDB2:
                    newEnum = IlluminantEnum.LEDB2;
                    break;
                case SensorIlluminantEnum.LEDB3:
                    newEnum = IlluminantEnum.LEDB3;
                    break;
                case SensorIlluminantEnum.LEDB4:
                    newEnum = IlluminantEnum.LEDB4;
                    break;
                case SensorIlluminantEnum.LEDB5:
                    newEnum = IlluminantEnum.LEDB5;
                    break;
                case SensorIlluminantEnum.LEDBH1:
                    newEnum = IlluminantEnum.LEDBH1;
                    break;
                case SensorIlluminantEnum.LEDRGB1:
                    newEnum = IlluminantEnum.LEDRGB1;
                    break;
                case SensorIlluminantEnum.LEDV1:
                    newEnum = IlluminantEnum.LEDV1;
                    break;
                case SensorIlluminantEnum.LEDV2:
                    newEnum = IlluminantEnum.LEDV2;
                    break;
                // USER2 and USER3 collapse into USER just as USER1 does, so the core enum cannot
                // record the slot.
                case SensorIlluminantEnum.USER2:
                    newEnum = IlluminantEnum.USER;
                    break;
                case SensorIlluminantEnum.USER3:
                    newEnum = IlluminantEnum.USER;
                    break;
            }
            // The result is the mapped core value or the zero-valued fallback.
            return newEnum;
        }
    }
}
