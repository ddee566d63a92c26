/*
 * Holds one point for a circular graph: a hue angle in degrees, a centre position and the graph
 * kind it belongs to. Every field is set once in the constructor and only read afterwards through
 * the getters.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class EllipseData
    {
        private readonly int _degree;
        private readonly HtPoint _point;
        private readonly GraphCategory _category;

        /// <summary>
        /// Degree of hue on the circle(unit: °).
        /// </summary>
        public int Degree
        {
            get
            {
                return _degree;
            }
        }

        /// <summary>
        /// Coordinates of the center of circle.
        /// </summary>
        public HtPoint Point
        {
            get
            {
                return _point;
            }
        }

        public GraphCategory Category
        {
            get
            {
                return _category;
            }
        }

        /// <summary>
        /// The separate x and y values are wrapped into a single HtPoint here; category falls back
        /// to None when the caller omits it.
        /// </summary>
        public EllipseData(int degree, double x, double y, GraphCategory category = GraphCategory.None)
        {
            _degree   = degree;
            _category = category;
            _point    = new HtPoint(x, y);
        }

        /// <summary>
        /// The values are explicit, so None stays 0, the value an unset GraphCategory field holds.
        /// </summary>
        public enum GraphCategory
        {
            None = 0,

            HueValue = 1,

            MelaninHb = 2
        }
    }
}
