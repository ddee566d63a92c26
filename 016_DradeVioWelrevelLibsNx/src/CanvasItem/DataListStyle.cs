/*
 * Describes how the data-list item appears in the canvas toolbox: its icon and custom style keys,
 * a localized display name resolved once when the object is constructed, and its object category.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataListStyle : ICanvasItemStyle
    {
        public CanvasItemCode ItemId => CanvasItemCode.DataList;

        public string ItemIconStyleId => "Image_DataList";

        public string ItemCustomStyleId => "DataList";

        public string DisplayString { get; } = Infrastructure.TheGlobalization.Default.T((Infrastructure.IDString)"Canvas_Toolbox_DataList");

        public CanvasObjectType ObjectType => CanvasObjectType.Data;
    }
}
