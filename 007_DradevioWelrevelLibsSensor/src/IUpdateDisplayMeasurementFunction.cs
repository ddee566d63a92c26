/*
 * Declares one call that takes a measurement condition to update the display.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface IUpdateDisplayMeasurementFunction
    {
        void UpdateDisplayMeasurementCondition(IMeasurementCondition condition);
    }
}
