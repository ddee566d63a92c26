/*
 * Builds tolerance, warning and projection point lists for a CIE94 tolerance outline around a
 * target colour. SL is fixed at 1, while SC and SH grow linearly with target chroma. These
 * weights, the weight parameters and the tolerance give the half-lengths passed to
 * EllipseToleranceDraw. a–b plots get an ellipse turned by the target hue; a–L or b–L plots get an
 * unrotated ellipse plus a projection outline sized from GetMaxPoint.
 */
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaE94Tolerance.
    /// </summary>
    public class DeltaE94Tolerance
    {
        // SpecData angle= 0
        private static readonly double Angle = 0;

        // SpecData scaleX= 1
        private static readonly double ScaleX = 1;

        // SpecData scaleY= 1
        private static readonly double ScaleY = 1;

        /// <summary>
        /// 计算DeltaE94Tolerance椭圆线数据.
        /// </summary>
        /// <param name="toleranceValue">中心到最标准颜色的直径值.</param>
        /// <param name="warningValue">警告值.</param>
        /// <param name="target_L">目标值L.</param>
        /// <param name="target_a">目标值a.</param>
        /// <param name="target_b">目标值b.</param>
        /// <param name="param_l">DeltaE94ToleranceParamLValue.</param>
        /// <param name="param_c">DeltaE94ToleranceParamCValue.</param>
        /// <param name="param_h">DeltaE94ToleranceParamHValue.</param>
        /// <param name="plotype">绘制类型.</param>
        /// <param name="offsetX">X偏移量.</param>
        /// <param name="offsetY">Y偏移量.</param>
        /// <param name="toleranceLine">LinePoint数据.</param>
        /// <param name="warningLine">warningLine数据.</param>
        /// <param name="projectionToleranceLine">projection数据.</param>
        public static void CreateDeltaE94ToleranceLineData(double toleranceValue, double warningValue, double target_L, double target_a, double target_b, double param_l, double param_c, double param_h, DeltaLabGraphModel.PlotTypeEnum plotype, double offsetX, double offsetY, out IList<GraphLineData.LinePointData> toleranceLine, out IList<GraphLineData.LinePointData> warningLine, out IList<GraphLineData.LinePointData> projectionToleranceLine)
        {
            toleranceLine = new List<GraphLineData.LinePointData>();
            warningLine = new List<GraphLineData.LinePointData>();
            projectionToleranceLine = new List<GraphLineData.LinePointData>();
            // A NaN tolerance returns the empty lists just made, so no list is null; a NaN warning
            // becomes 0.
            if (double.IsNaN(toleranceValue))
            {
                return;
            }

            if (double.IsNaN(warningValue))
            {
                warningValue = 0;
            }

            double diff_c = Math.Sqrt(target_a * target_a + target_b * target_b);
            // Target hue in radians straight from Atan2, in (−π, π]; it is used both to turn the
            // a–b ellipse and to project it onto the a or b axis.
            double angleValue = Math.Atan2(target_b, target_a);

            // 无颜色差的情况下,SL=1:原文:SL=SC=SH=1
            double sl = 1;
            // Example: chroma 20 gives SC 1.9 and SH 1.3. Chroma 0 gives 1 for both, so the a–b
            // outline is a circle when param_c equals param_h.
            double sc = 1 + (0.045 * diff_c);
            double sh = 1 + (0.015 * diff_c);

            double tolValue = toleranceValue * toleranceValue;
            double wrnValue = warningValue * warningValue;
            // Absolute values via the root of the square, so negative inputs draw the same size as
            // positive ones.
            double pow_toleranceValue = Math.Sqrt(tolValue);
            double pow_warningValue = Math.Sqrt(wrnValue);

            double dl = param_l * sl * pow_toleranceValue;
            double dc = param_c * sc * pow_toleranceValue;
            double dh = param_h * sh * pow_toleranceValue;
            // Same value as dl when the tolerance is not negative; it sets the projection
            // outline's vertical half-length.
            double DeltaELdelta = param_l * sl * toleranceValue;

            // cdl+chh==1的时候求导数此时的X的值
            double pointMaxA = 0;
            double pointMaxB = 0;
            // GetMaxPoint is skipped for zero tolerance, leaving both projection widths at 0.
            if (pow_toleranceValue > 0)
            {
                (double, double) maxpoint = (EllipseToleranceDraw.GetMaxPoint(dc, dh, angleValue, ScaleX, ScaleY));
                pointMaxA = maxpoint.Item1;
                pointMaxB = maxpoint.Item2;
            }

            switch (plotype)
            {
                case DeltaLabGraphModel.PlotTypeEnum.DeltaLAB:
                case DeltaLabGraphModel.PlotTypeEnum.DeltaAB:
                    {
                        // The a–b plots draw no projection, so that list stays empty.
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(dc, dh, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(param_c * sc * pow_warningValue, param_h * sh * pow_warningValue, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaAL:
                    {
                        // k is the radius along the a axis of the ellipse with half-lengths
                        // param_c·SC and param_h·SH, turned by the hue. At hue 0 it equals
                        // param_c·SC, and at hue π/2 it equals param_h·SH.
                        double k = (param_c * param_h * sc * sh) / Math.Sqrt(Math.Pow(param_c * sc * Math.Sin(angleValue), 2) + Math.Pow(param_h * sh * Math.Cos(angleValue), 2));
                        // Unrotated outline: k times tolerance across, dl up and down.
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_toleranceValue, dl, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_warningValue, param_l * sl * pow_warningValue, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxA, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaBL:
                    {
                        // Cosine and sine swap to give the radius along the b axis; at hue 0 it
                        // equals param_h·SH.
                        double k = (param_c * param_h * sc * sh) / Math.Sqrt(Math.Pow(param_c * sc * Math.Cos(angleValue), 2) + Math.Pow(param_h * sh * Math.Sin(angleValue), 2));
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_toleranceValue, dl, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_warningValue, param_l * sl * pow_warningValue, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxB, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                // Other plot types return the three lists empty.
                default:
                    break;
            }
        }
    }
}
