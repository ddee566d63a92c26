/*
 * Same seven parameter positions as GGR_GanzParameterIndex, with INDEX_MAX at 7.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum GGS_GanzParameterIndex : int
    {
        INDEX_D,
        INDEX_P,
        INDEX_Q,
        INDEX_C,
        INDEX_m,
        INDEX_n,
        INDEX_k,
        INDEX_MAX
    }
}
