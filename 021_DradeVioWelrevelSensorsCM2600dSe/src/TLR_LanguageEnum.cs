/*
 * Six language codes in listed order, from English at 0 to Italian at 5.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal enum TLR_LanguageEnum : int
    {
        English,
        Japanese,
        German,
        French,
        Spanish,
        Italian
    }
}
