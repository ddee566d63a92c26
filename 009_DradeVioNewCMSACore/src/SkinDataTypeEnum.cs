namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データ種別
    /// </summary>
    public enum SkinDataTypeEnum
    {
        /// <summary>
        /// 同一被写体平均値
        /// </summary>
        AverageData,

        /// <summary>
        /// 同一被写体標準偏差値
        /// </summary>
        StandardDeviationData,

        /// <summary>
        /// 測定データ
        /// </summary>
        MeasuredSkinData
    }
}
