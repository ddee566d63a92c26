/*
 * Describes the Lab graph canvas item with fixed values: item code Lab, object type Graph, icon
 * style id "Graph_LabGraph" and custom style id "Graph", plus a display string. Every property
 * returns a readonly field set when the instance is created.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class LabGraphStyle : ICanvasItemStyle
    {


        private readonly CanvasItemCode _itemCode = CanvasItemCode.Lab;
        private readonly string _itemIconStyleId = @"Graph_LabGraph";
        private readonly string _itemCustomStyleId = @"Graph";
        /// <summary>
        /// Computed once per instance by this field initializer, by passing the LabGraph display id
        /// to TheGlobalization.Default.T. The result is stored, and T is not called again for this
        /// instance.
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T(IDString.ColorMeasure_Canvas_Display_LabGraph);
        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;


        public CanvasItemCode ItemId
        {
            get { return _itemCode; }
        }

        public string ItemIconStyleId
        {
            get { return _itemIconStyleId; }
        }

        public string ItemCustomStyleId
        {
            get { return _itemCustomStyleId; }
        }

        public string DisplayString
        {
            get { return _displayString; }
        }

        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }

    }
}
