/*
 * Computes the square bounding box of a circle whose radius is the target's chroma sqrt(a²+b²),
 * centred at the offsets minus the target a and b, as one stateless calculation.
 */
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 等色差线.
    /// </summary>
    public class ConstantChromaLocus
    {
        /// <summary>
        /// 计算等色差线值.
        /// </summary>
        /// <param name="xOffset">X偏移量.</param>
        /// <param name="yOffset">Y偏移量.</param>
        /// <param name="targetAValue">目标值A值.</param>
        /// <param name="targetBValue">目标值B值.</param>
        /// <returns>A min,B min,A max,B max,Chroma.</returns>
        public static (double, double, double, double, double) CalculateChromaLocusValue(double xOffset, double yOffset, double targetAValue, double targetBValue)
        {
            double targetA = targetAValue;
            double targetB = targetBValue;
            double chroma = Math.Sqrt((targetA * targetA)+ (targetB * targetB));
            // Example: a=3, b=4 and offsets 0 give chroma 5, A min −8, B min −9, A max 2 and B max
            // 1, returned in that order with chroma last.
            double ka = -chroma - targetA + xOffset;
            double kb = -chroma - targetB + yOffset;
            double ba = chroma - targetA + xOffset;
            double bb = chroma - targetB + yOffset;
            return (ka, kb, ba, bb, chroma);
        }
    }
}
