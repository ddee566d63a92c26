/*
 * Converts a color space reported by the sensor into the app's ColorSpace value. Every listed
 * SensorColorSpaceEnum member maps to the ColorSpace member of matching meaning, and NONE maps to
 * ColorSpace.None. Any other value, such as a geometry-type value the sensor may return, yields
 * null instead of an exception, so callers must check for null.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// センサから取得したcolor spaeを、ColorSpaceに変換するExtensionメソッドクラス
    /// </summary>
    public static class SensorColorSpaceEnumExtensions
    {
        /// <summary>センサから取得したcolor spaeを、ColorSpaceに変換する
        /// 変換できない値がある場合はnullになる
        /// 　⇒途中で例外をスローしたいところだったが、Geoなどが返却されることがあった
        /// </summary>
        /// <returns>ColorSpace値</returns>
        /// <param name="e">_CMMISDK_ColorSpace値</param>
        public static ColorSpace ConvertToColorSpace(this SensorColorSpaceEnum e)
        {
            // Null is the result for any value with no case. This differs from ColorSpace.None,
            // which is returned only for NONE. A caller can therefore tell a sensor-reported
            // "none" apart from an unsupported value.
            ColorSpace getColorSpace = null;
            switch (e)
            {
                case SensorColorSpaceEnum.NONE:
                    getColorSpace = ColorSpace.None;
                    break;
                case SensorColorSpaceEnum.LAB:
                    getColorSpace = ColorSpace.Lab;
                    break;
                case SensorColorSpaceEnum.LCH:
                    getColorSpace = ColorSpace.LCh;
                    break;
                case SensorColorSpaceEnum.HLAB:
                    getColorSpace = ColorSpace.Hunter_Lab;
                    break;
                case SensorColorSpaceEnum.YXY:
                    getColorSpace = ColorSpace.Yxy;
                    break;
                case SensorColorSpaceEnum.XYZ:
                    getColorSpace = ColorSpace.XYZ;
                    break;
                // The two Munsell variants stay distinct, mapping to Munsell_C and Munsell_D65
                // respectively.
                case SensorColorSpaceEnum.MUNSELL_C:
                    getColorSpace = ColorSpace.Munsell_C;
                    break;
                case SensorColorSpaceEnum.MUNSELL_D65:
                    getColorSpace = ColorSpace.Munsell_D65;
                    break;
                case SensorColorSpaceEnum.GARDNER:
                    getColorSpace = ColorSpace.Gardner;
                    break;
                case SensorColorSpaceEnum.IODINE:
                    getColorSpace = ColorSpace.Iodine;
                    break;
                case SensorColorSpaceEnum.HAZEN_APHA:
                    getColorSpace = ColorSpace.Hazen_APHA;
                    break;
                case SensorColorSpaceEnum.PHAMA_EU:
                    getColorSpace = ColorSpace.Phama_EU;
                    break;
                case SensorColorSpaceEnum.US_PHAMA:
                    getColorSpace = ColorSpace.US_Phama;
                    break;
                // LAB99 and LCH99 map to their own ColorSpace members, separate from LAB and LCH.
                case SensorColorSpaceEnum.LAB99:
                    getColorSpace = ColorSpace.Lab99;
                    break;
                case SensorColorSpaceEnum.LCH99:
                    getColorSpace = ColorSpace.LCh99;
                    break;
                default:
                    // Geoなどが返却された場合、ColorSpaceはnullとする。
                    break;
            }
            // The result is either the mapped ColorSpace or null when the default branch was
            // taken.
            return getColorSpace;
        }
    }
}
