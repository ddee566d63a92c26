/*
 * A TargetBuilder that only hands a CM2600dDataBuilder to its base constructor.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2600dTargetBuilder : TargetBuilder
    {
        public CM2600dTargetBuilder(CM2600dDataBuilder builder) : base(builder)
        {
        }
    }
}
