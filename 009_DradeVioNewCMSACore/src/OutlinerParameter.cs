namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 外れ値判定パラメータ列挙型
    /// </summary>
    public enum OutlinerParameter
    {
        /// <summary>
        /// 肌色色差値 θab
        /// </summary>
        HueValue,

        /// <summary>
        /// シミ指標値 MX
        /// </summary>
        HbMelanin,

        /// <summary>
        /// 数値 L*
        /// </summary>
        Lab
    }
}
