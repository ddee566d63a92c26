/*
 * Supplies the fixed descriptive values for the multi-channel graph canvas item through its
 * ICanvasItemStyle properties: item code, icon and custom style identifiers, a display name and
 * the Graph object type. Each value is assigned once in the constructor to a readonly field, so an
 * instance always reports the same data.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public partial class MultiChannelGraphStyle : ICanvasItemStyle
    {
        private readonly CanvasItemCode _itemCode;
        private const string IconStyleId = "IconStyle_MultiChannelGraph";
        private readonly string _itemIconStyleId;
        private readonly string _itemCustomStyleId;
        private readonly string _displayString;
        private readonly CanvasObjectType _canvasObjectType;

        public MultiChannelGraphStyle()
        {
            _itemCode = CanvasItemCode.MultiChannel;
            _itemIconStyleId = IconStyleId;
            _itemCustomStyleId = "CustomStyle_MultiChannelGraph";
            // The translated text is captured here once, when the instance is constructed.
            _displayString = TheGlobalization.Default.T(Properties.Resources.MultiChannelGraph);
            _canvasObjectType = CanvasObjectType.Graph;

        }
        
        public CanvasItemCode ItemId => _itemCode;

        public string ItemIconStyleId => _itemIconStyleId;

        public string ItemCustomStyleId => _itemCustomStyleId;

        public string DisplayString => _displayString;

        public CanvasObjectType ObjectType => _canvasObjectType;
    }
}
