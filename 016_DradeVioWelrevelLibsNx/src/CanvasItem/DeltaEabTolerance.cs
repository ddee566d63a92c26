/*
 * Builds circular tolerance and warning outlines for a plain Delta E*ab limit. Each is passed to
 * EllipseToleranceDraw with both half-lengths equal to the absolute value and no rotation. The
 * public method handles NaN input, and the private overload builds one circle.
 */
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaEab判定值.
    /// </summary>
    public class DeltaEabTolerance
    {
        // SpecData Angle= 0
        private static readonly double Angle = 0;

        // SpecData ScaleX= 1
        private static readonly double ScaleX = 1;

        // SpecData ScaleY= 1
        private static readonly double ScaleY = 1;

        /// <summary>
        /// 计算DeltaEabTolerance椭圆线数据.
        /// </summary>
        /// <param name="toleranceValue">中心到最标准颜色的直径值.</param>
        /// <param name="warningValue">警告值.</param>
        /// <param name="offsetX">X偏移量.</param>
        /// <param name="offsetY">Y偏移量.</param>
        /// <param name="toleranceLine">LinePoint数据.</param>
        /// <param name="warningLine">warningLine数据.</param>
        public static void CreateDeltaEabToleranceLineData(double toleranceValue, double warningValue, double offsetX, double offsetY, out IList<GraphLineData.LinePointData> toleranceLine, out IList<GraphLineData.LinePointData> warningLine)
        {
            toleranceLine = new List<GraphLineData.LinePointData>();
            warningLine = new List<GraphLineData.LinePointData>();
            // A NaN tolerance returns both empty lists; a NaN warning becomes 0, so its outline
            // comes back empty from the helper.
            if (double.IsNaN(toleranceValue))
            {
                return;
            }

            if (double.IsNaN(warningValue))
            {
                warningValue = 0;
            }

            toleranceLine = CreateDeltaEabToleranceLineData(toleranceValue, offsetX, offsetY);
            warningLine = CreateDeltaEabToleranceLineData(warningValue, offsetX, offsetY);
        }

        private static IList<GraphLineData.LinePointData> CreateDeltaEabToleranceLineData(double toleranceValue, double offsetX, double offsetY)
        {
            IList<GraphLineData.LinePointData> toleranceLine = new List<GraphLineData.LinePointData>();
            // The root of the square is the absolute value, so only a zero radius reaches the
            // empty return, and −2 and 2 give the same circle.
            double pow_toleranceValue = Math.Sqrt(toleranceValue * toleranceValue);
            if (pow_toleranceValue <= 0)
            {
                return toleranceLine;
            }

            return EllipseToleranceDraw.CreateEllipseToleranceData(pow_toleranceValue, pow_toleranceValue, Angle, ScaleX, ScaleY, offsetX, offsetY);
        }
    }
}
