/*
 * Fixed style descriptor for the pseudo-colour canvas item. Each ICanvasItemStyle property returns
 * a value set when the instance is created: the item code, the icon and custom style keys, a
 * localized display label and the canvas object type.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class PseudoColorStyle : ICanvasItemStyle
    {
        private readonly CanvasItemCode _itemCode = CanvasItemCode.PseudoColor;

        private readonly string _itemIconStyleId = "nx.restoration.line.icon.style";
        private readonly string _itemCustomStyleId = "nx.restoration.line.custom.style";
        /// <summary>
        /// The label is translated through TheGlobalization.Default once per instance, when this
        /// initializer runs, so an existing instance keeps the string it got then.
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T("nx.restoration.circle.item.display");
        private readonly CanvasObjectType _objectType = CanvasObjectType.Data;

        public CanvasItemCode ItemId
        {
            get
            {
                return _itemCode;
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
