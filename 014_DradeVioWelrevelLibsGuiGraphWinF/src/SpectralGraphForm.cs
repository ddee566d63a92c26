/*
 * Hosts a DevExpress ChartControl inside a WinForms UserControl to show spectral data. Main line
 * series sit on the left Y axis, while bar, difference-line, tolerance-range and tolerance-line
 * series are attached to an added right-hand secondary axis. The constructor builds the chart,
 * keeps one hidden dummy series so the frame stays drawn, and wraps the axes, scales, titles,
 * legend, pane and the control itself in objects from GraphElementAdapter. The public Draw methods
 * pass caller settings to those wrappers through CopyFrom, and DrawLine rebuilds every series
 * except the dummy inside one BeginUpdate/EndUpdate batch. On every chart paint a wavelength color
 * bar is drawn under the X axis, in the bottom margin that SetGraphSize reserves for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DevExpress.Utils;
using DevExpress.Charts.Native;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    public partial class SpectralGraphForm : UserControl, ISpectralGraph
    {
        /// <summary>
        /// WinFromsのチャートクラス
        /// </summary>
        private ChartControl _spectralGraphView;

        /// <summary>
        /// グラフ全体の情報を保持
        /// </summary>
        private XYDiagram _diagramChartControl;

        /// <summary>
        /// ダミーのシリーズ名（グラフ枠を表示させるために、あえて表示しないシリーズを1本表示）
        /// </summary>
        private static readonly string DummySeries = "Dummy";

        /// <summary>
        /// カラーバー表示
        /// </summary>
        private bool _colorBarVisible = true;

        /// <summary>
        /// 折れ線グラフシリーズ格納用のリスト
        /// </summary>
        private readonly ObservableCollection<HtLineSeries> _lineSeries = new ObservableCollection<HtLineSeries>();

        /// <summary>
        /// 棒グラフシリーズ格納用のリスト
        /// </summary>
        private readonly ObservableCollection<HtBarSeries> _barSeries = new ObservableCollection<HtBarSeries>();

        /// <summary>
        /// 差分折れ線グラフシリーズ格納用のリスト
        /// </summary>
        private readonly ObservableCollection<HtLineSeries> _diffLineSeries = new ObservableCollection<HtLineSeries>();

        /// <summary>
        /// Toleranceエリアシリーズ格納用のリスト
        /// </summary>
        private readonly ObservableCollection<HtRangePointSeries> _toleranceAreaSeries = new ObservableCollection<HtRangePointSeries>();

        /// <summary>
        /// 下側の軸
        /// </summary>
        private readonly HtAxis _axisX;

        /// <summary>
        /// 下側の軸タイトル（横幅サイズ取得用）
        /// </summary>
        private readonly HtAxisTitle _axisTitleX;

        /// <summary>
        /// 下側の軸目盛
        /// </summary>
        private readonly HtScale _scaleX;

        /// <summary>
        /// 左側の軸
        /// </summary>
        private readonly HtAxis _axisY1;

        /// <summary>
        /// 左側の軸タイトル
        /// </summary>
        private readonly HtAxisTitle _axisTitleY1;

        /// <summary>
        /// 左側の軸目盛
        /// </summary>
        private readonly HtScale _scaleY1;

        /// <summary>
        /// 右側の軸
        /// </summary>
        private readonly HtAxis _axisY2;

        /// <summary>
        /// 右側の軸タイトル
        /// </summary>
        private readonly HtAxisTitle _axisTitleY2;

        /// <summary>
        /// 右側の軸目盛
        /// </summary>
        private readonly HtScale _scaleY2;

        /// <summary>
        /// グラフのタイトル
        /// </summary>
        private readonly HtGraphTitle _title;

        /// <summary>
        /// ラベル類
        /// </summary>
        private readonly HtLegendLabel _legend;

        /// <summary>
        /// 一般色（背景色）
        /// </summary>
        private readonly HtBackGround _backGround;

        /// <summary>
        /// ペイン（グラフの背景色）
        /// </summary>
        private readonly HtPane _pane;

        /// <summary>
        /// タイトルのインデックス 
        /// タイトルが１つなので０に固定
        /// </summary>
        private static readonly int TitleIndex = 0;

        /// <summary>
        /// 右軸のインデックス 
        /// ２軸なので０に固定
        /// </summary>
        private static readonly int SecondaryAxesYIndex = 0;

        /// <summary>
        /// グラフ本体の下部マージン
        /// </summary>
        private static readonly int ChartBottomMargin = 60;

        /// <summary>
        /// カラーバーの高さ（グラフ本体の高さに対する比）
        /// </summary>
        private static readonly double ColorBarHeightRatio = 0.064;

        /// <summary>
        /// Only Dispose reads this container; InitializeComponent never assigns it, so here it
        /// stays null and the disposal branch is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Exposes the inner ChartControl itself, so callers can change chart settings directly
        /// without going through the wrapper properties below.
        /// </summary>
        public ChartControl GraphFormChartControl => _spectralGraphView;

        /// <summary>
        /// 折れ線グラフデータ
        /// </summary>
        public ObservableCollection<HtLineSeries> LineSeries => _lineSeries;

        /// <summary>
        /// 棒グラフデータ
        /// </summary>
        public ObservableCollection<HtBarSeries> DiffBarSeries => _barSeries;

        /// <summary>
        /// 差分折れ線グラフデータ
        /// </summary>
        public ObservableCollection<HtLineSeries> DiffLineSeries => _diffLineSeries;

        /// <summary>
        /// ToleranceArea折れ線グラフデータ（Area、線の2本）
        /// </summary>
        public ObservableCollection<HtRangePointSeries> ToleranceLineSeries => _toleranceAreaSeries;

        /// <summary>
        /// 下側の軸
        /// </summary>
        public HtAxis AxisX => _axisX;

        /// <summary>
        /// 下側の軸タイトル（横幅サイズ取得用）
        /// </summary>
        public HtAxisTitle AxisTitleX => _axisTitleX;

        /// <summary>
        /// 下側の軸目盛
        /// </summary>
        public HtScale ScaleX => _scaleX;

        /// <summary>
        /// 左側の軸
        /// </summary>
        public HtAxis AxisY1 => _axisY1;

        /// <summary>
        /// 左側の軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY1 => _axisTitleY1;

        /// <summary>
        /// 左側の軸目盛
        /// </summary>
        public HtScale ScaleY1 => _scaleY1;

        /// <summary>
        /// 右側の軸
        /// </summary>
        public HtAxis AxisY2 => _axisY2;

        /// <summary>
        /// 右側の軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY2 => _axisTitleY2;

        /// <summary>
        /// 右側の軸目盛
        /// </summary>
        public HtScale ScaleY2 => _scaleY2;

        /// <summary>
        /// グラフのタイトル
        /// </summary>
        public HtGraphTitle Title => _title;

        /// <summary>
        /// HtLegendLabel
        /// </summary>
        public HtLegendLabel HtLegendLabel => _legend;

        /// <summary>
        /// 一般色（背景色）
        /// </summary>
        public HtBackGround BackGround => _backGround;

        /// <summary>
        /// ペイン（グラフの背景色）
        /// </summary>
        public HtPane Pane => _pane;


        /// <summary>
        /// Constructor
        /// </summary>
        public SpectralGraphForm()
        {
            // Runs first so the default 800x520 size and font autoscaling are set before the chart
            // is built.
            InitializeComponent();
            // The chart is created in code and only added to this control's Controls at the end of
            // the constructor, after every wrapper has been made.
            _spectralGraphView = new ChartControl();

            // 画面の初期表示調整 _spectralGraphViewのFromの右上に表示する部分を一度空にする
            _spectralGraphView.Series.Clear();

            // ChartControlがシリーズを一切持たないと グラフ枠が消えてしまうので、
            // 1シリーズだけ常時保持しておくが、表示する必要は無いのでインビジブルにしておく
            Series dummySeries = new Series(DummySeries, ViewType.Point);
            // Hidden from the legend. ClearSeries keeps it by matching its name, so any other
            // series also named "Dummy" would survive a clear as well.
            dummySeries.ShowInLegend = false;
            // This Point-type series makes the chart create an XY diagram, which the cast below
            // relies on.
            _spectralGraphView.Series.Add(dummySeries);

            // With "as", any diagram other than XYDiagram would give null, and the following
            // configuration lines would then throw.
            _diagramChartControl = (_spectralGraphView.Diagram as XYDiagram);

            // サイズ設定後のグラフ下部のマージン設定
            _spectralGraphView.Legend.Visibility = DefaultBoolean.False; //ラベル全部を非表示
            // This is only the starting margin; SetGraphSize raises it by the color bar height
            // once the real size is known.
            _diagramChartControl.Margins.Bottom = ChartBottomMargin; // カラーバーの為下部のマージンが必要
            // Both the border and the chart background are transparent, so the UserControl
            // background (the BackGround wrapper) shows through.
            _spectralGraphView.BorderOptions.Color = Color.Transparent;
            _spectralGraphView.BackColor = Color.Transparent;

            // 目盛線を表示する
            _diagramChartControl.AxisX.GridLines.Visible = true;
            // Minor grid lines are shown as well as major ones on both primary axes.
            _diagramChartControl.AxisX.GridLines.MinorVisible = true;
            _diagramChartControl.AxisY.GridLines.Visible = true;
            _diagramChartControl.AxisY.GridLines.MinorVisible = true;
            // Grid lines and axis lines share one default color here. DrawBackGround later
            // replaces the axis line colors with the pane border color.
            _diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;

            // Only the primary axes are set here; the secondary axis color is set separately after
            // it is created.
            _diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;

            this.BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;

            // The pane border color set here is what DrawBackGround later copies onto all three
            // axes.
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
            // Hooks the color bar drawing so it is repainted after each chart paint.
            _spectralGraphView.CustomPaint += LineChart_CustomPaint;

            // Exactly one title is created and always addressed at TitleIndex 0. It starts hidden
            // and empty until DrawTitle supplies settings.
            _spectralGraphView.Titles.Add(new ChartTitle());
            _spectralGraphView.Titles[TitleIndex].Visibility = DefaultBoolean.False;
            _spectralGraphView.Titles[TitleIndex].Text = string.Empty;
            _spectralGraphView.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
            // Must follow the Titles.Add above, because it indexes Titles[TitleIndex].
            _title = GraphElementAdapter.MakeBinded(_spectralGraphView.Titles[TitleIndex]);
            _legend = GraphElementAdapter.MakeBinded(_spectralGraphView.Legend);

            _diagramChartControl.AxisX.Title.Text = string.Empty;
            _diagramChartControl.AxisY.Title.Text = string.Empty;
            _diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.AxisY.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;

            _axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            _axisY1 = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);

            // 右軸を追加するためSecondaryAxesYにアイテムを追加します。
            _diagramChartControl.SecondaryAxesY.Add(new SecondaryAxisY("右縦軸"));
            // The secondary axis added just above is the only one, at SecondaryAxesYIndex 0. Bar,
            // difference, tolerance-area and tolerance-line series are all bound to it.
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].Visibility = DefaultBoolean.True;
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].Title.Text = string.Empty;
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].Title.TextColor =
                GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].Color = GraphElementAdapter.GridLineDefaultColor;
            // Uses the same label mode as the left axis, so fixed-limit custom labels appear on
            // the right axis too.
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].LabelVisibilityMode =
                AxisLabelVisibilityMode.AutoGeneratedAndCustom;
            // Created only after the secondary axis exists, since it wraps that axis instance.
            _axisY2 = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex]);

            // The axis, title and scale wrappers for one axis all wrap the same DevExpress axis
            // object, so they share its state.
            _axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            _axisTitleY1 = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);

            _axisTitleY2 = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex]);

            _scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            _scaleY1 = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
            _scaleY2 = GraphElementAdapter.MakeBindedScale(_diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex]);

            // Wraps the UserControl itself, so background settings apply to the area around the
            // chart, including the part left free when the legend panel takes width.
            _backGround = GraphElementAdapter.MakeBinded(this);
            _pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);
            // Added last, so the chart becomes visible only when it is fully configured.
            this.Controls.Add(_spectralGraphView);
        }

        /// <summary>
        /// ユーザーコントロールのサイズを指定し、合わせて ChartControlのサイズも同調して調整する
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="legendVisible"></param>
        /// <param name="title"></param>
        public void SetGraphSize(int width, int height, bool legendVisible,
            CanvasElements.HtGraphTitle title)
        {
            // Sizes arrive in logical units and are multiplied by the DPI scale. For example,
            // width 500 at scale 1.5 gives 750 pixels.
            double dpi =  GraphElementAdapter.GetDpiScale();                    //dpi取得
            int wPoint = (int)(width * dpi);
            // The int casts truncate. hPoint also sets the color bar margin: at 520 pixels the
            // bottom margin becomes 60 + 520 × 0.064 = 93.28, stored as 93.
            int hPoint = (int)(height * dpi);

            //１：ユーザーコントロール自体のサイズを変更する
            this.Size = new Size(wPoint, hPoint);

            //２：ChartControlのサイズを変更する
            int widthPoint = legendVisible
                ? (int)((width * LegendPanel.ChartWidthPercentage) * dpi)
                : (int)((width) * dpi);
            // With the legend visible, the chart gets only LegendPanel.ChartWidthPercentage of the
            // width and the rest of the control is left free; without it, the chart spans the full
            // scaled width.
            _spectralGraphView.Size = new Size(widthPoint, hPoint);

            //自身の座標をトップレフト0,0にする
            _spectralGraphView.Location = new Point(0, 0);

            // カラーバー描画対応の為下部のマージンを追加変更
            _diagramChartControl.Margins.Bottom = (int)(ChartBottomMargin + hPoint * ColorBarHeightRatio);
        }

        /// <summary>
        /// 下側の軸を描画
        /// </summary>
        /// <param name="axisX">軸</param>
        /// <param name="scaleX">目盛線</param>
        /// <param name="axisTitleX">軸タイトル</param>
        public void DrawXAxis(CanvasElements.HtAxis axisX, CanvasElements.HtScale scaleX, CanvasElements.HtAxisTitle axisTitleX)
        {
            // The X axis Min and Max copied in here also fix the wavelength range the color bar
            // covers in LineChart_CustomPaint.
            AxisX.CopyFrom(axisX);
            ScaleX.CopyFrom(scaleX);
            AxisTitleX.CopyFrom(axisTitleX);
        }

        /// <summary>
        /// 左側の軸を描画
        /// </summary>
        /// <param name="axisY1">軸</param>
        /// <param name="scaleY1">目盛線</param>
        /// <param name="axisTitleY1">軸タイトル</param>
        public void DrawYAxis1(CanvasElements.HtAxis axisY1, CanvasElements.HtScale scaleY1, CanvasElements.HtAxisTitle axisTitleY1)
        {
            // CustomAxisLabelAdd reads the Auto flags, manual values, decimal places and
            // ScaleVisible stored here, so the axis must be set before labels are rebuilt.
            AxisY1.CopyFrom(axisY1);
            ScaleY1.CopyFrom(scaleY1);
            AxisTitleY1.CopyFrom(axisTitleY1);
        }

        /// <summary>
        /// 右側の軸を描画
        /// </summary>
        /// <param name="axisY2">軸</param>
        /// <param name="scaleY2">目盛線</param>
        /// <param name="axisTitleY2">軸タイトル</param>
        public void DrawYAxis2(CanvasElements.HtAxis axisY2, CanvasElements.HtScale scaleY2, CanvasElements.HtAxisTitle axisTitleY2)
        {
            // The right axis carries every series except the main lines, so its range governs
            // bars, difference lines and tolerance series.
            AxisY2.CopyFrom(axisY2);
            ScaleY2.CopyFrom(scaleY2);
            AxisTitleY2.CopyFrom(axisTitleY2);
        }

        /// <summary>
        /// グラフのタイトルを描画
        /// </summary>
        /// <param name="title">タイトル</param>
        public void DrawTitle(CanvasElements.HtGraphTitle title)
        {
            // Fills the single title created in the constructor with the caller's settings.
            Title.CopyFrom(title);
        }

        /// <summary>
        /// グラフの背景を描画
        /// </summary>
        /// <param name="backGround">ユーザーコントロールの背景色</param>
        /// <param name="pane">ペインの背景色</param>
        public void DrawBackGround(HtBackGround backGround, HtPane pane)
        {
            // The user control and the plot pane each receive their own background settings.
            BackGround.CopyFrom(backGround);
            Pane.CopyFrom(pane);

            //軸色あせ対応
            AxisY1.Color = pane.BorderColor;
            AxisY2.Color = pane.BorderColor;
            AxisX.Color = pane.BorderColor;
        }

        /// <summary>
        /// 折れ線を描画
        /// </summary>
        /// <param name="lineSeriesList">折れ線グラフ系列のリスト</param>
        /// <param name="barSeriesList">棒グラフのリスト</param>
        /// <param name="diffLineSeriesList">差分折れ線グラフ系列のリスト</param>
        /// <param name="toleranceAreaSeriesList">Toleranceエリアの情報のリスト</param>
        /// <param name="toleranceLineSeriesList">Tolerance折れ線の情報のリスト</param>
        public void DrawLine(List<HtLineSeries> lineSeriesList, List<HtBarSeries> barSeriesList,
            List<HtLineSeries> diffLineSeriesList, List<HtRangePointSeries> toleranceAreaSeriesList,
            List<HtLineSeries> toleranceLineSeriesList)
        {
            // Batching all removals and additions lets the chart redraw once rather than after
            // every change. Each list must be non-null; an empty list simply adds nothing.
            _spectralGraphView.Series.BeginUpdate();

            //既存描画を一度クリアする
            ClearSeries();
            // Series are appended in this fixed order, so the tolerance band comes first in the
            // collection and the main lines come last.
            DrawToleranceAreaSeries(toleranceAreaSeriesList);
            DrawToleranceLineSeries(toleranceLineSeriesList);
            DrawDiffBarSeries(barSeriesList);
            DrawDiffLineSeries(diffLineSeriesList);
            DrawLineSeries(lineSeriesList);

            _spectralGraphView.Series.EndUpdate();
        }
        
        /// <summary>
        /// カラーバー描画対応
        /// </summary>
        /// <param name="colorBarVisible"></param>
        public void DrawColorBar(bool colorBarVisible)
        {
            // Only stores the flag; it does not trigger a repaint itself, so the change shows on
            // the next chart paint.
            _colorBarVisible = colorBarVisible;
        }

        private void LineChart_CustomPaint(object sender, CustomPaintEventArgs e)
        {
            // When the bar is hidden, nothing extra is painted, although SetGraphSize still
            // reserves its margin.
            if (!_colorBarVisible) { return; }

            // カスタムカラーバー描画
            int startWaveLength = (int)AxisX.Min.Value;
            // Wavelengths are truncated to whole numbers; for example, Min 380.7 becomes 380.
            int endWaveLength = (int)AxisX.Max.Value;
            ColorBlend colorBlend = CreateColorBlend(startWaveLength, endWaveLength);
            Rectangle rectangle = CreateColorBarRectangle();

            // Skips drawing when the rectangle is degenerate, such as before layout or when the X
            // range maps to zero pixels, since a zero-size gradient brush cannot be used.
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
            {
                return;
            }

            // The two black colors and angle 0 only create a horizontal brush; InterpolationColors
            // then replaces them with the wavelength colors.
            using (var brush = new LinearGradientBrush(rectangle, Color.Black, Color.Black, 0.0f))
            {
                brush.InterpolationColors = colorBlend;
                e.Graphics.FillRectangle(brush, rectangle);
            }
        }

        /// <summary>
        /// Finds the bar's left edge and width by mapping the visible X range, including side
        /// margins, to pixels, and finds its vertical position from the bottom of the Y range or
        /// from the X axis title.
        /// </summary>
        private Rectangle CreateColorBarRectangle()
        {
            // A:graphMinX値からcontrolCoordinatesMinの取得
            double minX = Convert.ToDouble(_diagramChartControl.AxisX.WholeRange.MinValue) -
                          _diagramChartControl.AxisX.WholeRange.SideMarginsValue;
            // Side margins are added on both ends, so the bar spans the whole plotted width rather
            // than just the data range.
            double maxX = Convert.ToDouble(_diagramChartControl.AxisX.WholeRange.MaxValue) +
                          _diagramChartControl.AxisX.WholeRange.SideMarginsValue;
            double minY = Convert.ToDouble(_diagramChartControl.AxisY.WholeRange.MinValue) -
                          _diagramChartControl.AxisY.WholeRange.SideMarginsValue;
            // DiagramToPoint turns diagram values into pixel coordinates on the control. Only the
            // X pixels of these two points are used, so the Y value passed in does not matter.
            ControlCoordinates controlCoordinatesMin = _diagramChartControl.DiagramToPoint(minX,
                Convert.ToDouble(_diagramChartControl.AxisY.WholeRange.MaxValue));
            ControlCoordinates controlCoordinatesMax = _diagramChartControl.DiagramToPoint(maxX,
                Convert.ToDouble(_diagramChartControl.AxisY.WholeRange.MaxValue));
            // Gives the pixel Y of the plot's bottom edge, which is the fallback reference for
            // placing the bar.
            ControlCoordinates controlCoordinatesBottom = _diagramChartControl.DiagramToPoint(
                Convert.ToDouble(_diagramChartControl.AxisX.WholeRange.MaxValue), minY);

            // For example, a left edge at pixel 80 and a right edge at 680 give a width of 600.
            int width = controlCoordinatesMax.Point.X - controlCoordinatesMin.Point.X;

            // Uses the same 0.064 ratio as the margin in SetGraphSize; a 520-pixel chart gives a
            // 33-pixel bar.
            int height = (int)(this._spectralGraphView.Height * ColorBarHeightRatio);

            ISupportVisibilityControlElement visibilityControlElement = _diagramChartControl.AxisX.Title as
                ISupportVisibilityControlElement;
            // The default places the bar 60 pixels below the plot bottom, the same amount as
            // ChartBottomMargin.
            int calcY = controlCoordinatesBottom.Point.Y + 60;
            if (visibilityControlElement != null)
            {
                var axisTitleX = visibilityControlElement as AxisTitleX;
                // When the X axis title is shown, the bar starts right under the title's bounds so
                // the two do not overlap.
                if (axisTitleX != null && axisTitleX.Visibility != DefaultBoolean.False)
                {
                    calcY = (int)visibilityControlElement.Bounds.Bottom;
                }
            }

            return new Rectangle(controlCoordinatesMin.Point.X, calcY,
                width, height);
        }

        /// <summary>
        /// Builds one color stop per whole wavelength from the start up to end − 1. The end
        /// wavelength itself gets no stop.
        /// </summary>
        private ColorBlend CreateColorBlend(int startWavelength, int endWavelength)
        {
            int waveLengthWidth = endWavelength - startWavelength;
            // A span of 1 or less, including a reversed range, yields a flat two-stop blend of the
            // start color, because a gradient blend needs a first stop at 0 and a last stop at 1.
            if (waveLengthWidth <= 1)
            {
                ColorBlend resultColorBlend = new ColorBlend();
                resultColorBlend.Colors = new Color[2];
                resultColorBlend.Positions = new float[2] { 0.0f, 1.0f };
                resultColorBlend.Colors[0] = WaveLengthToRGBConverter.ConvertWaveLengthToRGB(startWavelength);
                resultColorBlend.Colors[1] = resultColorBlend.Colors[0];
                return resultColorBlend;
            }

            // For example, 380 to 780 gives 400 stops for 380 through 779, at positions i/399, so
            // the last stop lands exactly on 1.0.
            ColorBlend colorBlend = new ColorBlend()
            {
                Colors = new Color[waveLengthWidth],
                Positions = new float[waveLengthWidth]
            };
            for (int i = 0; i < colorBlend.Colors.Length; i++)
            {
                colorBlend.Colors[i] = WaveLengthToRGBConverter.ConvertWaveLengthToRGB(startWavelength + i);
                // The i == 0 branch gives 0, which i/(width − 1) would also give; the divisor is
                // at least 1 here because the width is greater than 1.
                colorBlend.Positions[i] = i == 0 ? 0 : (float)i / (waveLengthWidth - 1);
            }

            return colorBlend;
        }

        /// <summary>
        /// シリーズをクリアする
        /// </summary>
        private void ClearSeries()
        {
            // Matching series are collected first and removed afterwards, because removing them
            // while enumerating the same collection would break the foreach.
            List<Series> removeSeries = new List<Series>();
            // ダミーシリーズ以外のシリーズを削除する
            foreach (Series dataSeries in _spectralGraphView.Series)
            {
                if (dataSeries.Name != DummySeries)
                {
                    removeSeries.Add(dataSeries);
                }
            }

            foreach (var series in removeSeries)
            {
                _spectralGraphView.Series.Remove(series);
            }
        }

        /// <summary>
        /// 折れ線グラフシリーズを追加
        /// </summary>
        /// <param name="lineSeriesList"></param>
        private void DrawLineSeries(List<HtLineSeries> lineSeriesList)
        {
            // Main lines keep the default primary Y axis; unlike the other series kinds, no AxisY
            // is assigned.
            foreach (HtLineSeries series in lineSeriesList)
            {
                Series seriesToAdd = GraphElementAdapter.ConvertLineSeries(series, false);
                _spectralGraphView.Series.Add(seriesToAdd);
            }
        }

        /// <summary>
        /// 棒グラフシリーズを追加
        /// </summary>
        /// <param name="barSeriesList"></param>
        private void DrawDiffBarSeries(List<HtBarSeries> barSeriesList)
        {
            foreach (HtBarSeries series in barSeriesList)
            {
                // The cast requires ConvertBarSeries to return a series whose view is a
                // BarSeriesView; this binds it to the right axis.
                Series seriesToAdd = GraphElementAdapter.ConvertBarSeries(series, true);
                ((BarSeriesView)seriesToAdd.View).AxisY = _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex];
                _spectralGraphView.Series.Add(seriesToAdd);
            }
        }

        /// <summary>
        /// 差分折れ線グラフシリーズを追加
        /// </summary>
        /// <param name="diffLineSeriesList"></param>
        private void DrawDiffLineSeries(List<HtLineSeries> diffLineSeriesList)
        {
            foreach (HtLineSeries series in diffLineSeriesList)
            {
                // Difference lines use the same conversion as the main lines but are moved to the
                // secondary axis.
                Series seriesToAdd = GraphElementAdapter.ConvertLineSeries(series, false);
                ((LineSeriesView)seriesToAdd.View).AxisY = _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex];
                _spectralGraphView.Series.Add(seriesToAdd);
            }
        }

        /// <summary>
        /// Toleranceエリアを追加
        /// </summary>
        /// <param name="toleranceAreaSeriesList"></param>
        private void DrawToleranceAreaSeries(List<HtRangePointSeries> toleranceAreaSeriesList)
        {
            foreach (HtRangePointSeries series in toleranceAreaSeriesList)
            {
                // The view is cast to BarSeriesView, so ConvertRangeSeries must produce a
                // bar-based range view or the cast throws.
                Series seriesToAdd = GraphElementAdapter.ConvertRangeSeries(series);
                ((BarSeriesView)seriesToAdd.View).AxisY = _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex];
                _spectralGraphView.Series.Add(seriesToAdd);
            }
        }

        /// <summary>
        /// Tolerance折れ線を追加
        /// </summary>
        /// <param name="toleranceLineSeriesList"></param>
        private void DrawToleranceLineSeries(List<HtLineSeries> toleranceLineSeriesList)
        {
            foreach (HtLineSeries series in toleranceLineSeriesList)
            {
                // Tolerance lines share the right axis with the tolerance area they outline.
                Series seriesToAdd = GraphElementAdapter.ConvertLineSeries(series, false);
                ((LineSeriesView)seriesToAdd.View).AxisY = _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex];
                _spectralGraphView.Series.Add(seriesToAdd);
            }
        }

        /// <summary>
        /// Clears both axes' custom labels first, so repeated calls do not pile up duplicates. It
        /// then labels only the limits set manually (not Auto), and only for axes whose scale is
        /// visible.
        /// </summary>
        public void CustomAxisLabelAdd()
        {
            _diagramChartControl.AxisY.CustomLabels.Clear();
            _diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].CustomLabels.Clear();

            //左軸のラベルを表示する場合のみデータラベルにラベルを追加する
            if (AxisY1.ScaleVisible)
            {
                //固定値指定の場合
                if (!AxisY1.Max.Auto)
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY1.Max.ManualValue, AxisY1.DecimalPlace);
                //固定値指定の場合
                if (!AxisY1.Min.Auto)
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY1.Min.ManualValue, AxisY1.DecimalPlace);
            }

            //右軸のラベルを表示する場合のみデータラベルにラベルを追加する
            if (AxisY2.ScaleVisible)
            {
                //固定値指定の場合
                if (!AxisY2.Max.Auto)
                    CustomLabelAdd(_diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].CustomLabels,
                        AxisY2.Max.ManualValue, AxisY2.DecimalPlace);
                //固定値指定の場合
               if (!AxisY2.Min.Auto)
                   CustomLabelAdd(_diagramChartControl.SecondaryAxesY[SecondaryAxesYIndex].CustomLabels,
                        AxisY2.Min.ManualValue, AxisY2.DecimalPlace);
            }
        }


        private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // Formats with fixed-point notation using the axis decimal places; for example, 1.5
            // with 2 places gives "1.50", placed exactly at value 1.5. The text is black on a
            // transparent background.
            customAxisLabels.Add(new CustomAxisLabel(val.ToString("F" + dec.ToString()),
                val)
            {
                TextColor = Color.Black,
                BackColor = Color.Transparent,
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only for explicit disposal; the base call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 800x520 size and font-based autoscaling, which SetGraphSize later
        /// overrides with DPI-scaled dimensions.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SpectralGraphForm";
            this.Size = new System.Drawing.Size(800, 520);
            this.ResumeLayout(false);
        }
    }
}
