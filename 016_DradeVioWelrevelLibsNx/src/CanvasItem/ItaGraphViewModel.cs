using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Represents an ITE Graph canvas item view model.
    /// </summary>
    public class ItaGraphViewModel 
    {
        /// <summary>
        /// instance of ItaGraphModel
        /// </summary>
        private ItaGraphModel _itaGraphModel;


        /// <summary>
        /// Constructor for ItaGraphViewModel
        /// </summary>
        public ItaGraphViewModel() 
        {
            // Starts with an empty model, so GraphModel is not null before SetGraphModel is
            // called.
            _itaGraphModel = new ItaGraphModel();
        }

        /// <summary>
        /// set ItaGraphModel
        /// </summary>
        /// <param name="graphModel">ItaGraphModel</param>
        public void SetGraphModel(ItaGraphModel graphModel) 
        {
            // The given model replaces the current one by reference with no null check, so a null
            // argument makes GraphModel return null afterwards.
            _itaGraphModel = graphModel;
        }

        /// <summary>
        /// ITE Graph canvas item model
        /// </summary>
        public ItaGraphModel GraphModel
        {
            get
            {
                return _itaGraphModel;
            }
        }

        /// <summary>
        /// get canvas item model
        /// </summary>
        public ItaGraphModel GetCanvalItemModel()
        {
            // Returns the same instance as GraphModel.
            return _itaGraphModel;
        }
    }
}
