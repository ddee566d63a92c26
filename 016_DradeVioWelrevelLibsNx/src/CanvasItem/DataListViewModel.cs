/*
 * Wraps a single DataListModel for the view. It starts with a freshly constructed default model,
 * which SetDataListModel can replace, and both the DataListModel property and GetCanvasItemModel
 * return whichever model is current.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataListViewModel
    {
        private DataListModel _dataListMode;

        public DataListViewModel()
        {
            _dataListMode = new DataListModel();
        }

        public void SetDataListModel(DataListModel dataListModel)
        {
            _dataListMode = dataListModel;
        }

        /// <summary>
        /// DataListModelのプロパティ
        /// </summary>
        public DataListModel DataListModel
        {
            get { return _dataListMode; }
        }

        /// <summary>
        /// ICanvasItemModel 取得
        /// </summary>
        public ICanvasItemModel GetCanvasItemModel()
        {
            return _dataListMode;
        }        
    }
}
