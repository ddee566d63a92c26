/*
 * Three static checks that ask a DeviceVariation whether it matches one of the instrument-name
 * constants. Callers can branch on the connected model without comparing names themselves.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class CM700dDeviceVariationUtils
    {
        public static bool IsCM700d(DeviceVariation variation)
        {
            return variation.IsMatched(ConstantDefine.CM700dCommonDefine.CM_700D_INSTRUMENT_NAME);
        }
        public static bool IsCM600d(DeviceVariation variation)
        {
            return variation.IsMatched(ConstantDefine.CM700dCommonDefine.CM_600D_INSTRUMENT_NAME);
        }
        public static bool IsCM700dU(DeviceVariation variation)
        {
            return variation.IsMatched(ConstantDefine.CM700dCommonDefine.CM_700DU_INSTRUMENT_NAME);
        }
    }
}
