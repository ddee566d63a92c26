/*
 * Supplies fixed identifying values for the string label canvas item: its item code, icon and
 * style identifiers, and shape object type. The display name is translated once, when the instance
 * is built.
 */
using System;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StringLabelStyle : ICanvasItemStyle
    {
        public CanvasItemCode ItemId { get; }
        public string ItemIconStyleId { get; }
        public string ItemCustomStyleId { get; }
        public string DisplayString { get; }
        public CanvasObjectType ObjectType { get; }

        public StringLabelStyle()
        {
            ItemId = CanvasItemCode.StringLabel;
            ItemIconStyleId = "Icon_String_Label";
            ItemCustomStyleId = "Item_String_Label";
            DisplayString = TheGlobalization.Default.T("String Label");
            ObjectType = CanvasObjectType.Shape;
        }
    }
}
