/*
 * Converts SensorObserverEnum back to the core ObserverEnum, the reverse of
 * ObserverEnumExtensions. Deg2 and Deg10 map by name.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Visionのobserver情報と、Hathorのobserver情報を、
    /// 変換を行うExtensionメソッドクラス
    /// </summary>
    public static class SensorObserverEnumExtensions
    {
        /// <summary>
        /// _CMMISDK_ObserverからObserverEnumに変換する
        /// 変換できない値がある場合はObserverEnumの既定値を返す
        /// </summary>
        /// <param name="e">_CMMISDK_Observer値</param>
        /// <returns>ObserverEnum値</returns>
        public static ObserverEnum ConvertToObserverEnum(this SensorObserverEnum e)
        {
            // An unlisted input returns default(ObserverEnum), the enum's zero value.
            // ObserverEnumExtensions falls back to Deg2 in the other direction, so a round trip of
            // an unlisted value need not return to its start.
            var newEnum = default(ObserverEnum);
            switch (e)
            {
                case SensorObserverEnum.Deg2:
                    newEnum = ObserverEnum.Deg2;
                    break;
                case SensorObserverEnum.Deg10:
                    newEnum = ObserverEnum.Deg10;
                    break;
                default:
                    break;
            }
            return newEnum;
        }
    }
}
