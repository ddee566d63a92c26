/*
 * Holds the StringLabelModel the view works with. It starts as a default label and can be replaced
 * through SetLabelModel, and LabelModel and GetCanvasItemModel both return the current one.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StringLabelViewModel
    {
        private StringLabelModel _stringLabelModel;

        public StringLabelViewModel()
        {
            _stringLabelModel = new StringLabelModel();
        }

        public void SetLabelModel(StringLabelModel labelModel)
        {
            _stringLabelModel = labelModel;
        }

        public StringLabelModel LabelModel => _stringLabelModel;

        public ICanvasItemModel GetCanvasItemModel()
        {
            return _stringLabelModel;
        }
    }
}
