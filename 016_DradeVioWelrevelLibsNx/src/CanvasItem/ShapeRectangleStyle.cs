using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ShapeRectangleStyle
    /// </summary>
    public class ShapeRectangleStyle : ICanvasItemStyle
    {
        /// <summary>
        /// Canvas item type
        /// </summary>
        private readonly CanvasItemCode _itemId = CanvasItemCode.Rectangle;

        /// <summary>
        /// Item icon style ID
        /// </summary>
        private readonly string _itemIconStyleId = "shapeRectangleIcon";

        /// <summary>
        /// Item custom style ID
        /// </summary>
        private readonly string _itemCustomStyleId = "shapeRectangleCustomStyle";

        /// <summary>
        /// Item display string
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T((IDString)"Shape_Rectangle");

        /// <summary>
        /// Object type
        /// </summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Shape;

        /// <summary>
        /// Initializes a new instance of the ShapeRectangleStyle class
        /// </summary>
        public ShapeRectangleStyle()
        {
            // Do nothing
        }

        /// <summary>
        /// Get: Item type
        /// </summary>
        public CanvasItemCode ItemId
        {
            // ItemId matches the model's ItemType, SHAPE_RECTANGLE, which is how a style
            // descriptor is paired with its model.
            get
            {
                return this._itemId;
            }
        }

        /// <summary>
        /// Get: Item icon style ID
        /// </summary>
        public string ItemIconStyleId
        {
            // These style IDs are keys looked up elsewhere by the GUI, so renaming one here breaks
            // that lookup.
            get
            {
                return this._itemIconStyleId;
            }
        }

        /// <summary>
        /// Get: Item custom style ID
        /// </summary>
        public string ItemCustomStyleId
        {
            get
            {
                return this._itemCustomStyleId;
            }
        }

        /// <summary>
        /// Get: Display string
        /// </summary>
        public string DisplayString
        {
            // The display text is translated once, when the descriptor is built, so a later change
            // of language is not reflected in an existing instance.
            get
            {
                return this._displayString;
            }
        }

        /// <summary>
        /// Get: Object type
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return this._objectType;
            }
        }
    }
}
