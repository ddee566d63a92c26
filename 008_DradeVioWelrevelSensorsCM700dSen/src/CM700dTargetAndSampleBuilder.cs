/*
 * Thin subclasses of TargetBuilder and SampleBuilder that only accept a CM700dDataBuilder and pass
 * it to the base constructor. They add no behaviour of their own, so everything they build comes
 * from their base classes.
 */
using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Libs.Core.CalibrationHistory;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM700dのターゲットデータをビルドするクラス。
    /// </summary>
    public class CM700dTargetBuilder : TargetBuilder
    {
        public CM700dTargetBuilder(CM700dDataBuilder builder)
            : base(builder)
        {
        }
    }

    /// <summary>
    /// CM700dのサンプルデータをビルドするクラス。
    /// </summary>
    public class CM700dSampleBuilder : SampleBuilder
    {
        public CM700dSampleBuilder(CM700dDataBuilder builder)
            : base(builder)
        {
        }
    }

}
