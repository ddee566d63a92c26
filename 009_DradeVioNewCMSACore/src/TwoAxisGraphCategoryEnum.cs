namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 2軸グラフ選択用列挙型
    /// </summary>
    public enum TwoAxisGraphCategoryEnum
    {
        /// <summary>
        /// 未指定
        /// </summary>
        None,

        /// <summary>
        /// a*-L*
        /// </summary>
        a_L,

        /// <summary>
        /// b*-L*
        /// </summary>
        b_L,

        /// <summary>
        /// a*-b*
        /// </summary>
        a_b,

        /// <summary>
        /// C*-L*
        /// </summary>
        C_L,

        /// <summary>
        /// h-L*
        /// </summary>
        h_L
    }
}
