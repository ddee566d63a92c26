using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Bar object.
    /// </summary>
    public class HtBar
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="HtBar"/> class.
        /// </summary>
        /// <param name="point">bar start point in logical coordinate</param>
        /// <param name="width">bar thickness in logical coordinate</param>
        /// <param name="color">bar inner color</param>
        /// <param name="outerColor">bar outer color</param>
        public HtBar(HtPoint point, double width, Color color, Color outerColor)
        {
            // HtBar is not bindable, and its setters raise no notifications, so views are not told
            // when its values change.
            Point = point;
            // Width is in logical coordinates, not pixels, and is stored without any range check.
            Width = width;
            Color = color;
            OuterColor = outerColor;
        }

        #endregion

        #region Property

        /// <summary>
        /// bar start point in logical coordinate
        /// </summary>
        public HtPoint Point
        {
            // The point is assigned as given; whether it shares state with the caller depends on
            // what kind of type HtPoint is.
            get => _point;
            set => _point = value;
        }

        /// <summary>
        /// bar thickness in logical coordinate
        /// </summary>
        public double Width
        {
            get => _width;
            set => _width = value;
        }

        /// <summary>
        /// bar inner color
        /// </summary>
        public Color Color
        {
            get => _color;
            set => _color = value;
        }

        /// <summary>
        /// bar outer color
        /// </summary>
        public Color OuterColor
        {
            get => _outerColor;
            set => _outerColor = value;
        }

        #endregion

        private HtPoint _point;
        private double _width;
        private Color _color;
        private Color _outerColor;
    }
}
