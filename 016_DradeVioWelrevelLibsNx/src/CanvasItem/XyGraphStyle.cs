/*
 * Supplies the XY graph canvas item's identity to the canvas through ICanvasItemStyle. Every value
 * is fixed when an instance is constructed, and read-only properties return it unchanged.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
	public class XyGraphStyle : ICanvasItemStyle
	{
		private readonly CanvasItemCode _itemId = CanvasItemCode.Xy;

		private readonly string _itemIconStyleId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(72674);

		private readonly string _itemCustomStyleId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(72700);

		/// <summary>
		/// The text is translated through TheGlobalization.Default once, during construction, so
		/// this instance keeps that translation afterwards.
		/// </summary>
		private readonly string _displayString = TheGlobalization.Default.T((IDString)IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(72718));

		private readonly CanvasObjectType _objectType;

		public CanvasItemCode ItemId
		{
			get
			{
				return _itemId;
			}
		}

		public string ItemIconStyleId
		{
			get
			{
				return _itemIconStyleId;
			}
		}

		public string ItemCustomStyleId
		{
			get
			{
				return _itemCustomStyleId;
			}
		}

		public string DisplayString
		{
			get
			{
				return _displayString;
			}
		}

		public CanvasObjectType ObjectType
		{
			get
			{
				return _objectType;
			}
		}
	}
}
