/*
 * Target mode, with DefinedInCondition at 0 (the default) and LinkedToEachData at 1.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TLR_TargetModeEnum : int
    {
        DefinedInCondition,
        LinkedToEachData
    }
}
