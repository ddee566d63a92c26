/*
 * Holds the one HunterLabGraphModel that a Hunter Lab graph item works with. It starts with a
 * fresh model, which SetGraphModel can replace, and GraphModel and GetCanvasItemModel both return
 * that same current reference.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    ///     ハンターLab色差グラフItemのViewModel
    /// </summary>
    public class HunterLabGraphViewModel
    {
        #region コンストラクタ

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public HunterLabGraphViewModel()
        {
            this._hunterLabGraphModel = new HunterLabGraphModel();
        }

        /// <summary>
        ///     ハンターLabグラフModelの設定
        /// </summary>
        public void SetGraphModel(HunterLabGraphModel graphModel)
        {
            // The model is replaced with no null check, so a null passed here is what both getters
            // return afterwards.
            this._hunterLabGraphModel = graphModel;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        ///     ハンターLabグラフModel
        /// </summary>
        public HunterLabGraphModel GraphModel
        {
            get { return this._hunterLabGraphModel; }
        }

        #endregion

        /// <summary>
        /// ICanvasItemModel型でハンターLabグラフModelを返す
        /// UIのプロパティでModelをバインドするときに使用
        /// </summary>
        /// <returns>ハンターLabグラフModel</returns>
        public ICanvasItemModel GetCanvasItemModel()
        {
            return this._hunterLabGraphModel;
        }

        #region privateメンバー変数
        private HunterLabGraphModel _hunterLabGraphModel;
        #endregion
    }
}
