/*
 * Builds point lists for a tolerance ellipse, a warning ellipse and, for DeltaAL and DeltaBL, a
 * projection ellipse from one ellipsoid parameter set. The plot type decides which two axis
 * lengths, which angle and which pair of centre coordinates go to
 * EllipseToleranceDraw.CreateEllipseToleranceData. The warning ellipse uses the same angle and
 * centre as the tolerance ellipse, with both axis lengths multiplied by the warning value. Results
 * come back through three out lists, which start empty and stay empty for any plot type the switch
 * does not handle.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DeltaLabPlotItem
{
    /// <summary>
    /// Both scale factors are 1 and are passed unchanged to every EllipseToleranceDraw call, so
    /// ellipse sizes come straight from the axis lengths, times the warning factor for the warning
    /// line.
    /// </summary>
    public class AutoAdjustTolerance
    {
        /// <summary>
        /// Xの倍率
        /// </summary>
        static readonly double ScaleX = 1;

        /// <summary>
        /// Yの倍率
        /// </summary>
        static readonly double ScaleY = 1;

        /// <summary>
        /// 警告線と許容線のデータを作成する
        /// </summary>
        /// <param name="freeEllipsoidParameter">インスタンス</param>
        /// <param name="plotype">DeltaLABのプロットタイプを指定する</param>
        public static void CreateAutoAdjustToleranceLineData(double warningValue,
                                                             DradeVio.Welrevel.Libs.Core.FreeEllipsoidParameter freeEllipsoidParameter,
                                                             DeltaLabGraphModel.PlotTypeEnum plotype,
                                                             out IList<GraphLineData.LinePointData> toleranceLine,
                                                             out IList<GraphLineData.LinePointData> warningLine,
                                                             out IList<GraphLineData.LinePointData> projectionToleranceLine)
        {
            // warning is the factor applied to both axis lengths of the warning ellipse; a NaN
            // input is replaced by 0 below, so the warning calls then receive zero for both
            // lengths at the usual centre.
            var warning = warningValue;

            // Creating the lists before the switch means every out parameter is assigned on every
            // path, including the default branch where nothing else sets them.
            toleranceLine = new List<GraphLineData.LinePointData>();
            warningLine = new List<GraphLineData.LinePointData>();
            projectionToleranceLine = new List<GraphLineData.LinePointData>();

            if (double.IsNaN(warningValue))
            {
                warning = 0;
            }

            var maxPoint = EllipseToleranceDraw.GetMaxPoint(freeEllipsoidParameter.XAxialLength, freeEllipsoidParameter.YAxialLength, freeEllipsoidParameter.ZAxialLength, ScaleX, ScaleY);

            switch (plotype)
            {
                // DeltaLAB and DeltaAB share one branch: Y and Z axis lengths with AngleOfABfromA
                // and the Y/Z centre, and projectionToleranceLine stays the empty list.
                case DeltaLabGraphModel.PlotTypeEnum.DeltaLAB:
                case DeltaLabGraphModel.PlotTypeEnum.DeltaAB:

                    toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.YAxialLength,
                                                                            freeEllipsoidParameter.ZAxialLength,
                                                                            freeEllipsoidParameter.AngleOfABfromA,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionY,
                                                                            freeEllipsoidParameter.CenterPositionZ);

                    // Example: with YAxialLength 2, ZAxialLength 1 and warning 0.8, the warning
                    // ellipse gets lengths 1.6 and 0.8 while the tolerance ellipse gets 2 and 1.
                    warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.YAxialLength * warning,
                                                                            freeEllipsoidParameter.ZAxialLength * warning,
                                                                            freeEllipsoidParameter.AngleOfABfromA,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionY,
                                                                            freeEllipsoidParameter.CenterPositionZ);
                    break;


                // DeltaAL pairs the Y axis length with the X axis length, using AngleOfLaFromA and
                // the Y/X centre.
                case DeltaLabGraphModel.PlotTypeEnum.DeltaAL:

                    toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.YAxialLength,
                                                                            freeEllipsoidParameter.XAxialLength,
                                                                            freeEllipsoidParameter.AngleOfLaFromA,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionY,
                                                                            freeEllipsoidParameter.CenterPositionX);
                    warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.YAxialLength * warning,
                                                                            freeEllipsoidParameter.XAxialLength * warning,
                                                                            freeEllipsoidParameter.AngleOfLaFromA,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionY,
                                                                            freeEllipsoidParameter.CenterPositionX);
                    // Receives exactly the same arguments as toleranceLine above, but is built by
                    // a separate call into its own list.
                    projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.YAxialLength,
                                                                            freeEllipsoidParameter.XAxialLength,
                                                                            freeEllipsoidParameter.AngleOfLaFromA,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionY,
                                                                            freeEllipsoidParameter.CenterPositionX);
                    break;

                // DeltaBL pairs the Z axis length with the X axis length, using AngleOfLbFromB and
                // the Z/X centre, in the same three-call pattern as DeltaAL.
                case DeltaLabGraphModel.PlotTypeEnum.DeltaBL:

                    toleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.ZAxialLength,
                                                                            freeEllipsoidParameter.XAxialLength,
                                                                            freeEllipsoidParameter.AngleOfLbFromB,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionZ,
                                                                            freeEllipsoidParameter.CenterPositionX);

                    warningLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.ZAxialLength * warning,
                                                                            freeEllipsoidParameter.XAxialLength * warning,
                                                                            freeEllipsoidParameter.AngleOfLbFromB,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionZ,
                                                                            freeEllipsoidParameter.CenterPositionX);

                    projectionToleranceLine = EllipseToleranceDraw.CreateEllipseToleranceData(freeEllipsoidParameter.ZAxialLength,
                                                                            freeEllipsoidParameter.XAxialLength,
                                                                            freeEllipsoidParameter.AngleOfLbFromB,
                                                                            ScaleX,
                                                                            ScaleY,
                                                                            freeEllipsoidParameter.CenterPositionZ,
                                                                            freeEllipsoidParameter.CenterPositionX);
                    break;

                // Any other plot type leaves all three out lists empty.
                default:
                    break;
            }


        }
    }
}
