namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// 測色レポートの内，分光反射率と相対色度値を描いている図形で構成されるクラス
    /// </summary>
    public class RectGraph
    {
        /// <summary>
        /// 描画エリアの四角図形の構造体
        /// </summary>
        public DrawRect drawRect { get; set; }

        /// <summary>
        /// グラフの描画エリア（分光反射率）を記録する構造体オブジェクト生成
        /// </summary>
        public RectGraph()
        {
        }
    }
}
