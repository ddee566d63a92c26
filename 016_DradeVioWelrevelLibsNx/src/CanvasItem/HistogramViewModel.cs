/*
 * Holds the histogram model that a view works with, starting from a new default model that
 * SetGraphModel can replace. GraphModel and GetCanvasItemModel return the same instance, the
 * latter typed as ICanvasItemModel.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class HistogramViewModel
    {
        private HistogramModel _histogramModel;

        public HistogramViewModel()
        {
            _histogramModel = new HistogramModel();
        }

        public void SetGraphModel(HistogramModel histogramModel)
        {
            _histogramModel = histogramModel;
        }

        public HistogramModel GraphModel
        {
            get { return _histogramModel; }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _histogramModel;
        }
    }
}
