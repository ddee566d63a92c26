/*
 * Builds the outline of a rotated, axis-scaled ellipse for drawing, and finds its largest X and Y
 * extents. Both public methods sample the curve every 2 degrees through CalcX and CalcY, which
 * scale each radius and then rotate by angle, taken in radians.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class EllipseToleranceDraw
    {
        private static readonly double Degree180 = 180d;
        public static IList<GraphLineData.LinePointData> CreateEllipseToleranceData(double radiusX, double radiusY, double angle, double scaleX, double scaleY, double offsetX, double offsetY)
        {
            var res = new List<GraphLineData.LinePointData>();
            // A radius that is zero within the scaling tolerance returns an empty list instead of
            // a collapsed line.
            if (GraphScaling.DoubleEquals(radiusX, 0.0, GraphScaling.GraphScalingTolerance)
                || GraphScaling.DoubleEquals(radiusY, 0.0, GraphScaling.GraphScalingTolerance))
            {
                return res;
            }

            // The inclusive bound gives 181 points, and the last one at 360 degrees repeats the
            // first, which closes the outline.
            for (int i = 0; i <= 360; i += 2)
            {
                double x = CalcX(radiusX, radiusY, angle, scaleX, scaleY, i);
                double y = CalcY(radiusX, radiusY, angle, scaleX, scaleY, i);
                res.Add(new GraphLineData.LinePointData(new HtPoint(x + offsetX, y + offsetY)));
            }

            return res;
        }

        public static (double X, double Y) GetMaxPoint(double radiusX, double radiusY, double angle, double scaleX, double scaleY)
        {
            // Starting at zero keeps both results at zero or above. No offset is applied, so the
            // extents are measured from the ellipse centre.
            double x = 0, y = 0;
            for (int i = 0; i < 360; i += 2)
            {
                var calc = CalcX(radiusX, radiusY, angle, scaleX, scaleY, i);
                if (x < calc)
                {
                    x = calc;
                }

                calc = CalcY(radiusX, radiusY, angle, scaleX, scaleY, i);
                if (y < calc)
                {
                    y = calc;
                }
            }

            return (x, y);
        }

        private static double CalcX(double radiusX, double radiusY, double angle, double scaleX, double scaleY, int pos)
        {
            // With angle 0 and pos 0, this reduces to scaleX * radiusX.
            return scaleX * radiusX * Math.Cos(angle) * Math.Cos(Math.PI * pos / Degree180) - scaleY * radiusY * Math.Sin(angle) * Math.Sin(Math.PI * pos / Degree180);
        }

        private static double CalcY(double radiusX, double radiusY, double angle, double scaleX, double scaleY, int pos)
        {
            return scaleX * radiusX * Math.Sin(angle) * Math.Cos(Math.PI * pos / Degree180) + scaleY * radiusY * Math.Cos(angle) * Math.Sin(Math.PI * pos / Degree180);
        }
    }
}
