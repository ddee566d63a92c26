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
        /// Builds a multi-channel line graph from a stored graph object, then binds it to the data
        /// tree through a single list item made from the object's color id and the three
        /// observation conditions.
        /// </summary>
        private static ICanvasItemModel ConvertLineGraphModel(Graph obj, ObservationConditionItem obsConditionPrimary, ObservationConditionItem obsConditionSecondary,
                                                             ObservationConditionItem obsConditionTertiary, DataTree dataTree, SessionInfo sessionInfo, UserDefinedInformationList userDefinedInformationRecords, MesFileData mesFileData)
        {
            MultiChannelGraphModel graphModel = new MultiChannelGraphModel();

            graphModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            // Stored top coordinates are negated to get the canvas Y position, so a stored top of
            // -120 places the item at Y 120.
            graphModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            // Stored top and bottom may arrive in either order, so the height is taken as an
            // absolute value: top -120 and bottom -300 give -180, stored as 180.
            graphModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (graphModel.Height_Px < 0)
            {
                graphModel.Height_Px = graphModel.Height_Px * -1;
            }

            // Width is not normalised here, so a left edge greater than the right edge yields a
            // negative width.
            graphModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;

            // A zero flag means the background is filled; otherwise the model keeps its default
            // back color.
            if (obj.kMLineGraph.noneFillBack == 0)
            {
                graphModel.BackGround.BackColor = ConvertColorCodeToHex(obj.kMLineGraph.bkColor);
            }

            if (obj.kMLineGraph.noneFillPlotAreaBack == 0)
            {
                graphModel.Pane.BackColor = ConvertColorCodeToHex(obj.kMLineGraph.plotAreaColor);
            }
            graphModel.Pane.BorderColor = ConvertColorCodeToHex(obj.kMLineGraph.plotAreaFrmColor);
            graphModel.GridColor = ConvertColorCodeToHex(obj.kMLineGraph.gridColor);
            graphModel.GridVisible = obj.kMLineGraph.hasGrid == 1;
            graphModel.Title.Label.Text = obj.kMLineGraph.graphTitle;
            graphModel.Title.Label.Visible = obj.kMLineGraph.hasTitle == 1;
            graphModel.Title.Label.Font.SizeInPoints = obj.kMLineGraph.titleFontSize;
            graphModel.Title.Label.Font.Style = (HtFontStyle)obj.kMLineGraph.titleFont.lfItalic;
            // Only a weight of exactly 700 maps to bold; any other weight, including heavier ones,
            // becomes normal.
            graphModel.Title.Label.Font.Weight = obj.kMLineGraph.titleFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            graphModel.Title.Label.Color = ConvertColorCodeToHex(obj.kMLineGraph.graphTitleColor);

            graphModel.AxisY.Min.ManualValue = obj.kMLineGraph.dataRangeMin;
            graphModel.AxisY.Min.Auto = obj.kMLineGraph.autoRangeMin == 1;
            graphModel.AxisY.Max.ManualValue = obj.kMLineGraph.dataRangeMax;
            graphModel.AxisY.Max.Auto = obj.kMLineGraph.autoRangeMax == 1;
            // Decimal places are capped at 2, so a stored value of 3 or more becomes 2 while 0 to
            // 2 pass through.
            graphModel.AxisY.DecimalPlace = obj.kMLineGraph.dataDecimalDigit >= 3 ? 2 : obj.kMLineGraph.dataDecimalDigit;
            // Grid spacing is rounded to four decimals away from zero, so 0.12345 becomes 0.1235.
            graphModel.ScaleY.MainScale.GridSpacing.ManualValue = Math.Round(obj.kMLineGraph.dataRangeMjUnit, 4, MidpointRounding.AwayFromZero);
            graphModel.ScaleY.MainScale.GridSpacing.Auto = obj.kMLineGraph.autoRangeMjUnit == 1;
            // Sub-scale tick visibility is driven by the minor-unit auto flag.
            graphModel.ScaleY.SubScale.TickMarkVisible = obj.kMLineGraph.autoRangeMiUnit == 1;
            graphModel.AxisTitleY.Label.Visible=  obj.kMLineGraph.m_bShowDataTitle == 1 ;
            graphModel.AxisTitleY.Label.Font.SizeInPoints = obj.kMLineGraph.dataLabelFontSize;
            graphModel.AxisTitleY.Label.Font.Style = (HtFontStyle)obj.kMLineGraph.dataLabelFont.lfItalic;
            graphModel.AxisTitleY.Label.Font.Weight = obj.kMLineGraph.dataLabelFont.lfWeight == 700 ? HtFontweight.Bold : HtFontweight.Normal;
            graphModel.AxisTitleY.Label.Color = ConvertColorCodeToHex(obj.kMLineGraph.dataLabelColor);

            // A single tolerance flag drives both the upper and lower tolerance lines.
            graphModel.ToleranceUpperVisible = obj.kMLineGraph.hasTolerance == 1;
            graphModel.ToleranceLowerVisible = obj.kMLineGraph.hasTolerance == 1;
            graphModel.LegendLabel.Label.Visible = false;

            ListItemCollection collection = new ListItemCollection(new List<IListItem>()
            {
              CreateListItem((int)obj.oCXSerialization.colorId, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, mesFileData)
            });
            // Data is attached last, after every display setting is in place.
            graphModel.UpdateData(dataTree, collection, sessionInfo);
            return graphModel;
        }

        /// <summary>
        /// Builds a data list whose rectangle is normalised so position is the smaller corner and
        /// width and height are non-negative.
        /// </summary>
        private static ICanvasItemModel ConvertDataListModel(Graph obj)
        {
            DataListModel dataListModel = new DataListModel();
            if (obj.oCXSerialization.rectHeaderLeft > obj.oCXSerialization.rectHeaderRight)
            {
                dataListModel.PositionX_Px = obj.oCXSerialization.rectHeaderRight;
                dataListModel.Width_Px = obj.oCXSerialization.rectHeaderLeft - obj.oCXSerialization.rectHeaderRight;
            }
            else
            {
                dataListModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
                dataListModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            }

            // Top is used as the position only when it is negative and above bottom; every other
            // case positions from bottom, and the sign check below keeps the height non-negative.
            if (obj.oCXSerialization.rectHeaderTop < 0 && obj.oCXSerialization.rectHeaderTop > obj.oCXSerialization.rectHeaderBottom)
            {
                dataListModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
                dataListModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            }
            else
            {
                dataListModel.PositionY_Px = obj.oCXSerialization.rectHeaderBottom * -1;
                dataListModel.Height_Px = obj.oCXSerialization.rectHeaderTop - obj.oCXSerialization.rectHeaderBottom;
            }
            if (dataListModel.Height_Px < 0)
            {
                dataListModel.Height_Px = dataListModel.Height_Px * -1;
            }
            // The background color is copied only when the brush flag is 1; otherwise the default
            // stays.
            if (obj.oCXSerialization.brush == 1)
            {
                dataListModel.BackGroundColor.BackColor = ConvertColorCodeToHex((int)obj.oCXSerialization.logBrush.lbColor);
            }
            dataListModel.AllDataVisible = obj.dataListGraph.drawDataList.allData == 1;
            return dataListModel;
        }

        /// <summary>
        /// Builds a pseudo-color view; a bank count of 1 forces a single group with no trait, while
        /// any other count takes the groups converted from the stored object.
        /// </summary>
        private static ICanvasItemModel ConvertPseudoColorModel(Graph obj, int bankCnt, List<GroupTrait> groupTraits)
        {
            PseudoColorModel pseudomodel = new PseudoColorModel();
            pseudomodel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            pseudomodel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            pseudomodel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (pseudomodel.Height_Px < 0)
            {
                pseudomodel.Height_Px = pseudomodel.Height_Px * -1;
            }
            pseudomodel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            pseudomodel.BackGroundColor1.BackColor = ConvertColorCodeToHex(obj.ralleLorPseudoColor.backColor1);
            pseudomodel.BackGroundColor2.BackColor = ConvertColorCodeToHex(obj.ralleLorPseudoColor.backColor2);
            pseudomodel.BackGroundAlignment = obj.ralleLorPseudoColor.isHorizontal == 1 ? HtBackGroundAlignment.Horizontal : HtBackGroundAlignment.Vertical;
            pseudomodel.Margin.MarginLeft.EditValue = obj.ralleLorPseudoColor.leftMargin;
            pseudomodel.Margin.MarginRight.EditValue = obj.ralleLorPseudoColor.rightMargin;
            pseudomodel.Margin.MarginTop.EditValue = obj.ralleLorPseudoColor.topMargin;
            pseudomodel.Margin.MarginBottom.EditValue = obj.ralleLorPseudoColor.bottomMargin;
            pseudomodel.CaptionLabel.Visible = obj.ralleLorPseudoColor.hasLabel == 1;
            // The sample flag wins over the master flag; when neither is set the view shows the
            // target without a master target.
            if (obj.ralleLorPseudoColor.drawOlePseudoColorObj.sampleFlag == 1)
            {
                pseudomodel.MeasurementType.IsSample = true;
                pseudomodel.MeasurementType.IsTarget = false;
            }
            else
            if (obj.ralleLorPseudoColor.drawOlePseudoColorObj.masterFlag == 1)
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
            if (bankCnt == 1)
            {
                Dictionary<GroupTrait, bool> groupName = new Dictionary<GroupTrait, bool>() { { GroupTrait.NoTrait, true } };
                pseudomodel.UpdateGroupList(groupName);
            }
            else
            {
                pseudomodel.UpdateGroupList(ConvertGroupTraits(obj, groupTraits));
            }

            return pseudomodel;
        }

        /// <summary>
        /// Builds an image item; the path argument is used only to resolve a relative image path
        /// when its extension matches the one checked below.
        /// </summary>
        private static ICanvasItemModel ConvertImageObjectModel(Graph obj, string path)
        {
            ImageObjectModel imageModel = new ImageObjectModel();
            imageModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
            imageModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
            imageModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            if (imageModel.Height_Px < 0)
            {
                imageModel.Height_Px = imageModel.Height_Px * -1;
            }
            imageModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            if (obj.pictureViewer.drawOleImageObj.imageFlag == 1)
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Image;
                if (Path.GetExtension(path).Equals("UNREADABLE_STRING"))
                {
                    string directory = Path.GetDirectoryName(path);
                    // The first character of the stored image path is dropped and the remainder
                    // appended to the report's directory, with no separator added.
                    imageModel.ImageObjectItem.ImageFileName = directory + obj.pictureViewer.drawOleImageObj.imagePath.Substring(1);
                }
                else
                {
                    imageModel.ImageObjectItem.ImageFileName = obj.pictureViewer.drawOleImageObj.imagePath;
                }
            }
            else if (obj.pictureViewer.drawOleImageObj.sampleFlag == 1)
            {
                imageModel.ImageObjectItem.ImageDisplayItem = ImageDisplayTypeEnum.Sample;
            }
            else if (obj.pictureViewer.drawOleImageObj.masterFlag == 1)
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
        /// A stored shape of 3 becomes a line; every other shape becomes a rectangle.
        /// </summary>
        private static ICanvasItemModel ConvertShapeRectangleModel(Graph obj)
        {
            if (obj.rectGraph.drawRect.shape == 3)
            {
                ShapeLineModel shapeLinemodel = new ShapeLineModel();
                // X endpoints are ordered so the line starts at the smaller X, while Y start and
                // end come from negated bottom and top without reordering.
                if (obj.oCXSerialization.rectHeaderLeft > obj.oCXSerialization.rectHeaderRight)
                {
                    shapeLinemodel.StartPositionX_Px = obj.oCXSerialization.rectHeaderRight;
                    shapeLinemodel.EndPositionX_Px = obj.oCXSerialization.rectHeaderLeft;
                }
                else
                {
                    shapeLinemodel.StartPositionX_Px = obj.oCXSerialization.rectHeaderLeft;
                    shapeLinemodel.EndPositionX_Px = obj.oCXSerialization.rectHeaderRight;
                }
                shapeLinemodel.StartPositionY_Px = obj.oCXSerialization.rectHeaderBottom * -1;
                shapeLinemodel.EndPositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
                shapeLinemodel.LineObject.Color = ConvertColorCodeToHex((int)obj.oCXSerialization.tagLogPen.lopnColor);
                shapeLinemodel.LineObject.Size = new HtNumericalValue((double)obj.oCXSerialization.tagLogPen.pointX);
                // Pen styles 1 and 2 map to dash and dot; 0 and any unknown value fall back to
                // solid.
                switch ((int)obj.oCXSerialization.tagLogPen.lopnStyle)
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
            if (obj.oCXSerialization.rectHeaderLeft > obj.oCXSerialization.rectHeaderRight)
            {
                rectangleModel.PositionX_Px = obj.oCXSerialization.rectHeaderRight;
                rectangleModel.Width_Px = obj.oCXSerialization.rectHeaderLeft - obj.oCXSerialization.rectHeaderRight;
            }
            else
            {
                rectangleModel.PositionX_Px = obj.oCXSerialization.rectHeaderLeft;
                rectangleModel.Width_Px = obj.oCXSerialization.rectHeaderRight - obj.oCXSerialization.rectHeaderLeft;
            }

            if ((obj.oCXSerialization.rectHeaderTop < 0) && (obj.oCXSerialization.rectHeaderTop > obj.oCXSerialization.rectHeaderBottom))
            {
                rectangleModel.PositionY_Px = obj.oCXSerialization.rectHeaderTop * -1;
                rectangleModel.Height_Px = obj.oCXSerialization.rectHeaderBottom - obj.oCXSerialization.rectHeaderTop;
            }
            else
            {
                rectangleModel.PositionY_Px = obj.oCXSerialization.rectHeaderBottom * -1;
                rectangleModel.Height_Px = obj.oCXSerialization.rectHeaderTop - obj.oCXSerialization.rectHeaderBottom;
            }
            if (rectangleModel.Height_Px < 0)
            {
                rectangleModel.Height_Px = rectangleModel.Height_Px * -1;
            }
            // Roundness outside the range above 0 up to the limit is replaced with a radius of 1.
            if (obj.rectGraph.drawRect.RoundnessCPoinX > 0 && obj.rectGraph.drawRect.RoundnessCPoinX <= FIfIdKMXYGraph)
            {
                rectangleModel.ShapeRadius.EditValue = obj.rectGraph.drawRect.RoundnessCPoinX;
            }
            else
            {
                rectangleModel.ShapeRadius.EditValue = 1;
            }

            rectangleModel.ShapeBorder.BorderThickness = new HtNumericalValue((double)obj.oCXSerialization.tagLogPen.pointX);
            rectangleModel.ShapeBorder.BorderColor = ConvertColorCodeToHex((int)obj.oCXSerialization.tagLogPen.lopnColor);
            if (obj.oCXSerialization.brush == 1)
            {
                rectangleModel.ShapeBackGroud.BackColor = ConvertColorCodeToHex((int)obj.oCXSerialization.logBrush.lbColor);
            }
            return rectangleModel;
        }
    }
}
