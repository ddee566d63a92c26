/*
 * Holds one SpectralGraphModel, which starts as a fresh instance and can be replaced by
 * SetGraphModel; both getters return that same object.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class SpectralGraphViewModel
    {
        private SpectralGraphModel _spectralGraphModel;

        public SpectralGraphViewModel()
        {
            _spectralGraphModel = new SpectralGraphModel();
        }

        /// <summary>
        /// Any value, including null, is stored without a check.
        /// </summary>
        public void SetGraphModel(SpectralGraphModel graphModel)
        {
            _spectralGraphModel = graphModel;
        }

        public SpectralGraphModel GraphModel
        {
            get { return _spectralGraphModel; }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _spectralGraphModel;
        }
    }
}
