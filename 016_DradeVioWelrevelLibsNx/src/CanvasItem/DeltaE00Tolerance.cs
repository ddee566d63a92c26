/*
 * Builds tolerance, warning and projection point lists for a CIEDE2000 tolerance outline. It uses
 * both the target and a sample colour, because the weights depend on their averages. It computes
 * G, the adjusted chromas and hues, SL, SC, SH and the rotation term RC, and from them the angle
 * theta that turns the chroma–hue ellipse, then passes half-lengths and angle to
 * EllipseToleranceDraw. For a–b plots the ellipse is turned by the target hue plus theta; for a–L
 * and b–L plots an unrotated ellipse is built from a projected half-width and the lightness
 * half-length.
 */
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// DeltaE00Tolerance.
    /// </summary>
    public class DeltaE00Tolerance
    {
        // SpecData angle= 0
        private static readonly double Angle = 0;

        // SpecData scaleX= 1
        private static readonly double ScaleX = 1;

        // SpecData scaleY= 1
        private static readonly double ScaleY = 1;

        /// <summary>
        /// 计算DeltaE00Tolerance椭圆线数据.
        /// </summary>
        /// <param name="toleranceValue">中心到最标准颜色的直径值.</param>
        /// <param name="warningValue">警告值.</param>
        /// <param name="warningLevel">警告水平.</param>
        /// <param name="target_L">目标值L.</param>
        /// <param name="target_a">目标值a.</param>
        /// <param name="target_b">目标值b.</param>
        /// <param name="param_l">DeltaE00ToleranceParamLValue.</param>
        /// <param name="param_c">DeltaE00ToleranceParamCValue.</param>
        /// <param name="param_h">DeltaE00ToleranceParamHValue.</param>
        /// <param name="sample_L">sample Color L value.</param>
        /// <param name="sample_a">sample Color a value.</param>
        /// <param name="sample_b">sample Color b value.</param>
        /// <param name="plotype">绘制类型.</param>
        /// <param name="offsetX">X偏移量.</param>
        /// <param name="offsetY">Y偏移量.</param>
        /// <param name="toleranceLine">LinePoint数据.</param>
        /// <param name="warningLine">warningLine数据.</param>
        /// <param name="projectionToleranceLine">projection数据.</param>
        public static void CreateDeltaE00ToleranceLineData(double toleranceValue, double warningValue, double warningLevel, double target_L, double target_a, double target_b, double param_l, double param_c, double param_h, double sample_L, double sample_a, double sample_b, DeltaLabGraphModel.PlotTypeEnum plotype, double offsetX, double offsetY, out IList<GraphLineData.LinePointData> toleranceLine, out IList<GraphLineData.LinePointData> warningLine, out IList<GraphLineData.LinePointData> projectionToleranceLine)
        {
            toleranceLine = new List<GraphLineData.LinePointData>();
            warningLine = new List<GraphLineData.LinePointData>();
            projectionToleranceLine = new List<GraphLineData.LinePointData>();
            // A NaN tolerance returns the three empty lists; a NaN warning becomes 0, which only
            // affects the a–b warning outline, since the lightness plots scale by warningLevel.
            if (double.IsNaN(toleranceValue))
            {
                return;
            }

            if (double.IsNaN(warningValue))
            {
                warningValue = 0;
            }

            double target_C1 = Math.Sqrt(target_a * target_a + target_b * target_b);
            double sample_C1 = Math.Sqrt(sample_a * sample_a + sample_b * sample_b);
            double average_C = (target_C1 + sample_C1) / 2;
            // G scales a before chroma and hue are taken again; it is 0.5 at average chroma 0 and
            // falls toward 0 as the average grows past 25.
            double target_G = 0.5 * (1 - Math.Sqrt(Math.Pow(average_C, 7) / (Math.Pow(average_C, 7) + Math.Pow(25, 7))));
            // target_L2 holds the target's chroma after a is multiplied by 1+G; the sample gets
            // the same G, and COMaverage is their mean.
            double target_L2 = Math.Sqrt(Math.Pow(1 + target_G, 2) * target_a * target_a + target_b * target_b);
            double sample_C2 = Math.Sqrt(Math.Pow(1 + target_G, 2) * sample_a * sample_a + sample_b * sample_b);
            double COMaverage = (target_L2 + sample_C2) / 2;
            double average_L = (target_L + sample_L) / 2;
            // SL is 1 at average L 50 and grows with distance from 50, e.g. average L 60 gives 1 +
            // 1.5/sqrt(120) ≈ 1.137.
            double SL = 1 + 0.015 * Math.Pow(average_L - 50, 2) / Math.Sqrt(20 + Math.Pow(average_L - 50, 2));
            double SC = 1 + 0.045 * COMaverage;

            // target_H1
            double target_H1 = Math.Atan2(target_b, (1 + target_G) * target_a) * 180 / Math.PI;
            // Hues are in degrees and moved into [0, 360).
            if (target_H1 < 0)
            {
                target_H1 = target_H1 + 360;
            }

            // sample_H2
            double sample_H2 = Math.Atan2(sample_b, (1 + target_G) * sample_a) * 180 / Math.PI;
            if (sample_H2 < 0)
            {
                sample_H2 = sample_H2 + 360;
            }

            // When the two hues are over 180 apart, the smaller is raised by 360 so the mean goes
            // the short way round. For example, 350 and 10 become 350 and 370, with mean 360
            // rather than 180.
            if (Math.Abs(target_H1 - sample_H2) > 180)
            {
                if (target_H1 > sample_H2)
                {
                    sample_H2 = sample_H2 + 360;
                }
                else
                {
                    target_H1 = target_H1 + 360;
                }
            }

            double hAverage = (target_H1 + sample_H2) / 2;
            // T varies the hue weight with the mean hue, and SH uses it together with the mean
            // adjusted chroma.
            double T = 1 - 0.17 * Math.Cos((hAverage - 30) * Math.PI / 180) + 0.24 * Math.Cos(2 * hAverage * Math.PI / 180) + 0.32 * Math.Cos((3 * hAverage + 6) * Math.PI / 180) - 0.20 * Math.Cos((4 * hAverage - 63) * Math.PI / 180);
            double SH = 1 + 0.015 * COMaverage * T;

            // RT grows from 0 toward 2 with mean chroma. deltaTheta peaks at 1 when the mean hue
            // is 275, so RO reaches 30 degrees there, and RC is minus RT times the sine of twice
            // RO.
            double RT = 2 * Math.Sqrt(Math.Pow(COMaverage, 7) / (Math.Pow(COMaverage, 7) + Math.Pow(25, 7)));
            double deltaTheta = Math.Exp(-Math.Pow((hAverage - 275) / 25, 2));
            double RO = 30 * deltaTheta;
            double RC = -RT * Math.Sin(2 * RO * Math.PI / 180);
            // theta is half the atan2 of the cross term K over the difference of the squared
            // chroma and hue weights. With RC 0 and KK positive it is 0, and the ellipse keeps the
            // hue direction.
            double K = param_c * param_h * SC * SH * RC;
            double KK = (param_c * param_c) * (SC * SC) - (param_h * param_h) * (SH * SH);
            double theta = 0.5 * Math.Atan2(K, KK);

            // 椭圆体
            double tolValue = toleranceValue * toleranceValue;
            double wrnValue = warningValue * warningValue;
            // Absolute values of tolerance and warning, taken as the root of the square.
            double pow_toleranceValue = Math.Sqrt(tolValue);
            double pow_warningValue = Math.Sqrt(wrnValue);

            // Lightness half-length from the tolerance as given, used for the vertical size in the
            // a–L and b–L plots.
            double DeltaELdelta = param_l * SL * toleranceValue;

            // 直线的角度
            double dc = param_c * SC * pow_toleranceValue;
            double dh = param_h * SH * pow_toleranceValue;
            // Ellipse angle in radians: the target hue with a scaled by 1+G, plus theta.
            double angleValue = Math.Atan2(target_b, (1 + target_G) * target_a) + theta;

            // cdl+chh==1的时候求导数此时的X的值
            double pointMaxA = 0;
            double pointMaxB = 0;
            // GetMaxPoint runs only for a non-zero tolerance; otherwise both projection widths
            // stay 0.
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
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(dc, dh, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(param_c * SC * pow_warningValue, param_h * SH * pow_warningValue, angleValue, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaAL:
                    {
                        // k is a horizontal half-width taken from the chroma and hue weights at
                        // the target hue, with an RC cross term under the root. It is multiplied
                        // by the tolerance and divided by 1+G.
                        double k = (param_c * param_h * SC * SH * toleranceValue) / Math.Sqrt(Math.Pow(param_c * SC * Math.Sin(target_H1 * Math.PI / 180), 2) + Math.Pow(param_h * SH * Math.Cos(target_H1 * Math.PI / 180), 2) + (RC * param_c * SC * param_h * SH * Math.Cos(target_H1 * Math.PI / 180) * Math.Sin(target_H1 * Math.PI / 180))) / (1 + target_G);
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        // The warning outline here is the tolerance outline scaled by warningLevel
                        // on both axes, not built from warningValue.
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(warningLevel * k, warningLevel * DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxA, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                case DeltaLabGraphModel.PlotTypeEnum.DeltaBL:
                    {
                        // Same half-width form, with sine and cosine placed for the b axis and the
                        // cross term subtracted; the tolerance is already inside k.
                        double k = (param_c * param_h * SC * SH * toleranceValue) / Math.Sqrt(Math.Pow(param_h * SH * Math.Sin(target_H1 * Math.PI / 180), 2) + Math.Pow(param_c * SC * Math.Cos(target_H1 * Math.PI / 180), 2) - (RC * param_c * SC * param_h * SH * Math.Cos(target_H1 * Math.PI / 180) * Math.Sin(target_H1 * Math.PI / 180)));
                        toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(k, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(warningLevel * k, warningLevel * DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(pointMaxB, DeltaELdelta, Angle, ScaleX, ScaleY, offsetX, offsetY);
                        break;
                    }

                // Other plot types leave all three lists empty.
                default:
                    break;
            }
        }
    }
}
