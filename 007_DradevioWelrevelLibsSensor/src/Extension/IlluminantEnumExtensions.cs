/*
 * Converts the core IlluminantEnum used for color calculation into the SensorIlluminantEnum passed
 * to the sensor, using one switch over a None fallback. Each listed value maps to the sensor value
 * of the same name, except USER, which always becomes USER1. Any IlluminantEnum value without a
 * case returns None rather than throwing.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// IlluminantEnumの値を、うまく変換しつつお渡しするExtensionメソッドクラス
    /// </summary>
    public static class IlluminantEnumExtensions
    {
        /// <summary>
        /// 測色時iluuminantの値(CMMCalculator.Illuminant)(IlluminantEnum)を、
        /// 測色時に指定するSensorIlluminantEnumの値に変換する
        /// </summary>
        /// <param name="e">IlluminantEnum値</param>
        /// <returns>SensorIlluminantEnum値</returns>
        public static SensorIlluminantEnum ConvertToIlluminantEnum(this IlluminantEnum e)
        {
            // None is the fallback, so any input with no case below leaves this value in place and
            // the method returns None instead of throwing.
            var newEnum = SensorIlluminantEnum.None;
            switch (e)
            {
                case IlluminantEnum.A:
                    newEnum = SensorIlluminantEnum.A;
                    break;
                case IlluminantEnum.C:
                    newEnum = SensorIlluminantEnum.C;
                    break;
                case IlluminantEnum.D50:
                    newEnum = SensorIlluminantEnum.D50;
                    break;
                case IlluminantEnum.D65:
                    newEnum = SensorIlluminantEnum.D65;
                    break;
                case IlluminantEnum.ID50:
                    newEnum = SensorIlluminantEnum.ID50;
                    break;
                case IlluminantEnum.ID65:
                    newEnum = SensorIlluminantEnum.ID65;
                    break;
                case IlluminantEnum.F2:
                    newEnum = SensorIlluminantEnum.F2;
                    break;
                case IlluminantEnum.F6:
                    newEnum = SensorIlluminantEnum.F6;
                    break;
                case IlluminantEnum.F7:
                    newEnum = SensorIlluminantEnum.F7;
                    break;
                case IlluminantEnum.F8:
                    newEnum = SensorIlluminantEnum.F8;
                    break;
                case IlluminantEnum.F10:
                    newEnum = SensorIlluminantEnum.F10;
                    break;
                case IlluminantEnum.F11:
                    newEnum = SensorIlluminantEnum.F11;
                    break;
                case IlluminantEnum.F12:
                    newEnum = SensorIlluminantEnum.F12;
                    break;
                // The core enum has one USER value while the sensor enum has USER1, USER2 and
                // USER3, so this direction always picks USER1.
                // SensorIlluminantEnumExtensions.ConvertToIlluminantEnum maps all three slots back
                // to USER. A sensor USER3 converted to the core enum and back therefore comes out
                // as USER1.
                case IlluminantEnum.USER:
                    newEnum = SensorIlluminantEnum.USER1;
                    break;
                // NONE has an explicit case, but it gives the same result as the fallback set
                // before the switch.
                case IlluminantEnum.NONE:
                    newEnum = SensorIlluminantEnum.None;
                    break;
                case IlluminantEnum.LEDB1:
                    newEnum = SensorIlluminantEnum.LEDB1;
                    break;
                case IlluminantEnum.LEDB2:
                    newEnum = SensorIlluminantEnum.LEDB2;
                    break;
                case IlluminantEnum.LEDB3:
                    newEnum = SensorIlluminantEnum.LEDB3;
                    break;
                case IlluminantEnum.LEDB4:
                    newEnum = SensorIlluminantEnum.LEDB4;
                    break;
                case IlluminantEnum.LEDB5:
                    newEnum = SensorIlluminantEnum.LEDB5;
                    break;
                case IlluminantEnum.LEDBH1:
                    newEnum = SensorIlluminantEnum.LEDBH1;
                    break;
                case IlluminantEnum.LEDRGB1:
                    newEnum = SensorIlluminantEnum.LEDRGB1;
                    break;
                case IlluminantEnum.LEDV1:
                    newEnum = SensorIlluminantEnum.LEDV1;
                    break;
                case IlluminantEnum.LEDV2:
                    newEnum = SensorIlluminantEnum.LEDV2;
                    break;
            }
            // The result is whichever case assigned newEnum last, or the None fallback when no
            // case matched.
            return newEnum;
        }
    }
}
