/*
 * Holds the current DeltaHunterLabGraphModel, starting with a new one that SetGraphModel can
 * replace; both getters return that same object.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DeltaHunterLabGraphViewModel
    {
        DeltaHunterLabGraphModel _deltaLabGraphModel;


        public DeltaHunterLabGraphViewModel()
        {
            _deltaLabGraphModel = new DeltaHunterLabGraphModel();
        }


        public void SetGraphModel(DeltaHunterLabGraphModel graphModel)
        {
            // Not checked for null; passing null makes both getters return null.
            _deltaLabGraphModel = graphModel;
        }

        public DeltaHunterLabGraphModel GraphModel
        {
            get { return _deltaLabGraphModel; }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _deltaLabGraphModel;
        }

    }
}
