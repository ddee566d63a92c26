using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaLAB图中图ViewModel.
    /// </summary>
    public class DeltaLabGraphViewModel
    {
        /// <summary>
        /// DeltaLab图Model.
        /// </summary>
        private DeltaLabGraphModel _deltaLabGraphModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaLabGraphViewModel"/> class.
        /// 构造函数.
        /// </summary>
        public DeltaLabGraphViewModel()
        {
            // Starts with a default model so GraphModel and GetCanvasItemModel never return null
            // before SetGraphModel is called.
            _deltaLabGraphModel = new DeltaLabGraphModel();
        }

        /// <summary>
        /// 设置graphModel.
        /// </summary>
        /// <param name="graphModel">DeltaLab图Model.</param>
        public void SetGraphModel(DeltaLabGraphModel graphModel)
        {
            // Replaces the model reference without a null check; passing null makes both getters
            // return null.
            _deltaLabGraphModel = graphModel;
        }

        /// <summary>
        /// DeltaLAB图GraphModel.
        /// </summary>
        public DeltaLabGraphModel GraphModel
        {
            get { return _deltaLabGraphModel; }
        }

        /// <summary>
        /// 获取参数.
        /// </summary>
        /// <returns>ICanvasItemModel.</returns>
        public ICanvasItemModel GetCanvasItemModel()
        {
            // The same instance as GraphModel, exposed through the canvas interface.
            return _deltaLabGraphModel;
        }
    }
}
