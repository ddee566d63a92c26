/*
 * Turns one parsed graph record into the canvas item model for its kind: a multi-channel line
 * graph, a data list, a pseudo color chart, an image object, or a rectangle or line shape. Each
 * converter reads its placement from the header rectangle in graph.oCXSerialization. It negates
 * the stored Y values to get canvas positions, takes sizes from edge differences, and flips
 * negative heights to positive. Colors pass through ConvertColorCodeToHex, and integer flags are
 * read so that 1 means on. The line graph converter also wraps one list item in a collection and
 * hands it, with the data tree and session, to the model's UpdateData before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// MesFileData class has all member to import Mes file.
    /// </summary>
    public partial class MesFileData
    {
        public enum ToleranceType
        {
            None = 0,
            UpperTolerance = 1,
            LowerTolerance = 2,
            EquationUpperTolerance = 3,
            EquationLowerTolerance = 4
        }

        private enum FileExt
        {
            mes = 0,
            mtp = 1
        }

        /// <summary>
        /// The numeric values line up with the record's shape codes: line is 3, the same literal
        /// ConvertShapeRectangleModel tests to return a line model instead of a rectangle.
        /// </summary>
        private enum Shape
        {
            rectangle = 0,
            roundRectangle = 1,
            ellipse = 2,
            line = 3,
            tracker = 4,
            rectangledatalist = 5
        }

        private enum TabType
        {
            DisPlay = 0,
            Print = 1
        }

        /// <summary>
        /// Copies layout, colors, title, Y axis and tolerance settings from graph.kMLineGraph onto
        /// a new MultiChannelGraphModel, then fills its data through UpdateData using a single list
        /// item built from the colorId and the three observation conditions.
        /// </summary>
        private static ICanvasItemModel ConvertLineGraphModel(Graph graph, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary,
                                                             ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            MultiChannelGraphModel graphModel = new MultiChannelGraphModel();

            graphModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // Y is the negated top edge. For example, top -50 and bottom -250 give PositionY 50
            // and a raw height of -250 - (-50) = -200, which the check below turns into 200.
            graphModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            graphModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (graphModel.Height_Px < 0)
            {
                graphModel.Height_Px = graphModel.Height_Px * -1;
            }

            // Width is right minus left taken as is, so left 100 and right 400 give 300.
            graphModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;

            // A noneFillBack value of 0 means the background is filled; any other value leaves the
            // model's default background color in place. The plot area check below follows the
            // same rule.
            if (graph.kMLineGraph.noneFillBack == 0)
            {
                graphModel.BackGround.BackColor = ConvertColorCodeToHex(graph.kMLineGraph.bkColor);
            }

            if (graph.kMLineGraph.noneFillPlotAreaBack == 0)
            {
                graphModel.Pane.BackColor = ConvertColorCodeToHex(graph.kMLineGraph.plotAreaColor);
            }
            graphModel.Pane.BorderColor = ConvertColorCodeToHex(graph.kMLineGraph.plotAreaFrmColor);
            graphModel.GridColor = ConvertColorCodeToHex(graph.kMLineGraph.gridColor);
            graphModel.GridVisible = graph.kMLineGraph.hasGrid == 1;
            graphModel.Title.Label.Text = graph.kMLineGraph.graphTitle;
            graphModel.Title.Label.Visible = graph.kMLineGraph.hasTitle == 1;
            graphModel.Title.Label.Font.SizeInPoints = graph.kMLineGraph.titleFontSize;
            // The stored lfItalic value is cast straight to HtFontStyle, so that enum's numeric
            // values must match the stored flag values.
            graphModel.Title.Label.Font.Style = (HtFontStyle)graph.kMLineGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 counts as bold; any other weight, such as 600 or 800,
            // maps to Normal.
            graphModel.Title.Label.Font.Weight = graph.kMLineGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            graphModel.Title.Label.Color = ConvertColorCodeToHex(graph.kMLineGraph.graphTitleColor);

            graphModel.AxisY.Min.ManualValue = graph.kMLineGraph.dataRangeMin;
            graphModel.AxisY.Min.Auto = graph.kMLineGraph.autoRangeMin == 1;
            graphModel.AxisY.Max.ManualValue = graph.kMLineGraph.dataRangeMax;
            graphModel.AxisY.Max.Auto = graph.kMLineGraph.autoRangeMax == 1;
            // Decimal digits are capped at 2, so a stored 5 becomes 2 while 0, 1 and 2 pass
            // through unchanged.
            graphModel.AxisY.DecimalPlace = graph.kMLineGraph.dataDecimalDigit >= 3 ? 2 : graph.kMLineGraph.dataDecimalDigit;
            // The major grid spacing is rounded to four decimals, with midpoints rounded away from
            // zero; for example, 1.23456 becomes 1.2346.
            graphModel.ScaleY.MainScale.GridSpacing.ManualValue = Math.Round(graph.kMLineGraph.dataRangeMjUnit, 4, MidpointRounding.AwayFromZero);
            graphModel.ScaleY.MainScale.GridSpacing.Auto = graph.kMLineGraph.autoRangeMjUnit == 1;
            // Minor tick visibility is driven by the record's autoRangeMiUnit flag.
            graphModel.ScaleY.SubScale.TickMarkVisible = graph.kMLineGraph.autoRangeMiUnit == 1;
            graphModel.AxisTitleY.Label.Visible=  graph.kMLineGraph.m_bShowDataTitle == 1 ;
            graphModel.AxisTitleY.Label.Font.SizeInPoints = graph.kMLineGraph.dataLabelFontSize;
            graphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)graph.kMLineGraph.dataLabelFont.lfItalic;
            graphModel.AxisTitleY.Label.Font.Weight = graph.kMLineGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            graphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(graph.kMLineGraph.dataLabelColor);

            // The upper and lower tolerance lines share one source flag, so they are always shown
            // or hidden together.
            graphModel.ToleranceUpperVisible = graph.kMLineGraph.hasTolerance == 1;
            graphModel.ToleranceLowerVisible = graph.kMLineGraph.hasTolerance == 1;
            graphModel.LegendLabel.Label.Visible = false;

            // The collection always holds exactly one item, created from the graph's colorId cast
            // to int.
            ListItemCollection collection = new ListItemCollection(new List<IListItem>()
            {
              CreateListItem((int)graph.oCXSerialization.colorId, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, mesFileData)
            });
            // This is the only step that uses dataTree and sessionInfo. It runs after every
            // display property above has been set on the model.
            graphModel.UpdateData(dataTree, collection, sessionInfo);
            return graphModel;
        }

        /// <summary>
        /// Builds a DataListModel from the header rectangle, the optional brush color and the
        /// allData flag.
        /// </summary>
        private static ICanvasItemModel ConvertDataListModel(Graph graph)
        {
            DataListModel dataListModel = new DataListModel();
            // The smaller of left and right becomes X and the width is their difference, so the
            // width stays non-negative whichever edge comes first.
            if (graph.oCXSerialization.rectHeaderLeft > graph.oCXSerialization.rectHeaderRight)
            {
                dataListModel.PositionX_Px = graph.oCXSerialization.rectHeaderRight;
                dataListModel.Width_Px = graph.oCXSerialization.rectHeaderLeft - graph.oCXSerialization.rectHeaderRight;
            }
            else
            {
                dataListModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
                dataListModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            }

            // When top is negative and above bottom, for example top -20 and bottom -80, PositionY
            // is 20 and height is -60, which is then flipped to 60. Otherwise, for example top 10
            // and bottom -20, PositionY is 20 and height is 30.
            if (graph.oCXSerialization.rectHeaderTop < 0 && graph.oCXSerialization.rectHeaderTop > graph.oCXSerialization.rectHeaderBottom)
            {
                dataListModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
                dataListModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            }
            else
            {
                dataListModel.PositionY_Px = graph.oCXSerialization.rectHeaderBottom * -1;
                dataListModel.Height_Px = graph.oCXSerialization.rectHeaderTop - graph.oCXSerialization.rectHeaderBottom;
            }
            if (dataListModel.Height_Px < 0)
            {
                dataListModel.Height_Px = dataListModel.Height_Px * -1;
            }
            // The background color is set only when brush equals 1; any other value keeps the
            // model's default.
            if (graph.oCXSerialization.brush == 1)
            {
                dataListModel.BackGroundColor.BackColor = ConvertColorCodeToHex((int)graph.oCXSerialization.logBrush.lbColor);
            }
            dataListModel.AllDataVisible = graph.dataListGraph.drawDataList.allData == 1;
            return dataListModel;
        }

        /// <summary>
        /// Maps layout, the two background colors, alignment, margins and label visibility from
        /// graph.ralleLorPseudoColor, picks the measurement type, and then fills the group list.
        /// </summary>
        private static ICanvasItemModel ConvertPseudoColorModel(Graph graph, int bankCnt, List<GroupTrait> groupTraits)
        {
            PseudoColorModel pseudomodel = new PseudoColorModel();
            pseudomodel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            pseudomodel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            pseudomodel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (pseudomodel.Height_Px < 0)
            {
                pseudomodel.Height_Px = pseudomodel.Height_Px * -1;
            }
            pseudomodel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            pseudomodel.BackGroundColor1.BackColor = ConvertColorCodeToHex(graph.ralleLorPseudoColor.backColor1);
            pseudomodel.BackGroundColor2.BackColor = ConvertColorCodeToHex(graph.ralleLorPseudoColor.backColor2);
            pseudomodel.BackGroundAlignment = graph.ralleLorPseudoColor.isHorizontal == 1 ? HtBackGroundAlignment.Horizontal : HtBackGroundAlignment.Vertical;
            pseudomodel.Margin.MarginLeft.EditValue = graph.ralleLorPseudoColor.leftMargin;
            pseudomodel.Margin.MarginRight.EditValue = graph.ralleLorPseudoColor.rightMargin;
            pseudomodel.Margin.MarginTop.EditValue = graph.ralleLorPseudoColor.topMargin;
            pseudomodel.Margin.MarginBottom.EditValue = graph.ralleLorPseudoColor.bottomMargin;
            pseudomodel.CaptionLabel.Visible = graph.ralleLorPseudoColor.hasLabel == 1;
            // The sample flag is checked first, so when both the sample and master flags are 1 the
            // model is treated as a sample. A target gets HasMasterTarget only when the master
            // flag is set.
            if (graph.ralleLorPseudoColor.drawOlePseudoColorObj.sampleFlag == 1)
            {
                pseudomodel.MeasurementType.IsSample = true;
                pseudomodel.MeasurementType.IsTarget = false;
            }
            else
            if (graph.ralleLorPseudoColor.drawOlePseudoColorObj.masterFlag == 1)
            {
                pseudomodel.MeasurementType.IsSample = false;
                pseudomodel.MeasurementType.IsTarget = true;
                pseudomodel.MeasurementType.HasMasterTarget = true;
            }
            else
            {
                pseudomodel.MeasurementType.IsSample = false;
                pseudomodel.MeasurementType.IsTarget = true;
                pseudomodel.MeasurementType.HasMasterTarget = false;
            }
            // A bank count of exactly 1 yields a single NoTrait entry marked true. Any other
            // count, including 0, builds the list from ConvertGroupTraits using the graph and the
            // supplied traits.
            if (bankCnt == 1)
            {
                Dictionary<GroupTrait, bool> groupName = new Dictionary<GroupTrait, bool>() { { GroupTrait.NoTrait, true } };
                pseudomodel.UpdateGroupList(groupName);
            }
            else
            {
                pseudomodel.UpdateGroupList(ConvertGroupTraits(graph, groupTraits));
            }

            return pseudomodel;
        }

        /// <summary>
        /// Builds an ImageObjectModel and sets its display type from the record's flags. The path
        /// argument is used only to resolve the image file location when a stored image is shown.
        /// </summary>
        private static ICanvasItemModel ConvertImageObjectModel(Graph graph, string path)
        {
            ImageObjectModel imageModel = new ImageObjectModel();
            imageModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            imageModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            imageModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            if (imageModel.Height_Px < 0)
            {
                imageModel.Height_Px = imageModel.Height_Px * -1;
            }
            imageModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            // The flags are checked in order (image, sample, master), and the first that equals 1
            // wins. When none is set, the result is a target without a master.
            if (graph.pictureViewer.drawOleImageObj.imageFlag == 1)
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Image;
                // For a source path whose extension matches this literal, the stored image path
                // loses its first character and is appended to the source file's directory. For
                // example, directory "C:\work" and image path ".\pic.bmp" give "C:\work\pic.bmp".
                // For any other extension, the stored path is used unchanged.
                if (Path.GetExtension(path).Equals("UNREADABLE_STRING"))
                {
                    string directory = Path.GetDirectoryName(path);
                    imageModel.ImageObjectItem.ImageFileName = directory + graph.pictureViewer.drawOleImageObj.imagePath.Substring(1);
                }
                else
                {
                    imageModel.ImageObjectItem.ImageFileName = graph.pictureViewer.drawOleImageObj.imagePath;
                }
            }
            else if (graph.pictureViewer.drawOleImageObj.sampleFlag == 1)
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Sample;
            }
            else if (graph.pictureViewer.drawOleImageObj.masterFlag == 1)
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Target;
                imageModel.ImageObjectItem.HasMasterTarget = true;
            }
            else
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Target;
                imageModel.ImageObjectItem.HasMasterTarget = false;
            }
            return imageModel;
        }

        /// <summary>
        /// Returns a ShapeLineModel when the record's shape code is 3 and a ShapeRectangleModel for
        /// every other code, including rounded rectangles and ellipses.
        /// </summary>
        private static ICanvasItemModel ConvertShapeRectangleModel(Graph graph)
        {
            if (graph.rectGraph.drawRect.shape == 3)
            {
                ShapeLineModel shapeLinemodel = new ShapeLineModel();
                // The start X is the smaller of left and right, so the line always runs left to
                // right on X.
                if (graph.oCXSerialization.rectHeaderLeft > graph.oCXSerialization.rectHeaderRight)
                {
                    shapeLinemodel.StartPositionX_Px = graph.oCXSerialization.rectHeaderRight;
                    shapeLinemodel.EndPositionX_Px = graph.oCXSerialization.rectHeaderLeft;
                }
                else
                {
                    shapeLinemodel.StartPositionX_Px = graph.oCXSerialization.rectHeaderLeft;
                    shapeLinemodel.EndPositionX_Px = graph.oCXSerialization.rectHeaderRight;
                }
                // Y values are not reordered: the start comes from the negated bottom and the end
                // from the negated top. A bottom of -30 and a top of -10 give a start of 30 and an
                // end of 10.
                shapeLinemodel.StartPositionY_Px = graph.oCXSerialization.rectHeaderBottom * -1;
                shapeLinemodel.EndPositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
                shapeLinemodel.LineObject.Color = ConvertColorCodeToHex((int)graph.oCXSerialization.tagLogPen.lopnColor);
                // Both the line thickness here and the rectangle border thickness below come from
                // the pen's pointX value.
                shapeLinemodel.LineObject.Size = new HtNumericalValue((double)graph.oCXSerialization.tagLogPen.pointX);
                // Pen style 1 gives Dash and 2 gives Dot. Style 0 and any unlisted value fall back
                // to a solid Line.
                switch ((int)graph.oCXSerialization.tagLogPen.lopnStyle)
                {
                    case 1:
                        shapeLinemodel.LineObject.Style = HtLineStyle.Dash;
                        break;

                    case 2:
                        shapeLinemodel.LineObject.Style = HtLineStyle.Dot;
                        break;

                    case 0:
                    default:
                        shapeLinemodel.LineObject.Style = HtLineStyle.Line;
                        break;
                }
                return shapeLinemodel;
            }
            ShapeRectangleModel rectangleModel = new ShapeRectangleModel();
            // The rectangle uses the same X and Y normalization as ConvertDataListModel, so it
            // gets non-negative width and height from either edge order.
            if (graph.oCXSerialization.rectHeaderLeft > graph.oCXSerialization.rectHeaderRight)
            {
                rectangleModel.PositionX_Px = graph.oCXSerialization.rectHeaderRight;
                rectangleModel.Width_Px = graph.oCXSerialization.rectHeaderLeft - graph.oCXSerialization.rectHeaderRight;
            }
            else
            {
                rectangleModel.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
                rectangleModel.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            }

            if ((graph.oCXSerialization.rectHeaderTop < 0) && (graph.oCXSerialization.rectHeaderTop > graph.oCXSerialization.rectHeaderBottom))
            {
                rectangleModel.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
                rectangleModel.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;
            }
            else
            {
                rectangleModel.PositionY_Px = graph.oCXSerialization.rectHeaderBottom * -1;
                rectangleModel.Height_Px = graph.oCXSerialization.rectHeaderTop - graph.oCXSerialization.rectHeaderBottom;
            }
            if (rectangleModel.Height_Px < 0)
            {
                rectangleModel.Height_Px = rectangleModel.Height_Px * -1;
            }
            // The radius is taken from RoundnessCPoinX only when it is above 0 and at most
            // FIfIdKMXYGraph. A value of 0, a negative value or a larger value gives a radius of
            // 1.
            if (graph.rectGraph.drawRect.RoundnessCPoinX > 0 && graph.rectGraph.drawRect.RoundnessCPoinX <= FIfIdKMXYGraph)
            {
                rectangleModel.ShapeRadius.EditValue = graph.rectGraph.drawRect.RoundnessCPoinX;
            }
            else
            {
                rectangleModel.ShapeRadius.EditValue = 1;
            }

            rectangleModel.ShapeBorder.BorderThickness = new HtNumericalValue((double)graph.oCXSerialization.tagLogPen.pointX);
            rectangleModel.ShapeBorder.BorderColor = ConvertColorCodeToHex((int)graph.oCXSerialization.tagLogPen.lopnColor);
            // The fill color is applied only when brush equals 1; otherwise the rectangle keeps
            // the model's default background.
            if (graph.oCXSerialization.brush == 1)
            {
                rectangleModel.ShapeBackGroud.BackColor = ConvertColorCodeToHex((int)graph.oCXSerialization.logBrush.lbColor);
            }
            return rectangleModel;
        }
    }
}
