namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 正課のTargetとマスターのTargetのリレーション状態
    /// </summary>
    public enum DataTreeTargetRelationMode
    {
        /// <summary>
        /// ワーキングターゲットもマスターターゲットとして扱わない
        /// </summary>
        None,
        /// <summary>
        /// ワーキングターゲットをマスターターゲットとして扱う
        /// </summary>
        WorkingTarget,
        /// <summary>
        /// マスターターゲットにワーキングサンプルデータを付属させる（マスターターゲットの作成や運用のためだけの機能）
        /// </summary>
        MasterTarget,
    }
}
