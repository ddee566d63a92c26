using DevExpress.Xpf.Diagram;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem
{
    /// <summary>
    /// Diagram item that shows one canvas item model.
    /// </summary>
    public class CanvasContentItem : DiagramContentItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="canvasItemModel">Model of the canvas item</param>
        /// <param name="customStyleId">Diagram style id of the item kind</param>
        public CanvasContentItem(ICanvasItemModel canvasItemModel, string customStyleId)
        {
            CanvasItemModel = canvasItemModel;
            CustomStyleId = customStyleId;
            DataContext = canvasItemModel;
        }

        /// <summary>
        /// Model of the canvas item
        /// </summary>
        public ICanvasItemModel CanvasItemModel { get; }
    }
}
