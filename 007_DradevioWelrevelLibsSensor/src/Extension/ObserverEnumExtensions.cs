/*
 * Converts the core ObserverEnum to SensorObserverEnum. Deg2 and Deg10 map by name, and every
 * other value falls back to Deg2.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// _CMMISDK_Observer値(ObserverEnum)のExtensionメソッドクラス
    /// </summary>
    public static class ObserverEnumExtensions
    {
        /// <summary>
        /// ObserverEnumから_CMMISDK_Observerに変換する
        /// 変換できない値がある場合はDeg2を返す
        /// </summary>
        /// <param name="e">ObserverEnum値</param>
        /// <returns>_CMMISDK_Observer値</returns>
        public static SensorObserverEnum ConvertToObserverEnum(this ObserverEnum e)
        {
            // Deg2 is the fallback for any value without a case. SensorObserverEnumExtensions
            // instead falls back to default(ObserverEnum), so the two directions use different
            // fallbacks.
            var newEnum = SensorObserverEnum.Deg2;
            switch (e)
            {
                case ObserverEnum.Deg2:
                    newEnum = SensorObserverEnum.Deg2;
                    break;
                case ObserverEnum.Deg10:
                    newEnum = SensorObserverEnum.Deg10;
                    break;
            }
            return newEnum;
        }
    }
}
