namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定面積Enum
    /// </summary>
    public enum SkinMeasurementAreaEnum : int
    {
        /// <summary>
        /// φ4mm
        /// </summary>
        MAV = 0,

        /// <summary>
        /// φ8mm
        /// </summary>
        SAV,
    }
}
