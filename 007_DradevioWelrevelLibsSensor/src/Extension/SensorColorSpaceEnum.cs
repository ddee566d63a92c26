#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Color space
    /// </summary>
    public enum SensorColorSpaceEnum
    {
        /// <summary>
        /// -1 marks undefined; the values from 0 up are the defined spaces.
        /// </summary>
        NONE = -1,      // Undefined
        LAB = 0,        // Lab
        LCH = 1,        // LCh
        HLAB = 2,       // Hunter Lab
        YXY = 3,        // Yxy
        XYZ = 4,        // XYZ
        MUNSELL_C = 5,  // Munsell(C)
        MUNSELL_D65 = 6,// Munsell(D65)
        GARDNER = 7,    // Gardner
        IODINE = 8,     // Iodine
        HAZEN_APHA = 9,     // Hazen
        PHAMA_EU = 10,      // Ph,Eur.
        US_PHAMA = 11,  // US,P
        LAB99 = 12,     // Lab99
        LCH99 = 13,     // LCh99
    }
}
