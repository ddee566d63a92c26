/*
 * Holds the numeric label model for a view. It starts with a fresh default model, which
 * SetLabelModel replaces, and both getters return the current instance.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class NumericLabelViewModel
    {
        private NumericLabelModel _numericLabelModel;

        public NumericLabelViewModel()
        {
            _numericLabelModel = new NumericLabelModel();
        }

        public void SetLabelModel(NumericLabelModel labelModel)
        {
            _numericLabelModel = labelModel;
        }
        public NumericLabelModel LabelModel => _numericLabelModel;

        public ICanvasItemModel GetCanvasItemModel() => _numericLabelModel;
    }
}
