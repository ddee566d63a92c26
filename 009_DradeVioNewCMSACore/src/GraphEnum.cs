namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// グラフ種類
    /// </summary>
    public enum GraphEnum
    {
        /// <summary>
        /// 心理量２軸グラフ３用"色相"
        /// </summary>
        Hue,

        /// <summary>
        /// 心理量２軸グラフ３用"メラニン/ヘモグロビン"
        /// </summary>
        Melanin,

        /// <summary>
        /// 心理量２軸グラフ３用"ITA平均"
        /// </summary>
        ITA,

        /// <summary>
        /// 心理量２軸グラフ"TwoAxisGraph1"
        /// </summary>
        TwoAxis1,

        /// <summary>
        /// 心理量２軸グラフ"TwoAxisGraph2"
        /// </summary>
        TwoAxis2,

        /// <summary>
        /// 心理量２軸グラフ"TwoAxisGraph3"
        /// </summary>
        TwoAxis3
    }
}
