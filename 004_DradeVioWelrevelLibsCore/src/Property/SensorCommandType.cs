namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 測色機の機能番号 (CMMISDK_GetCapabilityOfFunction が返す機能の一覧に含まれる値)
    /// </summary>
    public enum SensorCommandType
    {
        /// <summary>
        /// 自動電源オフの無効化 (FN=29)
        /// </summary>
        SetShutdownDisable = 29,
    }
}
