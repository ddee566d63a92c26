/*
 * Measurement modes, numbered from None as 0 to Liquid as 4.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorMeasModeEnum
    {
        None,
        Reflectance,
        Transmittance,
        PetriDish,
        Liquid
    }
}
