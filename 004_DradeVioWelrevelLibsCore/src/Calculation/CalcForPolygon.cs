using System;

namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    /// <summary>
    /// Straight-line arithmetic for the signal-colour polygon judgement: the line through two
    /// points, the crossing of two lines, and whether a value lies between two others.
    /// </summary>
    public class CalcForPolygon
    {
        /// <summary>
        /// Slope (Item1) and intercept (Item2) of the line through two points.
        /// </summary>
        public Tuple<double, double> CalSlopeAndIntercept(SignalColorParameter start, SignalColorParameter end)
        {
            double slope = (end.Y - start.Y) / (end.X - start.X);
            double intercept = start.Y - slope * start.X;
            return new Tuple<double, double>(slope, intercept);
        }

        /// <summary>
        /// Crossing point (X in Item1, Y in Item2) of two lines given as slope and intercept.
        /// </summary>
        public Tuple<double, double> CalIntersection(Tuple<double, double> line1, Tuple<double, double> line2)
        {
            double x = (line2.Item2 - line1.Item2) / (line1.Item1 - line2.Item1);
            double y = line1.Item1 * x + line1.Item2;
            return new Tuple<double, double>(x, y);
        }

        /// <summary>
        /// True when value lies between min and max, both ends included.
        /// </summary>
        public bool IsBetweenTwoPoitns(double min, double max, double value)
        {
            return min <= value && value <= max;
        }
    }
}
