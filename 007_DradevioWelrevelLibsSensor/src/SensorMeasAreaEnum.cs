/*
 * Measurement area sizes, with None as the default 0.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorMeasAreaEnum
    {
        None,
        LMAV,
        LAV,
        MAV,     // Ф23->Ф25
        SAV,     // Ф8
        USAV,    // Ф50
        XUSAV    // Ф50
    }
}
