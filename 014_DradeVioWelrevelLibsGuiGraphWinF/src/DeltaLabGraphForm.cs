/*
 * Hosts a DevExpress ChartControl with two panes side by side: a primary a/b plane with an
 * auxiliary axis pair, and a second pane that uses the first secondary X and Y axes. The
 * constructor builds the chart and binds each exposed HtAxis, HtScale, HtAxisTitle, title, legend,
 * background and pane object to a chart element through GraphElementAdapter. After that, the
 * Draw*Axis, DrawTitle and DrawBackGround methods copy the caller's settings into those bound
 * objects. Data is drawn by converting HtPointSeries and HtLineSeries into chart series and
 * appending them, with each batch wrapped in Series.BeginUpdate/EndUpdate; the L chart methods
 * send their series to the second pane. Drawing only appends, so ClearLines empties the chart
 * before a redraw, while SetGraphSize and CustomAxisLabelAdd resize the control and place fixed
 * axis labels.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    /// <summary>
    /// グラフフォーム
    /// </summary>
    public partial class DeltaLabGraphForm : UserControl, IDeltaLabGraph
    {
        #region フィールド

        /// <summary>
        /// Names of the two placeholder Point series that InitializeChart adds; ClearSeries matches
        /// on these names and never removes those two series.
        /// </summary>
        private static readonly string DummySeries1 = "ChartData1";
        private static readonly string DummySeries2 = "CustomAxisConfig";
        private readonly ObservableCollection<HtPointSeries> _pointSeries = new ObservableCollection<HtPointSeries>();
        /// <summary>
        /// Index of the single ChartTitle that InitializeChart adds; SetGraphSize reads that
        /// title's Indent through it, so the title must exist before any sizing.
        /// </summary>
        private static readonly int TitleIndex = 0;

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// グラフフォームのチャートコントロール
        /// </summary>
        public ChartControl GraphFormChartControl => _chartControl;

        #region a,b値ab座標

        /// <summary>
        /// プロットポイント一覧
        /// </summary>
        public ObservableCollection<HtPointSeries> PointSeries => _pointSeries;

        /// <summary>
        /// X軸
        /// </summary>
        public HtAxis AxisX{ get; private set; }

        /// <summary>
        /// XY軸のタイトル
        /// </summary>
        public HtAxisTitle AxisTitleX { get; private set; }

        /// <summary>
        /// X軸目盛り
        /// </summary>
        public HtScale ScaleX { get; private set; }

        /// <summary>
        /// Y軸
        /// </summary>
        public HtAxis AxisY { get; private set; }

        /// <summary>
        /// XY軸のタイトル
        /// </summary>
        public HtAxisTitle AxisTitleY { get; private set; }

        /// <summary>
        /// Y軸目盛り
        /// </summary>
        public HtScale ScaleY { get; private set; }

        /// <summary>
        /// 補助X軸
        /// </summary>
        public HtAxis AxisX2 { get; private set; }

        /// <summary>
        /// 補助Y軸
        /// </summary>
        public HtAxis AxisY2 { get; private set; }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        public HtGraphTitle Title { get; private set; }

        /// <summary>
        /// Legend
        /// </summary>
        public HtLegendLabel LegendLabel { get; private set; }

        /// <summary>
        /// 罫線以外の背景
        /// </summary>
        public HtBackGround BackGround { get; private set; }

        /// <summary>
        /// 目盛り線などの罫線の背景
        /// </summary>
        public HtPane Pane { get; private set; }

        #endregion a,b値ab座標

        #region L値時間

        /// <summary>
        /// L値時間グラフX軸
        /// </summary>
        public HtAxis LAxisX { get; private set; }

        /// <summary>
        /// L値時間グラフY軸
        /// </summary>
        public HtAxis LAxisY { get; private set; }

        /// <summary>
        /// L値時間グラフY軸タイトル
        /// </summary>
        public HtAxisTitle LAxisTitleY { get; private set; }

        /// <summary>
        /// L値時間グラフY軸目盛り
        /// </summary>
        public HtScale LScaleY { get; private set; }

        #endregion L値時間

        #endregion プロパティ

        #region コンストラクタ
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeltaLabGraphForm()
        {
            // InitializeComponent does not create the chart; until InitializeChart runs,
            // _chartControl, the panes and every bound property other than PointSeries are null.
            InitializeComponent();
            InitializeChart();
        }

        #endregion コンストラクタ

        #region パブリックメソッド

        /// <summary>
        /// グラフ描写エリアのサイズを設定
        /// サイズ指定は通常のピクセルサイズ
        /// </summary>
        /// <param name="width">描写エリア横幅</param>
        /// <param name="height">描写エリア縦幅</param>
        /// <param name="lChartVisible">L値時間表示フラグ</param>
        /// <param name="legendVisible">凡例表示フラグ</param>
        /// <param name="axisY">Y軸</param>
        /// <param name="axisTitleX">X軸タイトル</param>
        /// <param name="axisTitleY">Y軸タイトル</param>
        /// <param name="title">グラフタイトル</param>
        public void SetGraphSize(int width, int height, bool lChartVisible, bool legendVisible,HtAxis axisY,
            HtAxisTitle axisTitleX, HtAxisTitle axisTitleY, HtGraphTitle title)
        {
            // Only the second pane's visibility changes here; the same flag is also passed to the
            // size calculation below.
            if (lChartVisible)
            {
                _lChartPane.Visibility = ChartElementVisibility.Visible;
            }
            else
            {
                _lChartPane.Visibility = ChartElementVisibility.Hidden;
            }
            // The size calculation returns three values; only the first two, the chart width and
            // height, are kept, and the third is discarded.
            var graphWidth = 0;
            var graphHeight = 0;
            // A Graphics for this control is created only for the measurement and disposed at the
            // end of the using block; the calculation also gets the current label fonts of the
            // primary axes and the indent of the title at TitleIndex.
            using (var graphics = CreateGraphics())
            {
                (graphWidth, graphHeight, _) = GraphElementAdapter.CalculateAbChartSize(graphics, width, height, lChartVisible, legendVisible,
                    axisY, _diagramChartControl.AxisX.Label.Font, _diagramChartControl.AxisY.Label.Font, axisTitleX, axisTitleY, title, _chartControl.Titles[TitleIndex].Indent);
            }
            // The control and the chart are both sized by multiplying the given sizes by the DPI
            // scale and truncating to int; e.g. width 600 at scale 1.25 gives 750, and 601 gives
            // 751 because 751.25 is cut down.
            var scaleFactor = GraphElementAdapter.GetDpiScale();
            var itemWidth = (int)(width * scaleFactor);
            var itemHeight = (int)(height * scaleFactor);     
            Size = new Size(itemWidth, itemHeight);
            var width2 = (int)(graphWidth * scaleFactor);
            var height2= (int)(graphHeight * scaleFactor);
            // The chart gets the calculated graph size, which can differ from the control's own
            // size, and is pinned to the control's top-left corner.
            _chartControl.Size = new Size(width2, height2);
            _chartControl.Location = new Point(0, 0);
        }

        /// <summary>
        /// X軸描画
        /// </summary>
        /// <param name="axisX">X軸</param>
        /// <param name="scaleX">X軸目盛</param>
        /// <param name="axisTitleX">X軸タイトル</param>      
        public void DrawXAxis(HtAxis axisX, HtScale scaleX, HtAxisTitle axisTitleX)
        {
            // AxisX, ScaleX and AxisTitleX were bound to the primary X axis in InitializeChart;
            // CopyFrom fills those existing objects instead of replacing the references, so the
            // bindings made there stay in place.
            AxisX.CopyFrom(axisX);
            ScaleX.CopyFrom(scaleX);
            AxisTitleX.CopyFrom(axisTitleX);
        }

        /// <summary>
        /// Y軸描画
        /// </summary>
        /// <param name="axisY">Y軸</param>
        /// <param name="scaleY">Y軸目盛</param>
        /// <param name="axisTitleY">XY軸タイトル</param>
        public void DrawYAxis(HtAxis axisY, HtScale scaleY, HtAxisTitle axisTitleY)
        {
            // Same pattern for the primary Y axis: the bound objects stay the same instances and
            // take the caller's values.
            AxisY.CopyFrom(axisY);
            ScaleY.CopyFrom(scaleY);
            AxisTitleY.CopyFrom(axisTitleY);
        }

        /// <summary>
        /// 補助X軸描画
        /// </summary>
        /// <param name="axisX2">補助X軸</param>
        public void DrawXAxis2(HtAxis axisX2)
        {
            // AxisX2 is bound to SecondaryAxesX[1], whose tickmarks and labels
            // BindHueSecondaryAxes hid.
            AxisX2.CopyFrom(axisX2);
        }

        /// <summary>
        /// 補助Y軸描画
        /// </summary>
        /// <param name="axisY2">補助Y軸</param>
        public void DrawYAxis2(HtAxis axisY2)
        {
            // AxisY2 is bound to SecondaryAxesY[1] and set up the same way as AxisX2, with Far
            // alignment.
            AxisY2.CopyFrom(axisY2);
        }
        
        /// <summary>
        /// グラフのタイトル描画
        /// </summary>
        /// <param name="title">タイトル</param>
        public void DrawTitle(HtGraphTitle title)
        {
            // Title is bound to the chart title at TitleIndex, which InitializeChart left hidden
            // with empty text.
            Title.CopyFrom(title);
        }
        
        /// <summary>
        /// グラフの背景描画
        /// </summary>
        /// <param name="backGround">罫線以外の背景</param>
        /// <param name="pane">背景</param>
        /// <param name="hueColorVisible">色相表示フラグ</param>
        public void DrawBackGround(HtBackGround backGround, HtPane pane, bool hueColorVisible)
        {
            // BackGround and Pane are copied before the axis colors below, which read the pane
            // argument directly rather than the Pane property.
            BackGround.CopyFrom(backGround);
            Pane.CopyFrom(pane);

            // With hue display off, all four a/b axes take the border color of the pane argument;
            // when the flag is true, the axis colors are left as they are and not reset.
            if (!hueColorVisible)
            {
                // 色相表示が非表示の場合、軸の色を変更
                AxisX.Color = pane.BorderColor;
                AxisX2.Color = pane.BorderColor;
                AxisY.Color = pane.BorderColor;
                AxisY2.Color = pane.BorderColor;
            }
        }
        
        /// <summary>
        /// L値時間X軸描画
        /// </summary>
        /// <param name="lAxisX">L値時間グラフX軸</param>
        public void DrawLChartXAxis(HtAxis lAxisX)
        {
            // LAxisX is bound to SecondaryAxesX[0], the X axis that DrawLChartSeries assigns to
            // every L chart series.
            LAxisX.CopyFrom(lAxisX);
        }

        /// <summary>
        /// L値時間Y軸描画
        /// </summary>
        /// <param name="lAxisY">L値時間グラフY軸</param>
        /// <param name="lScaleY">L値時間グラフY軸目盛</param>
        /// <param name="lAxisTitleY">L値時間グラフY軸タイトル</param>
        public void DrawLChartYAxis(HtAxis lAxisY, HtScale lScaleY, HtAxisTitle lAxisTitleY)
        {
            // These three objects share SecondaryAxesY[0]; CustomAxisLabelAdd later reads LAxisY's
            // ScaleVisible, Max, Min and DecimalPlace.
            LAxisY.CopyFrom(lAxisY);
            LScaleY.CopyFrom(lScaleY);
            LAxisTitleY.CopyFrom(lAxisTitleY);
        }

        /// <summary>
        /// グラフ描画エリアのLine（線／点）を消去
        /// </summary>
        public void ClearLines()
        {
            // BeginUpdate and EndUpdate bracket the removal so the chart handles all the series
            // collection changes as one batch.
            _chartControl.Series.BeginUpdate();

            // グラフデータ消去 
            ClearSeries();

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// SaBグラフ描画エリアにLine（線／点）を描く 
        /// </summary>
        /// <param name="pointSeriesList">プロットポイントリスト</param>
        /// <param name="toleranceLineSeries">色差表示線</param>
        /// <param name="warningLineSeries">警告線</param>
        /// <param name="equationToleranceLineSeries">色差方程式許容値表示線</param>
        /// <param name="equationWarningLineSeries">色差方程式警告値表示線</param>
        /// <param name="sampleDataNoVisible">データ番号表示フラグ</param>
        public void DrawLine(List<HtPointSeries> pointSeriesList, List<HtLineSeries> toleranceLineSeries, List<HtLineSeries> warningLineSeries,
            List<HtLineSeries> equationToleranceLineSeries, List<HtLineSeries> equationWarningLineSeries, bool sampleDataNoVisible)
        {
            // Series are appended in this order, so the scatter lines come first, then the warning
            // and tolerance lines, and the point series last. Nothing is cleared here, so calling
            // DrawLine twice without ClearLines leaves both sets in the chart.
            _chartControl.Series.BeginUpdate();

            // 公差限界、警告限界線を描画
            DrawScatterPolarSeries(equationToleranceLineSeries);
            DrawScatterPolarSeries(equationWarningLineSeries);
            DrawLineSeries(warningLineSeries);
            DrawLineSeries(toleranceLineSeries);
            DrawPointSeries(pointSeriesList, sampleDataNoVisible);

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// Shade6グラフ描画エリアにLine（線／点）を描く 
        /// </summary>
        /// <param name="pointSeriesList">プロットポイントリスト</param>
        /// <param name="toleranceLineSeries">色差表示線</param>
        /// <param name="warningLineSeries">警告線</param>
        /// <param name="equationToleranceLineSeries">色差方程式許容値表示線</param>
        /// <param name="equationWarningLineSeries">色差方程式警告値表示線</param>
        /// <param name="projectionToleranceLineSeries">色差投影値表示線</param>
        /// <param name="hueHueLocusLineSeriesList">色相色相軌跡線</param>
        /// <param name="chromaLocusSeriesList">彩度色相軌跡線</param>
        /// <param name="sampleDataNoVisible">データ番号表示フラグ</param>
        public void DrawLine(List<HtPointSeries> pointSeriesList, List<HtLineSeries> toleranceLineSeries,
            List<HtLineSeries> warningLineSeries, List<HtLineSeries> equationToleranceLineSeries,
            List<HtLineSeries> equationWarningLineSeries, List<HtLineSeries> projectionToleranceLineSeries, List<HtLineSeries> hueHueLocusLineSeriesList,
            List<HtLineSeries> chromaLocusSeriesList, bool sampleDataNoVisible)
        {
            // Same append-only pattern as the shorter overload. The projection tolerance, equation
            // tolerance, equation warning and chroma locus lists go through the scatter
            // conversion, while the warning, tolerance and hue locus lists use the plain line
            // conversion.
            _chartControl.Series.BeginUpdate();

            // 公差限界、警告限界線、円弧線を描画
            DrawScatterPolarSeries(projectionToleranceLineSeries);
            DrawScatterPolarSeries(equationToleranceLineSeries);
            DrawScatterPolarSeries(equationWarningLineSeries);
            DrawLineSeries(warningLineSeries);
            DrawLineSeries(toleranceLineSeries);
            DrawLineSeries(hueHueLocusLineSeriesList);
            DrawScatterPolarSeries(chromaLocusSeriesList);
            DrawPointSeries(pointSeriesList, sampleDataNoVisible);

            _chartControl.Series.EndUpdate();
        }

        /// <summary>
        /// L値時間グラフ描画エリアにLine（線／点）を描く 
        /// </summary>
        /// <param name="pointSeriesList">プロットポイントリスト</param>
        /// <param name="toleranceLineSeries">色差表示線</param>
        /// <param name="warningLineSeries">警告線</param>
        /// <param name="sampleDataNoVisible">データ番号表示フラグ</param>
        public void DrawLChartPointLine(List<HtPointSeries> pointSeriesList, List<HtLineSeries> toleranceLineSeries, 
            List<HtLineSeries> warningLineSeries, bool sampleDataNoVisible)
        {
            // Unlike DrawLine, every series here passes through DrawLChartSeries, so it lands on
            // the second pane and its secondary axes; warning lines are added before tolerance
            // lines, and points are added last.
            _chartControl.Series.BeginUpdate();

            DrawLChartLineSeries(warningLineSeries);
            DrawLChartLineSeries(toleranceLineSeries);
            DrawLChartPointSeries(pointSeriesList, sampleDataNoVisible);

            _chartControl.Series.EndUpdate();
        }

        #endregion パブリックメソッド

        #region プライベートメソッド

        /// <summary>
        /// Builds the chart: the a/b plane on the default pane and the lightness-over-time chart on
        /// its own pane beside it, on the first secondary X and Y axes, and binds the model
        /// objects to them.
        /// </summary>
        private void InitializeChart()
        {
            // The chart and the other designer-declared chart fields are only assigned in this
            // method.
            _chartControl = new ChartControl();
            // Any default series are removed, so the collection starts with just the two
            // placeholders added next.
            _chartControl.Series.Clear();
            // Two placeholder point series stay in the chart; ClearSeries keeps them by name.
            _chartControl.Series.Add(new Series(DummySeries1, ViewType.Point) { ShowInLegend = false });
            _chartControl.Series.Add(new Series(DummySeries2, ViewType.Point) { ShowInLegend = false });
            // The cast runs after Point series exist, so the chart's diagram is an XYDiagram;
            // every later use of _diagramChartControl assumes the cast did not give null.
            _diagramChartControl = _chartControl.Diagram as XYDiagram;

            // The legend starts hidden; LegendLabel, bound below, is how callers reach it.
            _chartControl.Legend.Visibility = DefaultBoolean.False;
            _chartControl.BorderOptions.Color = Color.Transparent;
            _chartControl.BackColor = Color.Transparent;
            BackColor = Color.Transparent;

            // The L chart pane sits right of the a/b pane, widths weighted AbCharGridWeight to LCharGridWeight.
            _lChartPane = new XYDiagramPane("lChartPane");
            _diagramChartControl.Panes.Add(_lChartPane);
            _diagramChartControl.PaneLayout.AutoLayoutMode = PaneAutoLayoutMode.Grid;
            _diagramChartControl.PaneLayout.ColumnDefinitions.Add(new LayoutDefinition { SizeMode = PaneSizeMode.UseWeight, Weight = GraphElementAdapter.AbCharGridWeight });
            _diagramChartControl.PaneLayout.ColumnDefinitions.Add(new LayoutDefinition { SizeMode = PaneSizeMode.UseWeight, Weight = GraphElementAdapter.LCharGridWeight });
            // Column 0 holds the a/b pane and column 1 the L pane; UseWeight shares the width in
            // proportion, e.g. weights 3 and 1 would split about 600 pixels into 450 and 150.
            _diagramChartControl.DefaultPane.LayoutOptions.Column = 0;
            _lChartPane.LayoutOptions.Column = 1;
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
            _lChartPane.BackColor = Color.Transparent;
            _lChartPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;
            _diagramChartControl.DefaultPane.BackImage.Stretch = true;

            // Secondary axes: index 0 is the L chart's, index 1 the auxiliary a/b axis.
            _diagramChartControl.SecondaryAxesX.Add(new SecondaryAxisX("lChartAxisX"));
            _diagramChartControl.SecondaryAxesY.Add(new SecondaryAxisY("lChartAxisY"));
            // Adding these after the lChart axes is what makes them index 1; inserting another
            // axis before them would shift every index-based lookup in this class.
            _diagramChartControl.SecondaryAxesX.Add(new SecondaryAxisX("axisX2"));
            _diagramChartControl.SecondaryAxesY.Add(new SecondaryAxisY("axisY2"));

            // The gridline, color, label-overlap and title defaults go only to the primary X and Y
            // axes and the L chart's Y axis; the L chart's X axis and both auxiliary axes get only
            // what BindHueSecondaryAxes sets.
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

            // Exactly one title is added, so TitleIndex 0 refers to it.
            _chartControl.Titles.Add(new ChartTitle());
            _chartControl.Titles[TitleIndex].Visibility = DefaultBoolean.False;
            _chartControl.Titles[TitleIndex].Text = string.Empty;
            _chartControl.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
            // Title is the object DrawTitle copies into; LegendLabel has no Draw method in this
            // class and is reached only through its property.
            Title = GraphElementAdapter.MakeBinded(_chartControl.Titles[TitleIndex]);
            LegendLabel = GraphElementAdapter.MakeBinded(_chartControl.Legend);

            AxisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            AxisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
            AxisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            AxisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
            ScaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            ScaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
            // Index 1 is the auxiliary axis pair; BindHueSecondaryAxes hides its tickmarks and
            // labels before binding it.
            AxisX2 = BindHueSecondaryAxes(_diagramChartControl.SecondaryAxesX, 1);
            AxisY2 = BindHueSecondaryAxes(_diagramChartControl.SecondaryAxesY, 1);
            // Index 0 is the L chart axis pair, the one DrawLChartSeries assigns to L chart
            // series.
            LAxisX = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesX[0]);
            LAxisY = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesY[0]);
            LAxisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.SecondaryAxesY[0]);
            LScaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.SecondaryAxesY[0]);
            // BackGround wraps this UserControl itself, not the chart, and Pane wraps only the
            // default a/b pane.
            BackGround = GraphElementAdapter.MakeBinded(this);
            Pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);

            // The chart is added to Controls only after it is fully set up and bound.
            Controls.Add(_chartControl);
        }

        /// <summary>
        /// 残っているデータ描写を消す。
        /// </summary>
        private void ClearSeries()
        {
            // The series to remove are collected first and removed in a second loop, so the
            // collection is not changed while it is being enumerated.
            var deleteSeriesList = new List<Series>();
            foreach (Series series in _chartControl.Series)
            {
                // 初期設定で生成したキーをのぞいて削除
                if (series.Name != DummySeries1 && series.Name != DummySeries2)
                {
                    deleteSeriesList.Add(series);
                }
            }
            foreach (var series in deleteSeriesList)
            {
                _chartControl.Series.Remove(series);
            }
        }
        /// <summary>
        /// PointSeriesの描写
        /// </summary>
        /// <param name="pointSeriesList">プロットポイントリスト</param>
        /// <param name="sampleDataNoVisible">サンプルNo.表示・非表示設定</param>
        private void DrawPointSeries(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            // Each HtPointSeries becomes its own chart series. A label is shown only when the
            // point has non-empty label text and sampleDataNoVisible is true.
            foreach (var point in pointSeriesList)
            {
                var graphPoint = GraphElementAdapter.ConvertPointSeries(point);
                // The non-short-circuit & evaluates both operands, so point.DataLabel.Label.Text
                // is read even when the flag is false.
                if (!string.IsNullOrEmpty(point.DataLabel.Label.Text) & sampleDataNoVisible)
                {
                    graphPoint.LabelsVisibility = DefaultBoolean.True;

                    // The label sits 5 units from its point with no connector line or border, a
                    // transparent background and black text; its TextPattern is the point's own
                    // label text.
                    graphPoint.Label.LineVisibility = DefaultBoolean.False;
                    graphPoint.Label.LineLength = 5;
                    graphPoint.Label.Border.Visibility = DefaultBoolean.False;
                    graphPoint.Label.BackColor = Color.Transparent;
                    graphPoint.Label.TextColor = Color.Black;
                    graphPoint.Label.TextPattern = point.DataLabel.Label.Text;

                    // issue対策のResolveOverlappingModeをここに。
                    graphPoint.Label.ResolveOverlappingMode = ResolveOverlappingMode.None;
                }
                _chartControl.Series.Add(graphPoint);
            }
        }

        /// <summary>
        /// Lineの描写
        /// </summary>
        /// <param name="lineSeriesList">Lineのリスト</param>
        private void DrawLineSeries(List<HtLineSeries> lineSeriesList)
        {
            // Each HtLineSeries becomes a separate chart series through ConvertLineSeries with
            // false as the second argument, the same call DrawLChartLineSeries uses.
            foreach (var line in lineSeriesList)
            {
                var graphLine = GraphElementAdapter.ConvertLineSeries(line,false);
                _chartControl.Series.Add(graphLine);
            }
        }

        /// <summary>
        /// 公差限界線の描写
        /// </summary>
        /// <param name="lineSeriesList">Lineのリスト</param>
        private void DrawScatterPolarSeries(List<HtLineSeries> lineSeriesList)
        {
            // Lines here go through ConvertScatterLineSeries instead of ConvertLineSeries; both
            // DrawLine overloads send their equation tolerance and equation warning lists this
            // way.
            foreach (var line in lineSeriesList)
            {
                var graphLine = GraphElementAdapter.ConvertScatterLineSeries(line);
                _chartControl.Series.Add(graphLine);
            }
        }

        /// <summary>
        /// L値時間PointSeriesの描写
        /// </summary>
        /// <param name="pointSeriesList">プロットポイントリスト</param>
        /// <param name="sampleDataNoVisible">サンプルNo.表示・非表示設定</param>
        private void DrawLChartPointSeries(List<HtPointSeries> pointSeriesList, bool sampleDataNoVisible)
        {
            // Same label rules as DrawPointSeries; the only difference is that the finished series
            // goes through DrawLChartSeries to the L pane.
            foreach (var point in pointSeriesList)
            {
                var graphPoint = GraphElementAdapter.ConvertPointSeries(point);
                if (!string.IsNullOrEmpty(point.DataLabel.Label.Text) & sampleDataNoVisible)
                {
                    graphPoint.LabelsVisibility = DefaultBoolean.True;

                    graphPoint.Label.LineVisibility = DefaultBoolean.False;
                    graphPoint.Label.LineLength = 5;
                    graphPoint.Label.Border.Visibility = DefaultBoolean.False;
                    graphPoint.Label.BackColor = Color.Transparent;
                    graphPoint.Label.TextColor = Color.Black;
                    graphPoint.Label.TextPattern = point.DataLabel.Label.Text;

                    // issue対策のResolveOverlappingModeをここに。
                    graphPoint.Label.ResolveOverlappingMode = ResolveOverlappingMode.None;
                }
                DrawLChartSeries(graphPoint);
            }
        }

        /// <summary>
        /// L値時間Lineの描写
        /// </summary>
        /// <param name="lineSeriesList">Lineのリスト</param>
        private void DrawLChartLineSeries(List<HtLineSeries> lineSeriesList)
        {
            foreach (var line in lineSeriesList)
            {
                // Same conversion as DrawLineSeries, but the result is moved onto the L pane and
                // its axes before it is added.
                var graphLine = GraphElementAdapter.ConvertLineSeries(line,false);
                DrawLChartSeries(graphLine);
            }
        }

        /// <summary>
        /// L値時間グラフにグラフを表示
        /// </summary>
        /// <param name="series">系列</param>
        private void DrawLChartSeries(Series series)
        {
            // The series view must derive from XYDiagramSeriesViewBase; otherwise graphView is
            // null and the assignments below throw before anything is added.
            var graphView = series.View as XYDiagramSeriesViewBase;
            graphView.AxisY = _diagramChartControl.SecondaryAxesY[0];
            graphView.AxisX = _diagramChartControl.SecondaryAxesX[0];
            // The axes and pane are set before Add, so the series joins the chart already placed
            // on the L pane with SecondaryAxesX[0] and SecondaryAxesY[0].
            graphView.Pane = _lChartPane;
            graphView.AxisY = _diagramChartControl.SecondaryAxesY[0];
            _chartControl.Series.Add(series);
        }

        /// <summary>
        /// Y方向の軸をr=1の色相角をx軸にする
        /// </summary>
        /// <param name="axisCollection"></param>
        /// <param name="index">バインドするidx</param>
        /// <returns></returns>
        private HtAxis BindHueSecondaryAxes(SecondaryAxisCollection axisCollection, int index)
        {          
            //　正直、axis.Fontをバインドしたいが、Axis軸コレクションなので、
            // 違うところで設定する。
            axisCollection[index].Tickmarks.Visible = false;
            // With tickmarks, minor tickmarks and labels hidden, only the axis line remains; Far
            // alignment places it at the far edge of the pane.
            axisCollection[index].Tickmarks.MinorVisible = false;
            axisCollection[index].Label.Visible = false;
            axisCollection[index].Alignment = AxisAlignment.Far;            
            // index must point at an existing axis; both callers pass 1, which InitializeChart
            // adds.
            return GraphElementAdapter.MakeBinded(axisCollection[index] as Axis);
        }

        /// <summary>
        /// X軸とY軸の座標表示をカスタマイズする。
        /// グラフの特定の箇所に１つだけX軸座標やY軸座標を表示するイメージ
        /// </summary>
        public void CustomAxisLabelAdd(HtAutoOrManual<double> maxWidth)
        {
            // All three custom label collections are cleared first, so each call replaces the
            // earlier custom labels instead of adding to them; the auxiliary axes' labels are not
            // touched.
            _diagramChartControl.SecondaryAxesY[0].CustomLabels.Clear();
            _diagramChartControl.AxisX.CustomLabels.Clear();
            _diagramChartControl.AxisY.CustomLabels.Clear();

            // L chart labels are placed only when that axis shows its scale, and only at bounds
            // set manually; an Auto bound gets no custom label.
            if (LAxisY.ScaleVisible)
            {
                // L値時間グラフの値を表示

                if (!LAxisY.Max.Auto)
                {
                    // Max and Min each get one label at their manual value, formatted with
                    // LAxisY.DecimalPlace.
                    CustomLabelAdd(_diagramChartControl.SecondaryAxesY[0].CustomLabels, LAxisY.Max.ManualValue, LAxisY.DecimalPlace);
                }

                if (!LAxisY.Min.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.SecondaryAxesY[0].CustomLabels, LAxisY.Min.ManualValue, LAxisY.DecimalPlace);
                }
            }

            // A manual maxWidth puts a symmetric pair of labels on both primary axes; e.g.
            // ManualValue 60 with AxisX.DecimalPlace 1 gives "60.0" at 60 and "-60.0" at -60, on X
            // and on Y.
            if (!maxWidth.Auto)
            {
                CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, maxWidth.ManualValue, AxisX.DecimalPlace);
                CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, maxWidth.ManualValue * -1, AxisX.DecimalPlace);

                // The Y labels are formatted with AxisX.DecimalPlace as well, so both axes show
                // the same number of decimals.
                CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, maxWidth.ManualValue, AxisX.DecimalPlace);
                CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, maxWidth.ManualValue * -1, AxisX.DecimalPlace);

            }
        }

        /// <summary>
        /// 座標を指定にカスタマイズする
        /// </summary>
        private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // The text is val formatted as fixed-point with dec decimals in the current culture,
            // e.g. 3 with dec 2 gives "3.00", while the label stays at the exact value val on the
            // axis.
            customAxisLabels.Add(new CustomAxisLabel(val.ToString("F" + dec), val)
            {
                TextColor = Color.Black,
                BackColor = Color.Transparent
            });
        }
        #endregion プライベートメソッド
    }
}
