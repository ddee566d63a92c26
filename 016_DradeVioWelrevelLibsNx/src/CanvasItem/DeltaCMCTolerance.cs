/*
 * Builds the point lists for a CMC(l:c) tolerance outline, a warning outline and, for lightness
 * plots, a projection outline around a target colour. It derives the CMC lightness, chroma and hue
 * weights SL, SC and SH from the target L, a and b. It multiplies these by the weight parameters
 * and the tolerance to get half-lengths, and hands them to
 * EllipseToleranceDraw.CreateEllipseToleranceData. The plot type picks either an a–b ellipse
 * turned by the target's hue angle or an unrotated ellipse of one colour axis against lightness.
 */
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaCMCTolerance.
    /// </summary>
    public class DeltaCMCTolerance
    {
        // SpecData param_h=1
        private static readonly double Param_h = 1;

        // SpecData angle= 0
        private static readonly double Angle = 0;

        // SpecData scaleX= 1
        private static readonly double ScaleX = 1;

        // SpecData scaleY= 1
        private static readonly double ScaleY = 1;

        /// <summary>
        /// 计算DeltaCMCTolerance椭圆线数据.
        /// </summary>
        /// <param name="toleranceValue">中心到最标准颜色的直径值.</param>
        /// <param name="warningValue">警告值.</param>
        /// <param name="target_L">目标值L.</param>
        /// <param name="target_a">目标值a.</param>
        /// <param name="target_b">目标值b.</param>
        /// <param name="param_l">DeltaECMCToleranceParamLValue.</param>
        /// <param name="param_c">DeltaECMCToleranceParamCValue.</param>
        /// <param name="plotype">绘制类型.</param>
        /// <param name="offsetX">X偏移量.</param>
        /// <param name="offsetY">Y偏移量.</param>
        /// <param name="toleranceLine">LinePoint数据.</param>
        /// <param name="warningLine">warningLine数据.</param>
        /// <param name="projectionToleranceLine">projection value.</param>
        public static void CreateDeltaCMCToleranceLineData(double toleranceValue, double warningValue, double target_L, double target_a, double target_b, double param_l, double param_c, DeltaLabGraphModel.PlotTypeEnum plotype, double offsetX, double offsetY, out IList<GraphLineData.LinePointData> toleranceLine, out IList<GraphLineData.LinePointData> warningLine, out IList<GraphLineData.LinePointData> projectionToleranceLine)
        {
            toleranceLine = new List<GraphLineData.LinePointData>();
            warningLine = new List<GraphLineData.LinePointData>();
            projectionToleranceLine = new List<GraphLineData.LinePointData>();
            // A NaN tolerance returns the three empty lists made above, so callers always get
            // non-null lists; a NaN warning instead becomes 0.
            if (double.IsNaN(toleranceValue))
            {
                return;
            }

            if (double.IsNaN(warningValue))
            {
                warningValue = 0;
            }

            double sl;
            // SL is held at 0.511 below L 16; otherwise it follows the fraction, e.g. L=50 gives
            // 2.04875/1.8825 ≈ 1.088.
            if (target_L < 16)
            {
                sl = 0.511;
            }
            else
            {
                sl = (0.040975 * target_L) / (1 + (0.01765 * target_L));
            }

            double diff_c = Math.Sqrt(target_a * target_a + target_b * target_b);

            // SC grows with target chroma: chroma 5 gives 0.319/1.0655 + 0.638 ≈ 0.937.
            double sc = ((0.0638 * diff_c) / (1 + (0.0131 * diff_c))) + 0.638;

            // F is 0 at chroma 0, which makes SH equal SC, and approaches 1 for large chroma.
            double f = Math.Sqrt(Math.Pow(diff_c, 4) / (Math.Pow(diff_c, 4) + 1900));

            // Hue in degrees, moved from (−180, 180] into [0, 360) so the 164–345 range test below
            // works on one scale.
            double h = Math.Atan2(target_b, target_a) * 180 / Math.PI;
            if (h < 0)
            {
                h = h + 360;
            }

            double t;
            if (h >= 164 && h <= 345)
            {
                t = 0.56 + Math.Abs(0.2 * Math.Cos((h + 168) * Math.PI / 180));
            }
            else
            {
                t = 0.36 + Math.Abs(0.4 * Math.Cos((h + 35) * Math.PI / 180));
            }

            double sh = sc * ((f * t) + 1 - f);
            double tolValue = toleranceValue * toleranceValue;
            double wrnValue = warningValue * warningValue;
            // The square root of the square is the absolute value, so a negative tolerance or
            // warning draws the same size as its positive value.
            double pow_toleranceValue = Math.Sqrt(tolValue);
            double pow_warningValue = Math.Sqrt(wrnValue);

            // dl, dc and dh are the lightness, chroma and hue half-lengths of the tolerance
            // ellipsoid.
            double dl = param_l * sl * pow_toleranceValue;
            double dc = param_c * sc * pow_toleranceValue;
            double dh = Param_h * sh * pow_toleranceValue;

            // 直线角度angle
            double angleValue = Math.Atan2(target_b, target_a);

            // Uses toleranceValue as given, so it equals dl only when the tolerance is not
            // negative; it sets the projection outline's vertical half-length.
            double DeltaELdelta = param_l * sl * toleranceValue;

            double pointMaxA = 0;
            double pointMaxB = 0;
            // GetMaxPoint is only called for a non-zero tolerance; with zero, both projection
            // widths stay 0.
            if (pow_toleranceValue > 0)
            {
                (double, double) maxpoint = (EllipseToleranceDraw.GetMaxPoint(dc, dh, angleValue, ScaleX, ScaleY));
                pointMaxA = maxpoint.Item1;
                pointMaxB = maxpoint.Item2;
            }

            switch (plotype)
            {
                // Both a–b plots draw the ellipse turned by the hue angle in radians, and the
                // projection list stays empty.
                case DeltaLabGraphModel.PlotTypeEnum.DeltaLAB:
                case DeltaLabGraphModel.PlotTypeEnum.DeltaAB:
                    {
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(dc, dh, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(param_c * sc * pow_warningValue, Param_h * sh * pow_warningValue, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaAL:
                    {
                        // k is the radius along the a axis of the unit chroma–hue ellipse, from
                        // the polar form ab/sqrt((a·sin h)²+(b·cos h)²); at h=0 it reduces to
                        // param_c·SC.
                        double k = (param_c * Param_h * sc * sh) / Math.Sqrt(Math.Pow(param_c * sc * Math.Sin(h * Math.PI / 180), 2) + Math.Pow(Param_h * sh * Math.Cos(h * Math.PI / 180), 2));

                        // Angle is 0 here, so the outline is axis-aligned, with horizontal
                        // half-width k times tolerance and vertical half-width dl.
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_toleranceValue, dl, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_warningValue, param_l * sl * pow_warningValue, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxA, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaBL:
                    {
                        // Sine and cosine swap against the a–L case, giving the radius along the b
                        // axis; at h=0 it reduces to Param_h·SH.
                        double k = (param_c * Param_h * sc * sh) / Math.Sqrt(Math.Pow(param_c * sc * Math.Cos(h * Math.PI / 180), 2) + Math.Pow(Param_h * sh * Math.Sin(h * Math.PI / 180), 2));
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_toleranceValue, dl, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(k * pow_warningValue, param_l * sl * pow_warningValue, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxB, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                // Any other plot type returns the three lists empty.
                default:
                    break;
            }
        }
    }
}
