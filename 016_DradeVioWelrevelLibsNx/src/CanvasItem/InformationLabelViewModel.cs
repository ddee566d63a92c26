/*
 * Holds the InformationLabelModel for an information label, starting with a default model that
 * SetInformationLabelModel replaces. GetCanvasItemModel returns the same model as an
 * ICanvasItemModel, so both accessors always agree.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System.Windows.Threading;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class InformationLabelViewModel
    {
        private InformationLabelModel _informationLabelModel;

        public InformationLabelViewModel()
        {
            this._informationLabelModel = new InformationLabelModel();
        }

        public void SetInformationLabelModel(InformationLabelModel labelModel)
        {
            this._informationLabelModel = labelModel;
        }

        public InformationLabelModel InformationLabelModel { get => this._informationLabelModel; }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return this._informationLabelModel;
        }
    }
}
