
/*
 * Holds the PseudoColorModel for the pseudo-colour item: a fresh one at construction, replaceable
 * later, and returned as an ICanvasItemModel by GetCanvasItemModel.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class PseudoColorViewModel
    {
        private PseudoColorModel _pseudoColorModel;

        public PseudoColorViewModel()
        {
            _pseudoColorModel = new PseudoColorModel();
        }

        /// <summary>
        /// There is no null check, so passing null makes both getters return null.
        /// </summary>
        public void SetPseudoColorModel(PseudoColorModel pseudoColorModel)
        {
            _pseudoColorModel = pseudoColorModel;
        }

        public PseudoColorModel PseudoColorModel
        {
            get
            {
                return _pseudoColorModel;
            }
        }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _pseudoColorModel;
        }
    }
}
