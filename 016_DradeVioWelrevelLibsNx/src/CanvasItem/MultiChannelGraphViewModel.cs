/*
 * Holds the multi-channel graph model behind a canvas item. It starts with a fresh model, which
 * callers can replace; both MultiChannelModel and GetCanvasItemModel return whichever instance is
 * currently held.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class MultiChannelGraphViewModel
    {
        private MultiChannelGraphModel _multiChannelGraphModel;

        public MultiChannelGraphViewModel()
        {
            _multiChannelGraphModel = new MultiChannelGraphModel();
        }
        /// <summary>
        /// The model is stored as given, with no null check.
        /// </summary>
        public void SetMultiChannelGraphModel(MultiChannelGraphModel model)
        {
            _multiChannelGraphModel = model;
        }

        public MultiChannelGraphModel MultiChannelModel { get => _multiChannelGraphModel; }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _multiChannelGraphModel;
        }
    }
}
