/*
 * Six codes 0 to 5 whose names and order match the geometry enums, from MavSciSce to SavSce.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TDR_SpecularComponentEnum : int
    {
        MavSciSce,
        MavSci,
        MavSce,
        SavSciSce,
        SavSci,
        SavSce
    }
}
