namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 計算可能データインターフェース
    /// </summary>
    public interface ICalculableData
    {
        /// <summary>
        /// 完全なコピーを取得する
        /// </summary>
        /// <returns>独立したオブジェクト</returns>
        ICalculableData DeepCopy();

        /// <summary>
        /// 肌評価クラス
        /// </summary>
        SkinEvaluator SkinEvaluator { get; }

        /// <summary>
        /// 肌データ名
        /// </summary>
        MeasuredDataName SkinDataName { get; set; }

        /// <summary>
        /// 肌データコメント
        /// </summary>
        MeasuredDataComment SkinDataComment { get; set; }
    }
}
