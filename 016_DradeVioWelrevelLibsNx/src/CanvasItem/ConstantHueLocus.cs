/*
 * Clips the straight line through (xOffset, yOffset) with the direction (a, b) of the target to
 * the rectangle given by the X and Y limits, and returns its two end points rounded to two
 * decimals. For a sloped line, a first pass finds one end on the X maximum side and one on the X
 * minimum side, moving an end onto the top or bottom edge where the line leaves the rectangle
 * there. A second pass then labels the ends: for a line that crosses the rectangle, the end
 * further along (a, b) is returned last as min and the other first as max. A zero target gives all
 * zeros.
 */
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 等色相线.
    /// </summary>
    public class ConstantHueLocus
    {
        /// <summary>
        /// 计算等色相直线.
        /// </summary>
        /// <param name="hueXMaxValue">X轴最大值.</param>
        /// <param name="hueXMinValue">X轴最小值.</param>
        /// <param name="hueYMaxValue">Y轴最大值.</param>
        /// <param name="hueYMinValue">Y轴最小值.</param>
        /// <param name="xOffset">X偏移量.</param>
        /// <param name="yOffset">Y偏移量.</param>
        /// <param name="targetAValue">目标值A值.</param>
        /// <param name="targetBValue">目标值B值.</param>
        /// <returns>Max point, Min point.</returns>
        public static (double, double, double, double) CalculateHueLineValue(double hueXMaxValue, double hueXMinValue, double hueYMaxValue, double hueYMinValue, double xOffset, double yOffset, double targetAValue, double targetBValue)
        {
            double pk = 0;
            double ax1 = 0;
            double ay1 = 0;
            double ax2 = 0;
            double ay2 = 0;
            double minx;
            double miny;
            double maxx;
            double maxy;
            double targetA = targetAValue;
            double targetB = targetBValue;
            if (targetA != 0)
            {
                // pk is the slope b/a, and dot1Y is the line's Y where it meets the right edge at
                // hueXMaxValue.
                pk = targetB / targetA;
                double dot1Y = (pk * hueXMaxValue) - (pk * xOffset) + yOffset;
                if (pk != 0)
                {
                    // Inside the Y range the end sits on the right edge. Above it, the line is cut
                    // at hueYMaxValue and X is solved from y = pk(x − xOffset) + yOffset; below
                    // it, the cut is at hueYMinValue. The first test already takes equality, so
                    // the second only sees values strictly above.
                    if (dot1Y <= hueYMaxValue && dot1Y >= hueYMinValue)
                    {
                        ax1 = hueXMaxValue;
                        ay1 = dot1Y;
                    }
                    else if (dot1Y >= hueYMaxValue)
                    {
                        ax1 = ((hueYMaxValue + (pk * xOffset)) - yOffset) / pk;
                        ay1 = hueYMaxValue;
                    }
                    else
                    {
                        ax1 = ((hueYMinValue + (pk * xOffset)) - yOffset) / pk;
                        ay1 = hueYMinValue;
                    }

                    // Same clipping for the left edge at hueXMinValue, giving the second end.
                    dot1Y = (pk * hueXMinValue) - (pk * xOffset) + yOffset;
                    if (dot1Y <= hueYMaxValue && dot1Y >= hueYMinValue)
                    {
                        ax2 = hueXMinValue;
                        ay2 = dot1Y;
                    }
                    else if (dot1Y >= hueYMaxValue)
                    {
                        ax2 = ((hueYMaxValue + (pk * xOffset)) - yOffset) / pk;
                        ay2 = hueYMaxValue;
                    }
                    else
                    {
                        ax2 = ((hueYMinValue + (pk * xOffset)) - yOffset) / pk;
                        ay2 = hueYMinValue;
                    }
                }
                else
                {
                    // Zero slope: a horizontal line through the Y offset across the full X range.
                    ax1 = hueXMinValue;
                    ay1 = yOffset;
                    ax2 = hueXMaxValue;
                    ay2 = yOffset;
                }
            }
            else
            {
                // Pure b target: a vertical line through the X offset across the full Y range; with a and b
                // both zero there is no hue and every point is the origin.
                pk = 0;
                if (targetB != 0)
                {
                    ax1 = xOffset;
                    ay1 = hueYMinValue;
                    ax2 = xOffset;
                    ay2 = hueYMaxValue;
                }
                else
                {
                    ax1 = 0;
                    ay1 = 0;
                    ax2 = 0;
                    ay2 = 0;
                }
            }
            // Ordering by the sign of the slope and of b, or of a and b when the slope is zero,
            // puts the end in the target's direction into min. Example: limits ±10, offsets 0,
            // a=1, b=2. Then pk=2, and the right-edge Y of 20 is cut at the top, giving (5, 10),
            // while the left gives (−5, −10). Since pk and b are positive, min=(5, 10) and the
            // tuple is (−5, −10, 5, 10).
            if (pk > 0)
            {
                if (targetB > 0)
                {
                    minx = ax1;
                    miny = ay1;
                    maxx = ax2;
                    maxy = ay2;
                }
                else
                {
                    minx = ax2;
                    miny = ay2;
                    maxx = ax1;
                    maxy = ay1;
                }
            }
            else if (pk == 0)
            {
                if (targetA > 0 || targetB > 0)
                {
                    minx = ax2;
                    miny = ay2;
                    maxx = ax1;
                    maxy = ay1;
                }
                else
                {
                    minx = ax1;
                    miny = ay1;
                    maxx = ax2;
                    maxy = ay2;
                }
            }
            else
            {
                if (targetB > 0)
                {
                    minx = ax2;
                    miny = ay2;
                    maxx = ax1;
                    maxy = ay1;
                }
                else
                {
                    minx = ax1;
                    miny = ay1;
                    maxx = ax2;
                    maxy = ay2;
                }
            }
            // Rounding comes after ordering, so the labels are chosen on exact values.
            maxx = Math.Round(maxx, 2);
            maxy = Math.Round(maxy, 2);
            minx = Math.Round(minx, 2);
            miny = Math.Round(miny, 2);
            return (maxx, maxy, minx, miny);
        }
    }
}
