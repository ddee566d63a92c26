namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 指標閾値設定用列挙変数
    /// </summary>
    public enum ValidValuesParameter
    {
        /// <summary>
        /// 明度指標 L*
        /// </summary>
        Lab,

        /// <summary>
        /// 肌色色差値 θab
        /// </summary>
        HueValue,

        /// <summary>
        /// シミ指標値 MX
        /// </summary>
        HbMelanin,
    }
}
