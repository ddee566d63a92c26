#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Illuminant
    /// </summary>
    public enum SensorIlluminantEnum
    {
        /// <summary>
        /// Implicit values start at 0 with None, so inserting a member shifts every later
        /// illuminant.
        /// </summary>
        None,         // No setting value
        A,            // A
        C,            // C
        D50,          // D50
        D65,          // D65
        ID50,         // ID50
        ID65,         // ID65
        F2,           // F2
        F6,           // F6
        F7,           // F7
        F8,           // F8
        F10,          // F10
        F11,          // F11
        F12,          // F12
        USER1,        // User Illuminant
        LEDB1,        // LED-B1
        LEDB2,        // LED-B2
        LEDB3,        // LED-B3
        LEDB4,        // LED-B4
        LEDB5,        // LED-B5
        LEDBH1,       // LED-BH1
        LEDRGB1,      // LED-RGB1
        LEDV1,        // LED-V1
        LEDV2,        // LED-V2
		USER2,        // User Illuminant2
		USER3,        // User Illuminant3
    }
}
