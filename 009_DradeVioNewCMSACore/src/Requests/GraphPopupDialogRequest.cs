/*
 * Pairs a canvas item model with a two-axis graph category. The model can be reassigned after
 * construction but the category cannot, and the request carries no completion flag.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Sensor;


namespace DradeVio.NewCMSA.Core.Requests
{
    public class GraphPopupDialogRequest : IWelrevelRequest
    {
        public GraphPopupDialogRequest(ICanvasItemModel canvasItemModel, TwoAxisGraphCategoryEnum twoAxisGraphCategoryEnum)
        {
            CanvasItemModel = canvasItemModel;
            TwoAxisGraphCategoryEnum = twoAxisGraphCategoryEnum;
        }

        public ICanvasItemModel CanvasItemModel { get; set; }
        public TwoAxisGraphCategoryEnum TwoAxisGraphCategoryEnum { get; }
    }
}
