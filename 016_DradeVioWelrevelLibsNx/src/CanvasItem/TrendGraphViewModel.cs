/*
 * Holds the trend graph model for a view. The constructor creates a new TrendGraphModel, so
 * GraphModel is non-null until SetGraphModel replaces it. GraphModel and GetCanvasItemModel return
 * the same current instance, the second typed as ICanvasItemModel.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// トレンドグラフビューモデルクラス
    /// トレンドグラフのモデルを保持する
    /// </summary>
    public class TrendGraphViewModel
    {
        #region プライベート変数
        /// <summary>
        /// トレンドグラフモデル
        /// </summary>
        private TrendGraphModel _trendGraphModel;
        #endregion
        #region パブリック処理
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public TrendGraphViewModel()
        {
            this._trendGraphModel = new TrendGraphModel();
        }
        /// <summary>
        /// グラフモデルを設定する
        /// </summary>
        /// <param name="graphModel">設定するグラフモデル</param>
        public void SetGraphModel(TrendGraphModel graphModel)
        {
            // Stores the caller's reference without copying or a null check, so later changes are
            // shared.
            this._trendGraphModel = graphModel;
        }
        #endregion
        #region パブリックプロパティ
        /// <summary>
        /// グラフモデル
        /// </summary>
        public TrendGraphModel GraphModel
        {
            get
            {
                return this._trendGraphModel;
            }
        }
        /// <summary>
        /// キャンバスアイテムモデルを取得する
        /// </summary>
        /// <returns>グラフモデル</returns>
        public ICanvasItemModel GetCanvasItemModel()
        {
            // Returns the same object as GraphModel, including null if SetGraphModel received
            // null.
            return this._trendGraphModel;
        }
        #endregion
    }
}
