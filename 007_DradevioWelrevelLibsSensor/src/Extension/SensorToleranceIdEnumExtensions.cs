/*
 * Builds a ListItemCode for a sensor tolerance ID. The sensor enums are first cast to the SDK's
 * tolerance, observer and illuminant enums, and the SDK's ConvertToListItemCode is asked for the
 * code. The switch then replaces that code with a fixed one for the six 99-series IDs, so for
 * those IDs the observer and illuminant have no effect.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// センサ色差式名のExtensionメソッドクラス
    /// </summary>
    public static class SensorToleranceIdEnumExtensions
    {
        /// <summary>
        /// ListItemCodeを作成
        /// observer, ill ⇒ CMMISDK_ToleranceId.ConvertToListItemCode
        /// </summary>
        /// <param name="toleranceId">toleranceId</param>
        /// <param name="observer">observer</param>
        /// <param name="illuminant">illuminant</param>
        /// <returns>ListItemCode</returns>
        public static ListItemCode ConvertToListItemCode(this SensorToleranceIdEnum toleranceId, SensorObserverEnum observer, SensorIlluminantEnum illuminant)
        {
            // This initial value is overwritten on the next line and never returned.
            var listItemCode = (ListItemCode)0;
            // These are plain numeric casts between enum types, so they rely on each sensor enum
            // sharing its underlying values with the matching SDK enum. The SDK call runs for
            // every input, including the 99-series IDs whose result is replaced below.
            listItemCode = ((Dradevio.CMMISDK.API._CMMISDK_ToleranceId)toleranceId).ConvertToListItemCode(
                (Dradevio.CMMISDK.API._CMMISDK_Observer)observer,
                (Dradevio.CMMISDK.API._CMMISDK_Illuminant)illuminant);

            // The switch runs after the SDK call, so its fixed codes win. Every other ID keeps the
            // SDK's result through the empty default branch.
            switch (toleranceId)
            {
                case SensorToleranceIdEnum.L99:
                    listItemCode = ListItemCode.Lab99_L99;
                    break;

                case SensorToleranceIdEnum.A99:
                    listItemCode = ListItemCode.Lab99_a99;
                    break;

                case SensorToleranceIdEnum.B99:
                    listItemCode = ListItemCode.Lab99_b99;
                    break;

                case SensorToleranceIdEnum.C99:
                    listItemCode = ListItemCode.LCh99_C99;
                    break;

                case SensorToleranceIdEnum.H99:
                    listItemCode = ListItemCode.LCh99_H99;
                    break;

                case SensorToleranceIdEnum.DE99:
                    listItemCode = ListItemCode.Delta_E99;
                    break;

                default:
                    break;
            }

            return listItemCode;
        }
    }
}
