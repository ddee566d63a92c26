using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ShapeLineStyle
    /// </summary>
    public class ShapeLineStyle : ICanvasItemStyle
    {
        /// <summary>
        /// Canvas item type
        /// </summary>
        private readonly CanvasItemCode _itemId = CanvasItemCode.Line;

        /// <summary>
        /// Item icon style ID
        /// </summary>
        private readonly string _itemIconStyleId = "shapeLineIcon";

        /// <summary>
        /// Item custom style ID
        /// </summary>
        private readonly string _itemCustomStyleId = "shapeLineCustomStyle";

        /// <summary>
        /// Item display string
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T((IDString)"Shape_Line");

        /// <summary>
        /// Object type
        /// </summary>
        private readonly CanvasObjectType _objectType = CanvasObjectType.Shape;

        /// <summary>
        /// Initializes a new instance of the ShapeLineStyle class
        /// </summary>
        public ShapeLineStyle()
        {
            // Do nothing
        }

        /// <summary>
        /// Get: Item type
        /// </summary>
        public CanvasItemCode ItemId
        {
            // ItemId matches the model's ItemType, SHAPE_LINE, which is how a style descriptor is
            // paired with its model.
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
