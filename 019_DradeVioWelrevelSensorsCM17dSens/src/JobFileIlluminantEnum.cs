namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing illuminant type.
    /// </summary>
    public enum JobFileIlluminantEnum
    {
        /// <summary>   
        /// None.
        /// </summary>
        None = 0,
        /// <summary>   
        /// Use illuminant A.
        /// </summary>
        A = 01,
        /// <summary>   
        /// Use illuminant C.
        /// </summary>
        C = 02,
        /// <summary>   
        /// Use illuminant D50.
        /// </summary>
        D50 = 03,
        /// <summary>   
        /// Use illuminant D65.
        /// </summary>
        D65 = 04,
        /// <summary>
        /// Use illuminant ID50.
        /// </summary>
        ID50 = 05,
        /// <summary>   
        /// Use illuminant ID65.
        /// </summary>
        ID65= 06,
        /// <summary>   
        /// Use illuminant F2.
        /// </summary>
        F2 = 07,
        /// <summary>   
        /// Use illuminant F6.
        /// </summary>
        F6 = 08,
        /// <summary>   
        /// Use illuminant F7.
        /// </summary>
        F7 = 09,
        /// <summary>   
        /// Use illuminant F8.
        /// </summary>
        F8 = 10,
        /// <summary>   
        /// Use illuminant F10.
        /// </summary>
        F10 = 11,
        /// <summary>   
        /// Use illuminant F11.
        /// </summary>
        F11 = 12,
        /// <summary>   
        /// Use illuminant F12.
        /// </summary>
        F12 = 13,
        /// <summary>   
        /// Use illuminant LEDB1.
        /// </summary>
        LEDB1 = 14,
        /// <summary>   
        /// Use illuminant LEDB2.
        /// </summary>
        LEDB2 = 15,
        /// <summary>   
        /// Use illuminant LEDB3.
        /// </summary>
        LEDB3 = 16,
        /// <summary>   
        /// Use illuminant LEDB4.
        /// </summary>
        LEDB4 = 17,
        /// <summary>   
        /// Use illuminant LEDB5.
        /// </summary>
        LEDB5 = 18,
        /// <summary>   
        /// Use illuminant LEDBH1.
        /// </summary>
        LEDBH1 = 19,
        /// <summary>   
        /// Use illuminant LEDRGB1.
        /// </summary>
        LEDRGB1 = 20,
        /// <summary>   
        /// Use illuminant LEDV1.
        /// </summary>
        LEDV1 = 21,
        /// <summary>   
        /// Use illuminant LEDV2.
        /// </summary>
        LEDV2 = 22,
        /// <summary>   
        /// Use illuminant USER1.
        /// </summary>
        USER1 = 23,
        /// <summary>   
        /// Use illuminant USER2.
        /// </summary>
        USER2 = 24,
        /// <summary>   
        /// Use illuminant USER3.
        /// </summary>
        USER3 = 25,
    }
}
