/*
 * Provides a WinForms user control that wraps a DevExpress ChartControl and shows point series and
 * line series on top of a background bitmap made of three nested filled polygons. The constructor
 * configures the chart and creates the element wrappers that the interface properties expose.
 * Callers then size the control, copy axis, title and background settings into those wrappers, add
 * series, and refresh the custom axis labels. ReliabilityEllipseTemplate rasterizes the polygons
 * into a 1000x1000 bitmap over the fixed data range X 0–3 and Y 0.5–2. The control crops that
 * bitmap to the window the current axes show, then sets it as the pane's stretched back image.
 * Series are removed in bulk, except for one hidden placeholder series that keeps the XY diagram
 * in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.Utils;
using CanvasElements = DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    /// <summary>
    /// Every element property below returns a readonly wrapper that the constructor built around a
    /// part of the chart, so callers change the chart through these wrappers rather than by
    /// replacing them.
    /// </summary>
    public class MelaninHbGraphForm : UserControl, CanvasElements.IMelaninHbGraph
    {
        #region IMelaninHbGraph
        /// <summary>
        /// Exposes the inner chart so callers can reach settings the element wrappers do not cover.
        /// </summary>
        public ChartControl GraphFormChartControl
        {
            get { return _chartControl; }
        }

        /// <summary>
        /// This collection is created empty and nothing in this control adds to it; point series
        /// reach the chart through DrawPointLine instead.
        /// </summary>
        public ObservableCollection<CanvasElements.HtPointSeries> PointSeries { get => _pointSeries; }
        public CanvasElements.HtAxis AxisX { get => _axisX; }
        public CanvasElements.HtAxisTitle AxisTitleX { get => _axisTitleX; }
        public CanvasElements.HtScale ScaleX { get => _scaleX; }
        public CanvasElements.HtAxis AxisY { get => _axisY; }
        public CanvasElements.HtAxisTitle AxisTitleY { get => _axisTitleY; }
        public CanvasElements.HtScale ScaleY { get => _scaleY; }
        public CanvasElements.HtGraphTitle Title { get => _title; }
        public CanvasElements.HtLegendLabel LegendLabel { get => _legendLabel; }
        public CanvasElements.HtBackGround BackGround { get => _backGround; }
        public CanvasElements.HtPane Pane { get => _pane; }
        #endregion

        #region private fields
        /// <summary>
        /// The wrapper fields are readonly, so they can only be assigned in the constructor; the
        /// Draw methods update them with CopyFrom.
        /// </summary>
        private readonly ObservableCollection<CanvasElements.HtPointSeries> _pointSeries = new ObservableCollection<CanvasElements.HtPointSeries>();
        private readonly CanvasElements.HtAxis _axisX;
        private readonly CanvasElements.HtAxisTitle _axisTitleX;
        private readonly CanvasElements.HtScale _scaleX;
        private readonly CanvasElements.HtAxis _axisY;
        private readonly CanvasElements.HtAxisTitle _axisTitleY;
        private readonly CanvasElements.HtScale _scaleY;
        private readonly CanvasElements.HtGraphTitle _title;
        private readonly CanvasElements.HtLegendLabel _legendLabel;
        private readonly CanvasElements.HtBackGround _backGround;
        private readonly CanvasElements.HtPane _pane;
        #endregion

        #region 定数
        /// <summary>
        /// Name of the placeholder series; ClearSeries matches this name to keep the placeholder
        /// when it removes everything else.
        /// </summary>
        private static readonly string DummySeries = "Dummy";

        /// <summary>
        /// Index of the only chart title; the constructor adds it to the new control's title
        /// collection before anything else.
        /// </summary>
        private static readonly int TitleIndex = 0;

        /// <summary>
        /// MaxX, MinX, MaxY and MinY fix the data range that the ellipse bitmap covers, independent
        /// of the live axis range. For example, X 0–3 spread over 1000 pixels gives 1000/3 pixels
        /// per X unit.
        /// </summary>
        public static readonly double MaxX = 3.0;

        public static readonly double MinX = 0.0;

        public static readonly double MaxY = 2.0;

        public static readonly double MinY = 0.5;
        #endregion

        #region privateフィールド
        /// <summary>
        /// The current pane background image, owned by this control. It is replaced and disposed in
        /// DrawReliabilityEllipseTemplate and released in the finalizer.
        /// </summary>
        private Bitmap _drawingReliabilityEllipseBitmap;
        private ChartControl _chartControl;
        /// <summary>
        /// Cached from _chartControl.Diagram. It is non-null only because a point-view series was
        /// added before the cast.
        /// </summary>
        private XYDiagram _diagramChartControl;
        #endregion
        #region ctor, Dispose
        // コンストラクタ
        public MelaninHbGraphForm()
        {
            // The designer code only creates the component container, so the chart is built
            // entirely by hand below.
            InitializeComponent();
            _chartControl = new ChartControl();

            // 最初はSeriesに何も追加しないようにしたいが、やり方が不明。
            // とりあえずClear()で対応。
            _chartControl.Series.Clear();
            // A point-view series makes the chart create an XYDiagram, which the "as" cast below
            // needs. Without it, the cast yields null and every _diagramChartControl access that
            // follows throws.
            Series dummy = new Series(DummySeries, ViewType.Point);
            dummy.ShowInLegend = false;
            _chartControl.Series.Add(dummy);
            _diagramChartControl = _chartControl.Diagram as XYDiagram;

            // The built-in legend is hidden. Legend space is handled by SetGraphSize, which
            // narrows the chart when the legend is visible.
            _chartControl.Legend.Visibility = DefaultBoolean.False;

            _chartControl.BorderOptions.Color = Color.Transparent;
            _chartControl.BackColor = Color.Transparent;

            _diagramChartControl.AxisX.GridLines.Visible = true;
            _diagramChartControl.AxisX.GridLines.MinorVisible = true;
            _diagramChartControl.AxisY.GridLines.Visible = true;
            _diagramChartControl.AxisY.GridLines.MinorVisible = true;
            _diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;

            // XtrachartのChartControlが持つDiagramのDefaultPane.BackColor(D型)には色を透明にする方法がないため、
            // XtraChartが持つPictureEditのColorプロパティ(C型)にChartControl.BackColorの色を明示的に指定する必要がある。
            this.BackColor = Color.Transparent;
            // The pane must stay transparent so the control's transparent background and the
            // ellipse back image show through.
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;

            _chartControl.Titles.Add(new ChartTitle());
            _chartControl.Titles[TitleIndex].Visibility = DefaultBoolean.False;
            _chartControl.Titles[TitleIndex].Text = string.Empty;
            _chartControl.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;

            // The wrappers are created only after the title and legend are configured, so they
            // start from the values set above.
            _title = GraphElementAdapter.MakeBinded(_chartControl.Titles[TitleIndex]);
            _legendLabel = GraphElementAdapter.MakeBinded(_chartControl.Legend);

            // With staggering and rotation disabled, axis labels stay on one straight row, which
            // includes the custom min/max labels that CustomAxisLabelAdd adds.
            _diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowStagger = false;
            _diagramChartControl.AxisX.Label.ResolveOverlappingOptions.AllowRotate = false;
            _diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowStagger = false;
            _diagramChartControl.AxisY.Label.ResolveOverlappingOptions.AllowRotate = false;

            _diagramChartControl.AxisX.Title.Text = string.Empty;
            _diagramChartControl.AxisY.Title.Text = string.Empty;
            _diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;

            _diagramChartControl.AxisX.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
            _diagramChartControl.AxisY.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;

            _axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            _axisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
            _axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            _axisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);

            _scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            _scaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);

            _backGround = GraphElementAdapter.MakeBinded(this);
            _pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);

            // The ellipse bitmap is always 1000x1000 pixels; stretching makes it fill the pane at
            // any control size.
            _diagramChartControl.DefaultPane.BackImage.Stretch = true;

            this.Controls.Add(_chartControl);
        }

        ~MelaninHbGraphForm()
        {
            // Releases the last background bitmap when the object is finalized.
            _drawingReliabilityEllipseBitmap?.Dispose();
        }
        #endregion

        /// <summary>
        /// Sizes are scaled by the DPI factor. For example, width 400 at a scale of 1.5 gives 600
        /// pixels. When the legend is visible, only a fraction of the width goes to the chart,
        /// which leaves the rest of the control for legend content.
        /// </summary>
        public void SetGraphSize(int width, int height, bool legendVisible)
        {
            // Graph Panel
            var scale = GraphElementAdapter.GetDpiScale();
            // The double-to-int casts truncate, so 333 × 1.25 = 416.25 becomes 416.
            var graphWidth = (int)(width * scale);
            var graphHeight = (int)(height * scale);
            this.Size = new Size(graphWidth, graphHeight);

            // Chart Panel
            var chartPanelWidth = (int)((legendVisible ? width * LegendPanel.ChartWidthPercentage : width) * scale);
            _chartControl.Size = new Size(chartPanelWidth, graphHeight);
            _chartControl.Location = new Point(0, 0);
        }

        /// <summary>
        /// The pane holds the new bitmap, which may be null, before the old one is disposed, so the
        /// chart never points at a disposed image. A null result clears the background and still
        /// frees the previous bitmap.
        /// </summary>
        public void DrawReliabilityEllipseTemplate(bool visible, List<CanvasElements.HtPoint> ninetyPercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyFivePercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyNinePercentReliabilityEllipseData, CanvasElements.HtAxis axisX, CanvasElements.HtAxis axisY)
        {
            var old = _drawingReliabilityEllipseBitmap;
            _drawingReliabilityEllipseBitmap = CreateDrawingReliabilityEllipseTemplate(visible,
                ninetyPercentReliabilityEllipseData, ninetyFivePercentReliabilityEllipseData, ninetyNinePercentReliabilityEllipseData,
                axisX, axisY);
            _diagramChartControl.DefaultPane.BackImage.Image = _drawingReliabilityEllipseBitmap;
            old?.Dispose();
        }

        /// <summary>
        /// Returns null when the graph is hidden, when any polygon list is empty, or when the axis
        /// window lies entirely outside the template. Otherwise it returns a new 1000x1000 bitmap
        /// that the caller must dispose. axisX.Min and axisY.Max must have values.
        /// </summary>
        public Bitmap CreateDrawingReliabilityEllipseTemplate(bool visible,
            List<CanvasElements.HtPoint> ninetyPercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyFivePercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyNinePercentReliabilityEllipseData, CanvasElements.HtAxis axisX, CanvasElements.HtAxis axisY)
        {
            // The emptiness check protects CreatePointList, which reads element 0 of each list.
            if (visible == false ||
                ninetyPercentReliabilityEllipseData.Any() == false ||
                ninetyFivePercentReliabilityEllipseData.Any() == false ||
                ninetyNinePercentReliabilityEllipseData.Any() == false)
            {
                return null;
            }

            //--------------------------------
            // Set top-left position
            //--------------------------------
            var drawX = (int)Math.Round((axisX.Min.Value - MinX) * ReliabilityEllipseTemplate.Scale / (MaxX - MinX),
                MidpointRounding.AwayFromZero);
            var drawY = (int)Math.Round((axisY.Max.Value - MinY) * ReliabilityEllipseTemplate.Scale / (MaxY - MinY),
                MidpointRounding.AwayFromZero);
            // The window is always one template wide and tall, so drawXMax and drawYMax are its
            // right and bottom edges in the same upward-counting units.
            var drawXMax = drawX + ReliabilityEllipseTemplate.Scale;
            var drawYMax = drawY - ReliabilityEllipseTemplate.Scale;
            var negativeScale = ReliabilityEllipseTemplate.Scale * (-1);
            // The window is rejected when it starts at or beyond the template's right or top edge,
            // or ends at or before one template-width beyond the left or bottom edge.
            var outOfRangeXOverScale = drawX >= ReliabilityEllipseTemplate.Scale;
            var outOfRangeYOverScale = drawYMax >= ReliabilityEllipseTemplate.Scale;
            var outOfRangeDrawXMin = drawXMax <= negativeScale;
            var outOfRangeDrawYMin = drawY <= negativeScale;
            if (outOfRangeXOverScale || outOfRangeDrawXMin || outOfRangeYOverScale || outOfRangeDrawYMin)
            {
                return null;
            }

            // Set origin position to Top value.
            var cropX = drawX;
            // The bitmap's rows run downward, so the window's bottom value (drawY − 1000) negated
            // gives the top pixel row. For example, drawY 800 gives cropY −200 and row 200.
            var cropY = drawYMax;

            // Crop offsets are clamped to 0 when the window starts left of or above the template.
            // That shift is restored later through drawX2 and drawY2.
            var x = cropX > 0 ? cropX : 0;
            var y = cropY * (-1);
            if (y < 0)
            {
                y = 0;
            }

            //--------------------------------
            // 扇型のBitmapから両端X、Y座標の矩形を切り取り
            //--------------------------------
            var baseBitmap = ReliabilityEllipseTemplate.CreateBitmap(ninetyPercentReliabilityEllipseData, ninetyFivePercentReliabilityEllipseData,
                ninetyNinePercentReliabilityEllipseData, MaxX, MinX, MaxY, MinY);

            // With the example values, this crops the rectangle at (200, 200), size 1000x1000,
            // from the template bitmap.
            var croppedBitmap = ColorSpaceTemplate.CropRectangleFromImage(new Rectangle(x, y, ReliabilityEllipseTemplate.Scale, ReliabilityEllipseTemplate.Scale), baseBitmap);
            // The template and the intermediate crop are disposed as soon as they are used; only
            // drawnImage leaves this method.
            baseBitmap.Dispose();

            //--------------------------------
            // 切り取った矩形画像を元に扇状の円を描写
            //--------------------------------
            var drawX2 = cropX < 0 ? cropX * (-1) : 0;
            // If the axis top is above the template (for example, axisY.Max 2.3 gives drawY 1200
            // and cropY 200), the crop is drawn 200 pixels lower.
            var drawY2 = drawY > ReliabilityEllipseTemplate.Scale ? cropY : 0;
            var drawnImage = ColorSpaceTemplate.DrawImage(drawX2, drawY2, ReliabilityEllipseTemplate.Scale, ReliabilityEllipseTemplate.Scale, croppedBitmap);
            croppedBitmap.Dispose();

            return drawnImage;
        }

        public void DrawXAxis(CanvasElements.HtAxis axisX, CanvasElements.HtScale scaleX, CanvasElements.HtAxisTitle axisTitleX)
        {
            // Values are copied into the existing wrappers so that the chart objects they were
            // built around stay in place.
            AxisX.CopyFrom(axisX);
            ScaleX.CopyFrom(scaleX);
            AxisTitleX.CopyFrom(axisTitleX);
        }

        public void DrawYAxis(CanvasElements.HtAxis axisY, CanvasElements.HtScale scaleY, CanvasElements.HtAxisTitle axisTitleY)
        {
            AxisY.CopyFrom(axisY);
            ScaleY.CopyFrom(scaleY);
            AxisTitleY.CopyFrom(axisTitleY);
        }

        public void DrawTitle(CanvasElements.HtGraphTitle title)
        {
            Title.CopyFrom(title);
        }

        public void DrawBackGround(CanvasElements.HtBackGround backGround, CanvasElements.HtPane pane)
        {
            BackGround.CopyFrom(backGround);
            Pane.CopyFrom(pane);
            // The axis lines take the pane's border color, so the axes blend into the pane
            // outline.
            AxisX.Color = pane.BorderColor;
            AxisY.Color = pane.BorderColor;
        }

        /// <summary>
        /// Begin/EndUpdate batches the removals so the chart updates once instead of once per
        /// series.
        /// </summary>
        public void ClearLines()
        {
            _chartControl.Series.BeginUpdate();

            ClearSeries();

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// Hidden ellipses add nothing, and this method never removes series. Repeated calls pile
        /// up lines unless ClearLines runs first.
        /// </summary>
        public void DrawLine(bool visible,
            List<CanvasElements.HtLineSeries> ninetyNinePercentReliabilityEllipseLineSeries,
            List<CanvasElements.HtLineSeries> ninetyFivePercentReliabilityEllipseLineSeries,
            List<CanvasElements.HtLineSeries> ninetyPercentReliabilityEllipseLineSeries)
        {
            if (visible == false)
            {
                return;
            }

            _chartControl.Series.BeginUpdate();

            // Lines are added from largest to smallest ellipse, the same order used to layer the
            // background bitmap.
            DrawScatterPolarSeries(ninetyNinePercentReliabilityEllipseLineSeries);
            DrawScatterPolarSeries(ninetyFivePercentReliabilityEllipseLineSeries);
            DrawScatterPolarSeries(ninetyPercentReliabilityEllipseLineSeries);

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// Adds the series without clearing; call ClearLines first to replace earlier points.
        /// </summary>
        public void DrawPointLine(List<CanvasElements.HtPointSeries> pointSeriesList)
        {
            _chartControl.Series.BeginUpdate();

            DrawPointSeries(pointSeriesList);

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// Removals are collected first and applied afterward, because removing from the series
        /// collection while enumerating it would break the enumeration.
        /// </summary>
        private void ClearSeries()
        {
            var deleteSeries = new List<Series>();

            foreach (Series s in _chartControl.Series)
            {
                // The placeholder is kept so the chart keeps its XY diagram and the cached
                // _diagramChartControl stays valid.
                if (s.Name != DummySeries)
                {
                    deleteSeries.Add(s);
                }
            }

            foreach (var s in deleteSeries)
            {
                _chartControl.Series.Remove(s);
            }
        }

        private void DrawPointSeries(List<CanvasElements.HtPointSeries> pointSeriesList)
        {

            foreach (var gpoint in pointSeriesList)
            {
                // Each canvas point series is converted to a new DevExpress series; the chart's
                // collection takes the result.
                var series = GraphElementAdapter.ConvertPointSeries(gpoint);
                _chartControl.Series.Add(series);
            }
        }

        private void DrawScatterPolarSeries(List<CanvasElements.HtLineSeries> lineSeriesList)
        {
            foreach (var lineSeries in lineSeriesList)
            {
                // Same pattern as DrawPointSeries, but through the scatter-line conversion.
                var series = GraphElementAdapter.ConvertScatterLineSeries(lineSeries);
                _chartControl.Series.Add(series);
            }
        }

        /// <summary>
        /// Labels are rebuilt from scratch on every call, so repeated calls do not add duplicates.
        /// A label is added only for a bound the user set manually, and only while that axis shows
        /// its scale.
        /// </summary>
        public void CustomAxisLabelAdd()
        {
            _diagramChartControl.AxisX.CustomLabels.Clear();
            _diagramChartControl.AxisY.CustomLabels.Clear();

            // Graph view の X 軸
            if (AxisX.ScaleVisible)
            {
                if (AxisX.Max.Auto == false)
                {
                    // ManualValue is used here, not Max.Value, so the label shows exactly the
                    // bound the user entered.
                    CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Max.ManualValue, AxisX.DecimalPlace);
                }
                if (AxisX.Min.Auto == false)
                {
                    CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Min.ManualValue, AxisX.DecimalPlace);
                }
            }
            // Graph view の Y 軸
            if (AxisY.ScaleVisible)
            {
                if (AxisY.Max.Auto == false)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Max.ManualValue, AxisY.DecimalPlace);
                }
                if (AxisY.Min.Auto == false)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Min.ManualValue, AxisY.DecimalPlace);
                }
            }
        }

        private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // Fixed-point format with dec decimals; for example, val 1.5 with dec 2 gives "1.50".
            // The label is placed at val itself.
            customAxisLabels.Add(new CustomAxisLabel(
                    val.ToString("F" + dec.ToString()),
                    val)
            {
                TextColor = Color.Black,
                BackColor = Color.Transparent
            });
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds nothing added by hand. Child controls such as
            // _chartControl are released by base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    // 信頼楕円（Reliability Ellipse）
    public class ReliabilityEllipseTemplate
    {
        /// <summary>
        /// Pixel size of the combined ellipse bitmap and of every crop taken from it. TemplateWidth
        /// and TemplateHeight work out to 100 × 10 = 1000, so each color fill covers the whole
        /// bitmap exactly.
        /// </summary>
        public static readonly int Scale = 1000;
        private static readonly string NinetyNinePercentReliabilityEllipseColor = "#FFC163FF";
        private static readonly string NinetyFivePercentReliabilityEllipseColor = "#FF9143FF";
        private static readonly string NinetyPercentReliabilityEllipseColor = "#FF7800FF";

        // 描画用円のDPI
        public static readonly int TemplateScale = 10;
        public static readonly int TemplateWidth = 100 * TemplateScale;
        public static readonly int TemplateHeight = 100 * TemplateScale;

        /// <summary>
        /// Ab-Mel座標軸における信頼楕円（確率「90%」 「95%」 「99%」 の信頼楕円）を
        /// 99% -> 95% -> 90%　( 大きい -> 小さい ) の順で重ねて描写する処理。
        /// </summary>
        /// <param name="ninetyPercentReliabilityEllipseData">確率「90%」の信頼楕円のあるべき座標定義</param>
        /// <param name="ninetyFivePercentReliabilityEllipseData">確率「95%」の信頼楕円のあるべき座標定義</param>
        /// <param name="ninetyNinePercentReliabilityEllipseData">確率「99%」の信頼楕円のあるべき座標定義</param>
        /// <param name="maxX">Ab-Melチャートの横軸最大値</param>
        /// <param name="minX">Ab-Melチャートの横軸最小値</param>
        /// <param name="maxY">Ab-Melチャートの縦軸最大値</param>
        /// <param name="minY">Ab-Melチャートの縦軸最小値</param>
        public static Bitmap CreateBitmap(List<CanvasElements.HtPoint> ninetyPercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyFivePercentReliabilityEllipseData,
            List<CanvasElements.HtPoint> ninetyNinePercentReliabilityEllipseData,
            double maxX, double minX, double maxY, double minY)
        {
            // The 99% entry goes first and the 90% entry last. Each later fill paints over earlier
            // ones inside its own polygon, so the inner ellipses stay visible.
            var infos = new List<ReliabilityEllipseInfo>();

            infos.Add(new ReliabilityEllipseInfo(CreateEllipseTemplate(ColorTranslator.FromHtml(NinetyNinePercentReliabilityEllipseColor)),
                CreatePointList(ninetyNinePercentReliabilityEllipseData, maxX, minX, maxY, minY)));
            infos.Add(new ReliabilityEllipseInfo(CreateEllipseTemplate(ColorTranslator.FromHtml(NinetyFivePercentReliabilityEllipseColor)),
                CreatePointList(ninetyFivePercentReliabilityEllipseData, maxX, minX, maxY, minY)));
            infos.Add(new ReliabilityEllipseInfo(CreateEllipseTemplate(ColorTranslator.FromHtml(NinetyPercentReliabilityEllipseColor)),
                CreatePointList(ninetyPercentReliabilityEllipseData, maxX, minX, maxY, minY)));

            // 画像背景色を「透明」で描画
            // Pointは領域で表すため、描画できるPixelは Scale^2
            var combinedBitmap = new Bitmap(Scale, Scale);

            // Each pass creates its own Graphics so that the clip from one polygon does not carry
            // into the next.
            foreach (var e in infos)
            {
                // ポリゴンを作成する
                using (var graphicsPath = new GraphicsPath())
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(combinedBitmap))
                {
                    // 計算されているポリゴンを設定
                    graphicsPath.AddPolygon(e.EllipseData.ToArray());

                    // 扇型になるように座標データの範囲をクリッピング
                    g.Clip = new Region(graphicsPath);

                    // ポリゴン領域に背景(色)描画
                    g.DrawImage(e.EllipseTemplate, 0, 0);
                    // The single-color fill is no longer needed once it has been painted through
                    // the clip, so it is freed right away.
                    e.EllipseTemplate.Dispose();
                }
            }

            return combinedBitmap;
        }

        /// <summary>
        /// Returns a bitmap filled solid with one color. Clipping it to a polygon in CreateBitmap
        /// produces the filled shape.
        /// </summary>
        private static Bitmap CreateEllipseTemplate(Color ellipseColor)
        {
            var templateBitmap = new Bitmap(TemplateWidth, TemplateHeight);

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(templateBitmap))
            {
                // 背景色を設定する
                g.FillRectangle(new SolidBrush(ellipseColor), new Rectangle(0, 0, TemplateWidth, TemplateHeight));
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.HighQuality;
            }

            return templateBitmap;
        }

        /// <summary>
        /// Maps data coordinates to pixels and flips Y so that larger values appear higher. For
        /// example, (1.5, 1.25) with the range X 0–3 and Y 0.5–2 becomes (500, 1000 − 500) = (500,
        /// 500). The list must be non-empty, because element 0 is read afterward.
        /// </summary>
        private static List<Point> CreatePointList(List<CanvasElements.HtPoint> ellipseData, double maxX, double minX, double maxY, double minY)
        {
            var points = new List<Point>();
            foreach (var e in ellipseData)
            {
                var x = (int)Math.Round((e.X - minX) * Scale / (maxX - minX), MidpointRounding.AwayFromZero);
                var y = Scale - (int)Math.Round((e.Y - minY) * Scale / (maxY - minY), MidpointRounding.AwayFromZero);
                points.Add(new Point(x, y));
            }

            var deltaX = points[0].X;
            var deltaY = points[0].Y;
            // The first point is appended again to close the outline explicitly.
            points.Add(new Point(deltaX, deltaY));

            return points;
        }
    }

    // 信頼楕円
    public class ReliabilityEllipseInfo
    {
        /// <summary>
        /// The polygon in template pixel coordinates, already closed by CreatePointList.
        /// </summary>
        private List<Point> _ellipseData;
        // ベースの丸
        private Bitmap _ellipseTemplate;

        public ReliabilityEllipseInfo(Bitmap ellipseTemp, List<Point> ellipseData)
        {
            EllipseTemplate = ellipseTemp;
            EllipseData = ellipseData;
        }
        //信頼楕円
        public List<Point> EllipseData { get => _ellipseData; set => _ellipseData = value; }
        /// <summary>
        /// The fill bitmap belongs to this object until CreateBitmap disposes it after painting, so
        /// it cannot be used again after that.
        /// </summary>
        public Bitmap EllipseTemplate { get => _ellipseTemplate; set => _ellipseTemplate = value; }
    }
}
