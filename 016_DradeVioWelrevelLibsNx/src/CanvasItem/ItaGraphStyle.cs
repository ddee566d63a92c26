using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Represents an ITE Graph canvas item style component.
    /// </summary>
    public class ItaGraphStyle : ICanvasItemStyle
    {

        /// <summary>
        /// ITE Graph canvas item ID
        /// </summary>
        private readonly CanvasItemCode _itemId;

        /// <summary>
        /// Icon style id
        /// </summary>
        private readonly string _itemIconStyleId;

        /// <summary>
        /// custom style id
        /// </summary>
        private readonly string _itemCustomStyleId;

        /// <summary>
        /// display string
        /// </summary>
        private readonly string _displayString;

        /// <summary>
        /// Object Type
        /// </summary>
        private readonly CanvasObjectType _objType;

        /// <summary>
        /// Constructor for ItaGraphStyle
        /// </summary>
        public ItaGraphStyle()
        {
            // Every value is fixed here and only exposed through getters, so all instances
            // describe the same graph element and never change after construction.
            _itemId = CanvasItemCode.Ita;

            // The icon and custom style ids are plain string constants taken from VID and passed
            // on unchanged.
            _itemIconStyleId = Properties.Resources._idDrawITE;
            _itemCustomStyleId = Properties.Resources._idITEGraphCustomStyle;
            // The display name is translated once, when the style is constructed, so a later
            // change of language does not reach an existing instance.
            _displayString = TheGlobalization.Default.T(Properties.Resources._idsITEGraph);

            // The object type is kept apart from the item code; both are needed because callers
            // read them through separate members of ICanvasItemStyle.
            _objType = CanvasObjectType.Graph;
        }

        /// <summary>
        /// ITE Graph canvas item ID
        /// </summary>
        public CanvasItemCode ItemId
        {
            get
            {
                return _itemId;
            }
        }

        /// <summary>
        /// Icon style id
        /// </summary>
        public string ItemIconStyleId
        {
            get
            {
                return _itemIconStyleId;
            }
        }

        /// <summary>
        /// custom style id
        /// </summary>
        public string ItemCustomStyleId
        {
            get
            {
                return _itemCustomStyleId;
            }
        }

        /// <summary>
        /// display string
        /// </summary>
        public string DisplayString
        {
            get
            {
                return _displayString;
            }
        }

        /// <summary>
        /// Object Type
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return _objType;
            }
        }
    }
}
