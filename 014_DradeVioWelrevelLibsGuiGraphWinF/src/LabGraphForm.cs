/*
 * Hosts a DevExpress chart with two panes: the a/b plane, which can show a color-space image as
 * its background, and an L chart pane on its own secondary axes. The constructor builds the chart
 * and wraps its title, legend, axes, scales, background and default pane in model objects. The
 * Draw methods copy caller settings into those objects, and the line methods add converted point
 * series inside BeginUpdate/EndUpdate batches. SetGraphSize sizes the control and chart for the
 * DPI scale and shows or hides the L pane. The background is cropped from a template image to fit
 * the axis ranges, and this control disposes each bitmap it replaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    public partial class LabGraphForm : UserControl, ILabGraph
    {
        private static readonly string DummySeries1;
        private static readonly string DummySeries2;
        /// <summary>
        /// Index of the single title that InitializeChart adds to the chart, used wherever that
        /// title is read or bound.
        /// </summary>
        private static readonly int TitleIndex = 0;

        public ChartControl GraphFormChartControl => _chartControl;

        #region プロパティ
        // プロットしたLabの情報＆色
        private readonly ObservableCollection<HtPointSeries> _hPointSeries = new ObservableCollection<HtPointSeries>();
        public ObservableCollection<HtPointSeries> PointSeries => _hPointSeries;

        public HtAxis AxisX { get; private set; }
        public HtAxisTitle AxisTitleX { get; private set; }
        public HtScale ScaleX { get; private set; }

        public HtAxis AxisY { get; private set; }
        public HtAxisTitle AxisTitleY { get; private set; }
        public HtScale ScaleY { get; private set; }

        public HtGraphTitle Title { get; private set; }
        public HtLegendLabel LegendLabel { get; private set; }

        public HtBackGround BackGround { get; private set; }
        public HtPane Pane { get; private set; }

        public HtAxis LAxisX { get; private set; }
        public HtAxis LAxisY { get; private set; }
        public HtAxisTitle LAxisTitleY { get; private set; }
        public HtScale LScaleY { get; private set; }

        #endregion

        #region フィールド
        /// <summary>
        /// Bitmap currently installed as the a/b pane background; this control owns it and disposes
        /// it when it is replaced and in the finalizer.
        /// </summary>
        private Bitmap _drawingColorSpaceBitmap;
        private ChartControl _chartControl;
        private XYDiagram _diagramChartControl;
        private XYDiagramPane _lChartPane;
        private IContainer components;
        #endregion

        /// <summary>
        /// InitializeComponent must run before InitializeChart. Until InitializeChart has run, the
        /// chart field and the bound model properties are null, and every Draw method depends on
        /// them.
        /// </summary>
        public LabGraphForm()
        {
            InitializeComponent();
            InitializeChart();
        }

        ~LabGraphForm()
        {
            _drawingColorSpaceBitmap?.Dispose();
        }

        public void SetGraphSize(int width, int height, bool lChartVisible, bool legendVisible, HtAxis axisY, HtAxisTitle axisTitleX, HtAxisTitle axisTitleY, HtGraphTitle title)
        {
            if(lChartVisible)
            {
                _lChartPane.Visibility = ChartElementVisibility.Visible;
            }
            else
            {
                _lChartPane.Visibility = ChartElementVisibility.Hidden;
            }
            
            int cWidth = 0;
            int cHeight = 0;
            // The chart size is measured with a Graphics object from this control, so the axis
            // label and title fonts are measured the way they will render. The third value of the
            // returned tuple is discarded.
            using (var g = CreateGraphics())
            {
                (cWidth, cHeight, _) = GraphElementAdapter.CalculateAbChartSize(g, width, height,
                    lChartVisible, legendVisible, axisY, _diagramChartControl.AxisX.Label.Font, _diagramChartControl.AxisY.Label.Font,
                    axisTitleX, axisTitleY,
                    title, _chartControl.Titles[TitleIndex].Indent);
            }

            // Both the control and the chart are scaled by the same DPI factor, and the cast
            // truncates. For example, with a scale of 1.5 a width of 401 becomes 601.
            var dpiScale = GraphElementAdapter.GetDpiScale();
            var formWidth = (int)(width * dpiScale);
            var formHeight = (int)(height * dpiScale);
            Size = new Size(formWidth, formHeight);

            var chartWidth = (int)(cWidth * dpiScale);
            var chartHeight = (int)(cHeight * dpiScale);
            _chartControl.Size = new Size(chartWidth, chartHeight);
            _chartControl.Location = new Point(0, 0);
        }
        public void DrawColorSpaceTemplate(bool visible, HtAxis axisX, HtAxis axisY, HtAutoOrManual<double> MaxWidthData)
        {
            // The new bitmap is installed before the old one is disposed, so the pane never holds
            // a disposed image. When the template returns null, null is assigned as the back
            // image.
            var old = _drawingColorSpaceBitmap;
            _drawingColorSpaceBitmap = CreateDrawingColorSpaceTemplate(visible, axisX, axisY);
            _diagramChartControl.DefaultPane.BackImage.Image = _drawingColorSpaceBitmap;
            old?.Dispose();
        }

        public Bitmap CreateDrawingColorSpaceTemplate(bool visible, HtAxis axisX, HtAxis axisY)
        {
            // Returns null when the template is hidden or when either axis range lies wholly
            // outside -100..100, because no part of the template falls inside the visible area.
            if (!visible || axisX.Min.Value >= 100 || axisX.Max.Value <= -100
                    || axisY.Min.Value >= 100 || axisY.Max.Value <= -100)
            {
                return null;
            }

            // The top-left corner of the visible area in Lab coordinates is the X minimum and the
            // Y maximum, rounded away from zero, so -49.5 becomes -50.
            int xCoordinateInLab = (int)Math.Round(axisX.Min.Value, MidpointRounding.AwayFromZero);
            int yCoordinateInLab = (int)Math.Round(axisY.Max.Value, MidpointRounding.AwayFromZero);

            // The crop is square and its side comes only from the X span: half the span times
            // TemplateScale. For example, X from -50 to 50 gives 50 * TemplateScale. A zero span
            // falls back to one TemplateScale unit.
            int drawingRectangleSize = (int)Math.Round(Math.Abs(axisX.Max.Value - axisX.Min.Value) / 2.0 * ColorSpaceTemplate.TemplateScale, MidpointRounding.AwayFromZero);
            if (drawingRectangleSize <= 0)
            {
                drawingRectangleSize = ColorSpaceTemplate.TemplateScale;
            }

            // Maps Lab -100..100 onto template pixels at half resolution. The integer division
            // truncates toward zero, so an xCoordinateInLab of -51 gives 49 / 2 = 24. For X
            // -50..50 and Y -50..50, templateX is 25 * TemplateScale and templateY is -25 *
            // TemplateScale.
            int templateX = (xCoordinateInLab + 100) / 2 * ColorSpaceTemplate.TemplateScale;
            int templateY = (yCoordinateInLab - 100) / 2 * ColorSpaceTemplate.TemplateScale;

            // Negative offsets mean the visible area starts beyond the template edge. In that case
            // the crop is clamped to start at 0, and the missing part is handled later by the
            // drawing offset.
            int tempX = templateX > 0 ? templateX : 0;
            int tempY = templateY * -1;
            if (tempY < 0)
            {
                tempY = 0;
            }
            var tempRectangle = new Rectangle(tempX, tempY, drawingRectangleSize, drawingRectangleSize);
            var image = ColorSpaceTemplate.CropRectangleFromImage(tempRectangle);

            // When the whole range lies inside -100..100, the crop already covers the view. It
            // only needs to be enlarged if it is small.
            if (axisX.Min.Value >= -100 && axisX.Max.Value <= 100 &&
                axisY.Min.Value >= -100 && axisY.Max.Value <= 100)
            {
                return CreateBitmapForSmallSize(image);
            }

            // When the range extends past -100 on X or past 100 on Y, the crop is shifted inside a
            // square canvas by the amount it was clamped. For example, X from -150 to 150 gives
            // templateX = -25 * TemplateScale, so drawingX = 25 * TemplateScale on a canvas 150 *
            // TemplateScale wide.
            int drawingX = xCoordinateInLab < -100 ? templateX * -1 : 0;
            int drawingY = yCoordinateInLab > 100 ? templateY : 0;
            var returnImage = ColorSpaceTemplate.DrawImage(drawingX, drawingY, drawingRectangleSize, drawingRectangleSize, image);
            image.Dispose();

            return returnImage;
        }
        /// <summary>
        /// Copies the settings into the model objects that InitializeChart created with MakeBinded
        /// for the chart's primary X axis, its title and its scale. DrawYAxis does the same for the
        /// Y axis.
        /// </summary>
        public void DrawXAxis(HtAxis axisX, HtScale scaleX, HtAxisTitle axisTitleX)
        {
            AxisX.CopyFrom(axisX);
            ScaleX.CopyFrom(scaleX);
            AxisTitleX.CopyFrom(axisTitleX);
        }
        public void DrawYAxis(HtAxis axisY, HtScale scaleY, HtAxisTitle axisTitleY)
        {
            AxisY.CopyFrom(axisY);
            ScaleY.CopyFrom(scaleY);
            AxisTitleY.CopyFrom(axisTitleY);
        }
        
        public void DrawTitle(HtGraphTitle title)
        {
            Title.CopyFrom(title);
        }
        /// <summary>
        /// The primary axis colors are set from the pane's border color, so the axes match the
        /// frame. These assignments replace the color that CopyFrom or InitializeChart gave them.
        /// </summary>
        public void DrawBackGround(HtBackGround backGround, HtPane pane)
        {
            BackGround.CopyFrom(backGround);
            Pane.CopyFrom(pane);
            AxisX.Color = pane.BorderColor;
            AxisY.Color = pane.BorderColor;
        }
        /// <summary>
        /// Targets the first secondary X axis, which carries the L chart's series.
        /// </summary>
        public void DrawLChartXAxis(HtAxis lAxisX)
        {
            LAxisX.CopyFrom(lAxisX);
        }
        public void DrawLChartYAxis(HtAxis lAxisY, HtScale lScaleY, HtAxisTitle lAxisTitleY)
        {
            LAxisY.CopyFrom(lAxisY);
            LScaleY.CopyFrom(lScaleY);
            LAxisTitleY.CopyFrom(lAxisTitleY);
        }

        /// <summary>
        /// The removals are batched between BeginUpdate and EndUpdate, so the chart redraws once
        /// rather than once per removed series.
        /// </summary>
        public void ClearLines()
        {
            _chartControl.Series.BeginUpdate();
            ClearSeries();
            _chartControl.Series.EndUpdate();
        }
        /// <summary>
        /// Adds one series per entry to the a/b pane on the primary axes, next to the series
        /// already present. Call ClearLines first to replace the series instead of adding to them.
        /// </summary>
        public void DrawLine(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            // PointSeries add
            _chartControl.Series.BeginUpdate();
            DrawPointSeries(pointSeriesList, sampleDataNoVisible);
            _chartControl.Series.EndUpdate();
        }
        /// <summary>
        /// Same as DrawLine, but each series is moved onto the L pane and its secondary axes before
        /// it is added.
        /// </summary>
        public void DrawLChartPointLine(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            // PointSeries add
            _chartControl.Series.BeginUpdate();
            DrawLChartPointSeries(pointSeriesList, sampleDataNoVisible);
            _chartControl.Series.EndUpdate();
        }

        #region private method

        /// <summary>
        /// Builds the chart: the a/b plane on the default pane and the lightness-over-time chart on
        /// its own pane beside it, on the first secondary X and Y axes, and binds the model
        /// objects to them.
        /// </summary>
        private void InitializeChart()
        {
            _chartControl = new ChartControl();
            _chartControl.Series.Clear();
            // Two placeholder point series stay in the chart; ClearSeries keeps them by name.
            _chartControl.Series.Add(new Series(DummySeries1, ViewType.Point) { ShowInLegend = false });
            _chartControl.Series.Add(new Series(DummySeries2, ViewType.Point) { ShowInLegend = false });
            _diagramChartControl = _chartControl.Diagram as XYDiagram;

            _chartControl.Legend.Visibility = DefaultBoolean.False;
            _chartControl.BorderOptions.Color = Color.Transparent;
            _chartControl.BackColor = Color.Transparent;
            BackColor = Color.Transparent;

            // The L chart pane sits right of the a/b pane, widths weighted AbCharGridWeight to LCharGridWeight.
            _lChartPane = new XYDiagramPane("lChartPane");
            _diagramChartControl.Panes.Add(_lChartPane);
            // Grid layout with two weighted columns. The default pane is placed in column 0 and
            // the L pane in column 1.
            _diagramChartControl.PaneLayout.AutoLayoutMode = PaneAutoLayoutMode.Grid;
            _diagramChartControl.PaneLayout.ColumnDefinitions.Add(new LayoutDefinition { SizeMode = PaneSizeMode.UseWeight, Weight = GraphElementAdapter.AbCharGridWeight });
            _diagramChartControl.PaneLayout.ColumnDefinitions.Add(new LayoutDefinition { SizeMode = PaneSizeMode.UseWeight, Weight = GraphElementAdapter.LCharGridWeight });
            _diagramChartControl.DefaultPane.LayoutOptions.Column = 0;
            _lChartPane.LayoutOptions.Column = 1;
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
            _lChartPane.BackColor = Color.Transparent;
            _lChartPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
            // Stretch makes the color-space bitmap fill the pane whatever its pixel size.
            _diagramChartControl.DefaultPane.BackImage.Stretch = true;

            // Secondary axes: index 0 is the L chart's, index 1 the auxiliary a/b axis.
            _diagramChartControl.SecondaryAxesX.Add(new SecondaryAxisX("lChartAxisX"));
            _diagramChartControl.SecondaryAxesY.Add(new SecondaryAxisY("lChartAxisY"));
            _diagramChartControl.SecondaryAxesX.Add(new SecondaryAxisX("axisX2"));
            _diagramChartControl.SecondaryAxesY.Add(new SecondaryAxisY("axisY2"));

            // Gives the primary X and Y axes and the L chart's Y axis the same gridlines, colors
            // and fixed label placement. The secondary X axes are not included.
            foreach (Axis axis in new Axis[] { _diagramChartControl.AxisX, _diagramChartControl.AxisY, _diagramChartControl.SecondaryAxesY[0] })
            {
                axis.GridLines.Visible = true;
                axis.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
                axis.Color = GraphElementAdapter.GridLineDefaultColor;
                axis.Label.ResolveOverlappingOptions.AllowStagger = false;
                axis.Label.ResolveOverlappingOptions.AllowRotate = false;
                axis.Title.Text = string.Empty;
                axis.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
                axis.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
            }

            _chartControl.Titles.Add(new ChartTitle());
            _chartControl.Titles[TitleIndex].Visibility = DefaultBoolean.False;
            _chartControl.Titles[TitleIndex].Text = string.Empty;
            _chartControl.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
            // From here on, the Ht* model objects wrap the chart elements. The Draw methods write
            // to these wrappers and never touch the chart elements directly.
            Title = GraphElementAdapter.MakeBinded(_chartControl.Titles[TitleIndex]);
            LegendLabel = GraphElementAdapter.MakeBinded(_chartControl.Legend);

            AxisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            AxisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
            AxisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            AxisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
            ScaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            ScaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
            // The L chart uses index 0 of the secondary axes. Index 1 is added but never bound
            // here.
            LAxisX = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesX[0]);
            LAxisY = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesY[0]);
            LAxisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.SecondaryAxesY[0]);
            LScaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.SecondaryAxesY[0]);
            BackGround = GraphElementAdapter.MakeBinded(this);
            Pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);

            // The chart becomes a child of this control, and SetGraphSize later places it at 0,0.
            Controls.Add(_chartControl);
        }
        private void ClearSeries()
        {
            // Matching series are collected first and removed afterwards, so the series collection
            // is not changed while it is being enumerated. Only series whose names differ from
            // both placeholder names are removed.
            var list = new List<Series>();
            foreach (Series s in _chartControl.Series)
            {
                if (s.Name != DummySeries1 && s.Name != DummySeries2)
                {
                    list.Add(s);
                }
            }
            
            foreach (var s in list)
            {
                _chartControl.Series.Remove(s);
            }
        }
        private void DrawPointSeries(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            foreach (var p in pointSeriesList)
            {
                Series s = GraphElementAdapter.ConvertPointSeries(p);

                // The non-short-circuit & evaluates both sides. A label is shown only when the
                // series has non-empty label text and the flag is true. Otherwise the series keeps
                // the labels that ConvertPointSeries gave it.
                if (!string.IsNullOrEmpty(p.DataLabel.Label.Text) & sampleDataNoVisible)
                {
                    s.LabelsVisibility = DefaultBoolean.True;

                    s.Label.LineVisibility = DefaultBoolean.False;
                    s.Label.LineLength = 5;
                    s.Label.Border.Visibility = DefaultBoolean.False;
                    s.Label.BackColor = Color.Transparent;
                    s.Label.TextColor = Color.Black;
                    // The label text becomes the TextPattern, so every point in the series shows
                    // the same text.
                    s.Label.TextPattern = p.DataLabel.Label.Text;
                    s.Label.ResolveOverlappingMode = ResolveOverlappingMode.None;
                }

                _chartControl.Series.Add(s);
            }
        }
        private void DrawLChartPointSeries(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            foreach (var p in pointSeriesList)
            {
                Series s = GraphElementAdapter.ConvertPointSeries(p);

                if (!string.IsNullOrEmpty(p.DataLabel.Label.Text) & sampleDataNoVisible)
                {
                    s.LabelsVisibility = DefaultBoolean.True;

                    s.Label.LineVisibility = DefaultBoolean.False;
                    s.Label.LineLength = 5;
                    s.Label.Border.Visibility = DefaultBoolean.False;
                    s.Label.BackColor = Color.Transparent;
                    s.Label.TextColor = Color.Black;
                    s.Label.TextPattern = p.DataLabel.Label.Text;
                    s.Label.ResolveOverlappingMode = ResolveOverlappingMode.None;
                }

                DrawLChartSeries(s);
            }
        }

        /// <summary>
        /// The view must derive from XYDiagramSeriesViewBase. For any other view, the as cast gives
        /// null and the next assignment throws.
        /// </summary>
        private void DrawLChartSeries(Series series)
        {
            //メインチャートのYと干渉するので分ける
            var view = series.View as XYDiagramSeriesViewBase;
            // Moving the series onto the secondary axes keeps the L values from being plotted
            // against the a/b plane's primary Y axis.
            view.AxisY = _diagramChartControl.SecondaryAxesY[0];
            view.AxisX = _diagramChartControl.SecondaryAxesX[0]; // LのX軸
            view.Pane = _lChartPane;

            view.AxisY = _diagramChartControl.SecondaryAxesY[0];
            _chartControl.Series.Add(series);
        }

        private Bitmap CreateBitmapForSmallSize(Bitmap originalBitmap)
        {
            // Enlarges small crops so the stretched background stays blocky rather than blurred:
            // 10x when narrower than 50 pixels and 50x when narrower than 10. For example, an 8x8
            // crop becomes 400x400.
            if (originalBitmap.Width < 50 || originalBitmap.Width < 50)
            {
                var width = originalBitmap.Width * 10;
                var height = originalBitmap.Height * 10;
                if (originalBitmap.Width < 10 || originalBitmap.Width < 10)
                {
                    width = originalBitmap.Width * 50;
                    height = originalBitmap.Height * 50;
                }

                Bitmap newBitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(newBitmap))
                {
                    // Nearest-neighbor interpolation copies whole source pixels, so each template
                    // pixel becomes a solid block.
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(originalBitmap, 0, 0, width, height);
                }

                // The input is disposed when a new bitmap is returned. The caller owns whichever
                // bitmap comes back and must not reuse the argument.
                originalBitmap.Dispose();
                return newBitmap;
            }

            return originalBitmap;
        }
        /// <summary>
        /// All three custom label collections are cleared first, so repeated calls replace the
        /// labels instead of piling them up.
        /// </summary>
        public void CustomAxisLabelAdd(HtAutoOrManual<double> maxWidth)
        {
            _diagramChartControl.SecondaryAxesY[0].CustomLabels.Clear();
            _diagramChartControl.AxisX.CustomLabels.Clear();
            _diagramChartControl.AxisY.CustomLabels.Clear();
            if (LAxisY.ScaleVisible)
            {
                // An L axis limit gets an explicit label only when it is set manually and that
                // axis's scale is visible.
                if (!LAxisY.Max.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.SecondaryAxesY[0].CustomLabels, LAxisY.Max.ManualValue, LAxisY.DecimalPlace);
                }
                if (!LAxisY.Min.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.SecondaryAxesY[0].CustomLabels, LAxisY.Min.ManualValue, LAxisY.DecimalPlace);
                }
            }

            // A manual maxWidth puts symmetric labels at plus and minus its value on both a/b
            // axes, formatted with AxisX's decimal places. For example, 60 with one decimal place
            // gives 60.0 and -60.0 on each axis.
            if (!maxWidth.Auto)
            {
                CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, maxWidth.ManualValue, AxisX.DecimalPlace);
                CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, maxWidth.ManualValue * -1, AxisX.DecimalPlace);
                CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, maxWidth.ManualValue, AxisX.DecimalPlace);
                CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, maxWidth.ManualValue * -1, AxisX.DecimalPlace);
            }
        }

        private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // The "F" format with dec digits rounds to that many decimals and uses the current
            // culture's decimal separator. With dec 0, a value of 59.6 shows as 60.
            customAxisLabels.Add(new CustomAxisLabel(val.ToString("F" + dec), val)
            {
                TextColor = Color.Black,
                BackColor = Color.Transparent
            });
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(600, 400);
            ResumeLayout(false);
        }
    }
}
