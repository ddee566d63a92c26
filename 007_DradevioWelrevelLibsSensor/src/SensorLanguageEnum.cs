/*
 * Unknown takes value 0, so an unset field reads as Unknown, and the six languages follow from 1.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Sensor's language
    /// </summary>
    public enum SensorLanguageEnum
    {
        Unknown,
        English,
        Japanese,
        German,
        French,
        Spanish,
        Italian
    }
}
