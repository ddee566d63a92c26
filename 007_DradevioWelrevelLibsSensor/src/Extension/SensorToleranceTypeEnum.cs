#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Type
    /// </summary>
    public enum SensorToleranceTypeEnum
    {
        /// <summary>
        /// Implicit values; the multi-angle members are ordered by side, then by angle.
        /// </summary>
        NONE,                       // Undefined
        SpecularComponent_SCI,      // SCI
        SpecularComponent_SCE,      // SCE
        Physical,                   // Physical
        MultiAngle_m15_Left,        // -15°(Left)
        MultiAngle_15_Left,         //  15°(Left)
        MultiAngle_25_Left,         //  25°(Left)
        MultiAngle_45_Left,         //  45°(Left)
        MultiAngle_75_Left,         //  75°(Left)
        MultiAngle_110_Left,        // 110°(Left)
        MultiAngle_m15_Right,       // -15°(Right)
        MultiAngle_15_Right,        //  15°(Right)
        MultiAngle_25_Right,        //  25°(Right)
        MultiAngle_45_Right,        //  45°(Right)
        MultiAngle_75_Right,        //  75°(Right)
        MultiAngle_110_Right,       // 110°(Right)
        MultiAngle_m15_DP,          // -15°(DP)
        MultiAngle_15_DP,           //  15°(DP)
        MultiAngle_25_DP,           //  25°(DP)
        MultiAngle_45_DP,           //  45°(DP)
        MultiAngle_75_DP,           //  75°(DP)
        MultiAngle_110_DP,          // 110°(DP)
        SpecularIncludingExcluded,  // SCI+SCE
    }
}
