namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Enum representing illuminant type.
    /// </summary>
    public enum JobFileTargetIlluminantEnum
    {
        /// <summary>   
        /// ILL_NONE.
        /// </summary>
        ILL_NONE = 0,
        /// <summary>   
        /// Use illuminant A.
        /// </summary>
        ILL_A = 1,
        /// <summary>   
        /// Use illuminant C.
        /// </summary>
        ILL_C = 2,
        /// <summary>   
        /// Use illuminant D50.
        /// </summary>
        ILL_D50 = 3,
        /// <summary>   
        /// Use illuminant D65.
        /// </summary>
        ILL_D65 = 4,
        /// <summary>   
        /// Use illuminant F2.
        /// </summary>
        ILL_F2 = 5,
        /// <summary>   
        /// Use illuminant F6.
        /// </summary>
        ILL_F6 = 6,
        /// <summary>   
        /// Use illuminant F7.
        /// </summary>
        ILL_F7 = 7,
        /// <summary>   
        /// Use illuminant F8.
        /// </summary>
        ILL_F8 = 8,
        /// <summary>   
        /// Use illuminant F10.
        /// </summary>
        ILL_F10 = 9,
        /// <summary>   
        /// Use illuminant F11.
        /// </summary>
        ILL_F11 = 10,
        /// <summary>   
        /// Use illuminant F12.
        /// </summary>
        ILL_F12 = 11,
        /// <summary>   
        /// Use illuminant ID50.
        /// </summary>
        ILL_ID50 = 15, 
        /// <summary>   
        /// Use illuminant ID65.
        /// </summary>
        ILL_ID65 = 16,
        /// <summary>   
        /// Use illuminant LEDB1.
        /// </summary>
        ILL_LEDB1 = 17,
        /// <summary>   
        /// Use illuminant LEDB2.
        /// </summary>
        ILL_LEDB2 = 18,
        /// <summary>   
        /// Use illuminant LEDB3.
        /// </summary>
        ILL_LEDB3 = 19,
        /// <summary>   
        /// Use illuminant LEDB4.
        /// </summary>
        ILL_LEDB4 = 20,
        /// <summary>   
        /// Use illuminant LEDB5.
        /// </summary>
        ILL_LEDB5 = 21,
        /// <summary>   
        /// Use illuminant LEDBH1.
        /// </summary>
        ILL_LEDBH1 = 22,
        /// <summary>   
        /// Use illuminant LEDRGB1.
        /// </summary>
        ILL_LEDRGB1 = 23,
        /// <summary>   
        /// Use illuminant LEDV1.
        /// </summary>
        ILL_LEDV1 = 24,
        /// <summary>   
        /// Use illuminant LEDV2.
        /// </summary>
        ILL_LEDV2 = 25,
        /// <summary>   
        /// Use illuminant USER1.
        /// </summary>
        ILL_USER01 = 26,
        /// <summary>   
        /// Use illuminant USER2.
        /// </summary>
        ILL_USER02 = 27,
        /// <summary>   
        /// Use illuminant USER3.
        /// </summary>
        ILL_USER03 = 28,
    }
}
