/*
 * Holds the XY graph model behind a canvas item: it starts with a new XyGraphModel, SetGraphModel
 * replaces it, and GetCanvasItemModel and GraphModel return the current instance.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
	public class XyGraphViewModel
	{
		private XyGraphModel _xyGraphModel;

		public XyGraphModel GraphModel
		{
			get
			{
				return _xyGraphModel;
			}
		}

		public XyGraphViewModel()
		{
			_xyGraphModel = new XyGraphModel();
		}

		public void SetGraphModel(XyGraphModel graphModel)
		{
			_xyGraphModel = graphModel;
		}

		public ICanvasItemModel GetCanvasItemModel()
		{
			return _xyGraphModel;
		}
	}
}
