/*
 * Describes the histogram canvas item through the ICanvasItemStyle properties: a fixed item code,
 * icon and custom style identifiers, a localized display string and the graph object type. Every
 * property just returns a readonly field that is set when the instance is created.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class HistogramStyle : ICanvasItemStyle
    {
        readonly CanvasItemCode _itemId = CanvasItemCode.Histogram;
        private readonly string _itemIconStyleId = "HistogramIcon";
        private readonly string _itemCustomStyleId = "HistogramCanvasItem";
        /// <summary>
        /// The description is translated once, when the instance is created, so a later change to
        /// the default globalization does not change DisplayString for this instance.
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T(IDString.HistogramElementDescription);
        readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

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
