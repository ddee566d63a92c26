/*
 * Holds one LabGraphModel and returns it either as itself or as ICanvasItemModel. A fresh model
 * exists from construction until SetGraphModel replaces it.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class LabGraphViewModel
    {
        LabGraphModel _labGraphModel;


        public LabGraphViewModel()
        {
            _labGraphModel = new LabGraphModel();
        }

        /// <summary>
        /// Replaces the reference without a null check, so passing null makes GraphModel and
        /// GetCanvasItemModel return null.
        /// </summary>
        public void SetGraphModel(LabGraphModel graphModel)
        {
            _labGraphModel = graphModel;
        }


        public LabGraphModel GraphModel
        {
            get { return _labGraphModel; }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _labGraphModel;
        }
        
    }
}
