/*
 * Describes the Delta Lab graph item to the canvas. Each getter returns a fixed value set when the
 * object is created: its item code, icon and custom style keys, display text and the Graph object
 * type.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaLAB图中图样式.
    /// </summary>
    public class DeltaLabGraphStyle : ICanvasItemStyle
    {
        private readonly CanvasItemCode _itemId = CanvasItemCode.DeltaLab;

        private readonly string _itemIconStyleId = "DeltaLavGraphControlIconStyle";

        private readonly string _itemCustomStyleId = "DeltaLabGraphControlCustomStyle";

        /// <summary>
        /// The display text is looked up through TheGlobalization once per instance, at
        /// construction, so a later language change does not alter this object's text.
        /// </summary>
        private readonly string _displayString = TheGlobalization.Default.T((IDString)"s1821");

        private readonly CanvasObjectType _objectType = CanvasObjectType.Graph;

        /// <summary>
        /// 元素Id.
        /// </summary>
        public CanvasItemCode ItemId
        {
            get { return _itemId; }
        }

        /// <summary>
        /// 元素图标样式Id.
        /// </summary>
        public string ItemIconStyleId
        {
            get { return _itemIconStyleId; }
        }

        /// <summary>
        /// 元素自定义样式Id.
        /// </summary>
        public string ItemCustomStyleId
        {
            get { return _itemCustomStyleId; }
        }

        /// <summary>
        /// 显示的文字.
        /// </summary>
        public string DisplayString
        {
            get { return _displayString; }
        }

        /// <summary>
        /// 对象类型.
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get { return _objectType; }
        }
    }
}
