/*
 * Wraps a DevExpress ChartControl in a WinForms user control that draws a trend graph from Ht*
 * attribute objects. The constructor builds the chart with one hidden placeholder series and
 * styles the grid, axes, pane and a single hidden title. It then ties each chart element to an Ht*
 * object through GraphElementAdapter and exposes those objects as properties. Callers size the
 * control with SetGraphSize, push attributes through the Draw methods, and replace all plotted
 * data at once with DrawLine. CustomAxisLabelAdd reads the current axis settings, so it belongs
 * after DrawXAxis and DrawYAxis.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    public class TrendGraphForm : UserControl, ITrendGraph
    {
        /// <summary>
        /// Exposed through LineSeries, but DrawLine never reads or fills it; plotted lines go
        /// straight into the chart's own series collection.
        /// </summary>
        private readonly ObservableCollection<HtLineSeries> _lineSeries = new ObservableCollection<HtLineSeries>();
        private readonly HtAxis _axisX;
        private readonly HtAxisTitle _axisTitleX;
        private readonly HtScale _scaleX;
        private readonly HtAxis _axisY;
        private readonly HtAxisTitle _axisTitleY;
        private readonly HtScale _scaleY;
        private readonly HtGraphTitle _title;
        private readonly HtLegendLabel _labelLegend;
        private readonly HtBackGround _backGround;
        private readonly HtPane _pane;
        /// <summary>
        /// Name of the placeholder series added in the constructor; ClearSeries compares against it
        /// so this one series survives every redraw.
        /// </summary>
        private static readonly string DummySeries = "DummySeries";
        /// <summary>
        /// Index of the only title the constructor adds, so every title access in this class refers
        /// to that one title.
        /// </summary>
        private static readonly int TitleIndex = 0;
        /// <summary>
        /// DevExpress製のトレンドグラフコントロール
        /// </summary>
        public ChartControl GraphFormChartControl => _trendGraphView;

        /// <summary>
        /// 折線種類
        /// </summary>
        public ObservableCollection<HtLineSeries> LineSeries => _lineSeries;
        /// <summary>
        /// X軸
        /// </summary>
        public HtAxis AxisX => _axisX;
        /// <summary>
        /// X軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleX => _axisTitleX;
        /// <summary>
        /// X軸のスケール
        /// </summary>
        public HtScale ScaleX => _scaleX;
        /// <summary>
        /// Y軸
        /// </summary>
        public HtAxis AxisY => _axisY;
        /// <summary>
        /// Y軸タイトル
        /// </summary>
        public HtAxisTitle AxisTitleY => _axisTitleY;
        /// <summary>
        /// Y軸のスケール
        /// </summary>
        public HtScale ScaleY => _scaleY;
        /// <summary>
        /// グラフタイトル
        /// </summary>
        public HtGraphTitle Title => _title;

        /// <summary>
        /// 凡例
        /// </summary>
        public HtLegendLabel LegendLabel => _labelLegend;
        /// <summary>
        /// 背景
        /// </summary>
        public HtBackGround BackGround => _backGround;
        /// <summary>
        /// プレーン
        /// </summary>
        public HtPane Pane => _pane;
        /// <summary>
        /// 生成
        /// </summary>
        public TrendGraphForm()
        {
            //Graph Init
            InitializeComponent();
            // The chart is created here, after InitializeComponent, and is only attached as a
            // child control at the end of the constructor.
            _trendGraphView = new ChartControl();
            _trendGraphView.Series.Clear();

            //Draw line Init 
            Series lineSeriesTag = new Series( DummySeries, ViewType.Point);
            // The placeholder is a point series hidden from the legend, so it never shows an entry
            // even if the legend is turned on.
            lineSeriesTag.ShowInLegend = false;
            Series _lineSeries = lineSeriesTag;
            // Adding a series with an XY view type gives the chart an XY diagram, which the cast
            // below relies on; otherwise _diagramChartControl would be null and the axis setup
            // would throw.
            _trendGraphView.Series.Add(_lineSeries);
            _diagramChartControl = (_trendGraphView.Diagram) as XYDiagram;

            //diagram Init
            _trendGraphView.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            // The chart's border and back colour are transparent, as are this control's and the
            // pane's below, so the background colour applied through the BackGround object can
            // show behind the plot.
            _trendGraphView.BorderOptions.Color = Color.Transparent;
            _trendGraphView.BackColor = Color.Transparent;


            //diagram axis
            _diagramChartControl.AxisX.GridLines.Visible = true;
            _diagramChartControl.AxisX.GridLines.MinorVisible = true;
            _diagramChartControl.AxisY.GridLines.Visible = true;
            _diagramChartControl.AxisY.GridLines.MinorVisible = true;
            // Grid lines and axis lines start in the same default colour; DrawBackGround later
            // sets the axis colour to the pane border colour.
            _diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;

            //diagram Init
            BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;
            // The pane border keeps its own default colour, and DrawBackGround later copies it to
            // both axes.
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;

            // Graph Title Init
            _trendGraphView.Titles.Add(new ChartTitle());
            // The title starts hidden and empty, and only becomes visible once DrawTitle copies in
            // attributes that enable it.
            _trendGraphView.Titles[TitleIndex].Visibility = DevExpress.Utils.DefaultBoolean.False;
            _trendGraphView.Titles[TitleIndex].Text = string.Empty;
            _trendGraphView.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
            // The Ht* fields are built from the chart's own elements, so the Draw methods never
            // touch the chart directly; they copy values into these bound objects.
            _title = GraphElementAdapter.MakeBinded(_trendGraphView.Titles[TitleIndex]);
            _labelLegend = GraphElementAdapter.MakeBinded(_trendGraphView.Legend);

            // X AXIS Title Init
            _diagramChartControl.AxisX.Title.Text = string.Empty;
            _diagramChartControl.AxisY.Title.Text = string.Empty;
            _diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            // This mode lets the manual min/max labels from CustomAxisLabelAdd appear alongside
            // the automatically generated ones instead of replacing them.
            _diagramChartControl.AxisX.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
            _diagramChartControl.AxisY.LabelVisibilityMode = AxisLabelVisibilityMode.AutoGeneratedAndCustom;
            _axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            _axisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
            _axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            _axisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
            _scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            _scaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
            // The background object is bound to this user control rather than to the chart, which
            // is why the chart itself is left transparent.
            _backGround = GraphElementAdapter.MakeBinded(this);
            _pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);


            //Windows form Init
            Controls.Add(_trendGraphView);

        }
        /// <summary>
        /// サイズの設定
        /// </summary>
        /// <param name="width">グラフの横サイズ</param>
        /// <param name="height">グラフの縦サイズ</param>
        /// <param name="legendVisible">凡例の表示有無</param>
        /// <param name="title">Titleの表示有無</param>
        public void SetGraphSize(int width, int height, bool legendVisible, HtGraphTitle title)
        {
            // Both sizes are multiplied by the DPI scale and truncated by the int cast, for
            // example 333 × 1.25 = 416.25 becomes 416.
            double scale = GraphElementAdapter.GetDpiScale();
            int browseControlWidth = (int)(width * scale);
            int browseControlHeight = (int)(height * scale);

            // The user control takes the full scaled size, while the chart set below may be
            // narrower.
            Size = new Size(browseControlWidth, browseControlHeight);

            // When the legend is visible, the chart gets only LegendPanel.ChartWidthPercentage of
            // the width. Because the chart sits at (0,0), the leftover strip is on the right of
            // this control.
            int widthBuDpi = (int)((legendVisible ? width * LegendPanel.ChartWidthPercentage : width) * scale);

            // The chart height is always the full scaled height; only its width depends on the
            // legend.
            _trendGraphView.Size = new Size(widthBuDpi, browseControlHeight);
            _trendGraphView.Location = new Point(0, 0);

        }

        /// <summary>
        /// X軸を描く
        /// </summary>
        /// <param name="axisX">X軸の属性</param>
        /// <param name="scaleX">X軸のスケールの属性</param>
        /// <param name="axisTitleX">X軸名の属性</param>
        public void DrawXAxis(HtAxis axisX, HtScale scaleX, HtAxisTitle axisTitleX)
        {
            // Each parameter's values are copied into the bound objects instead of replacing the
            // fields, which are readonly and tied to the chart axis.
            _axisX.CopyFrom(axisX);
            _scaleX.CopyFrom(scaleX);
            _axisTitleX.CopyFrom(axisTitleX);
        }

        /// <summary>
        /// Y軸を描く
        /// </summary>
        /// <param name="axisY1">Y軸の属性</param>
        /// <param name="scaleY1">Y軸のスケールの属性</param>
        /// <param name="axisTitleY1">Y軸名の属性</param>
        public void DrawYAxis(HtAxis axisY1, HtScale scaleY1, HtAxisTitle axisTitleY1)
        {
            // Mirrors DrawXAxis for the Y axis, copying axis, scale and axis title attributes into
            // the bound objects.
            _axisY.CopyFrom(axisY1);
            _scaleY.CopyFrom(scaleY1);
            _axisTitleY.CopyFrom(axisTitleY1);
        }

        /// <summary>
        /// Titleを描く
        /// </summary>
        /// <param name="title">Titleの属性</param>
        public void DrawTitle(HtGraphTitle title)
        {
            // The copy goes into the bound title, so visibility, text and colour are updated on
            // the chart title that was created hidden in the constructor.
            _title.CopyFrom(title);
        }

        /// <summary>
        /// 背景を描く
        /// </summary>
        /// <param name="backGround">背景の属性</param>
        /// <param name="pane">pane項目の属性</param>
        public void DrawBackGround(HtBackGround backGround, HtPane pane)
        {
            // The background values go to this user control and the pane values go to the chart's
            // default pane.
            _backGround.CopyFrom(backGround);
            _pane.CopyFrom(pane);
            // The axis line colour follows the pane border colour, so both axis lines match the
            // frame of the plot area.
            _axisX.Color = pane.BorderColor;
            _axisY.Color = pane.BorderColor;
        }

        /// <summary>
        /// 折り線を描く
        /// </summary>
        /// <param name="lineSeriesList">折線データ</param>
        /// <param name="pointSeriesList">印データ</param>
        public void DrawLine(List<HtLineSeries> lineSeriesList, List<HtPointSeries> pointSeriesList, List<HtBarSeries> barSeriesList, List<HtConstantLineSeries> constantLineSeries)
        {
            // Each call replaces all data: every series except the placeholder and every Y-axis
            // constant line is removed first. All four lists must be non-null, because foreach
            // over a null list throws.
            ClearSeries();
            ClearConstantLine();

            //draw Bar
            DrawBarSeries(barSeriesList);

            //draw Constant Line
            DrawLineSeries(constantLineSeries);

            //draw Line
            DrawLineSeries(lineSeriesList);

            //draw Point
            DrawPointSeries(pointSeriesList);
        }

        /// <summary>
        /// ラインリストをクリアする
        /// </summary>
        private void ClearSeries()
        {
            // Series to remove are gathered first and removed in a second pass, because removing
            // from the collection inside the foreach would disturb the enumeration.
            List<Series> removeList = new List<Series>();
            foreach(Series s in _trendGraphView.Series)
            {
                if(s.Name != DummySeries)
                {
                    removeList.Add(s);
                }
            }

            foreach(Series r in removeList)
            {
                _trendGraphView.Series.Remove(r);
            }
        }

        /// <summary>
        /// 定数線、回帰線をクリアする
        /// </summary>
        private void ClearConstantLine()
        {
            // Uses the same two-pass removal as ClearSeries, but removes every constant line on
            // the Y axis with no exception.
            List<ConstantLine> constantLines = new List<ConstantLine>();
            foreach(ConstantLine c in _diagramChartControl.AxisY.ConstantLines)
            {
                constantLines.Add(c);
            }

            foreach(ConstantLine c in constantLines)
            {
                _diagramChartControl.AxisY.ConstantLines.Remove(c);
            }
        }

        /// <summary>
        /// 折線を描く
        /// </summary>
        /// <param name="lineSeriesList">折線のリスト</param>
        private void DrawLineSeries(List<HtLineSeries> lineSeriesList)
        {
            // The series are added in list order after any bars and constant lines, and before the
            // point series added by DrawLine.
            foreach(var s in lineSeriesList)
            {
                Series series = GraphElementAdapter.ConvertLineSeries(s, false);
                _trendGraphView.Series.Add(series);
            }
        }

        /// <summary>
        /// 印を描く
        /// </summary>
        /// <param name="pointSeriesList">印のリスト</param>
        private void DrawPointSeries(List<HtPointSeries> pointSeriesList)
        {
            foreach(var s in pointSeriesList)
            {
                Series series = GraphElementAdapter.ConvertPointSeries(s);
                _trendGraphView.Series.Add(series);
            }
        }

        /// <summary>
        /// 棒を描く
        /// </summary>
        /// <param name="barSeriesList">棒のリスト</param>
        private void DrawBarSeries(List<HtBarSeries> barSeriesList)
        {
            foreach(var s in barSeriesList)
            {
                // The created series is added to the chart before its view is adjusted.
                Series series = GraphElementAdapter.ConvertBarSeries(s, false);
                _trendGraphView.Series.Add(series);
                // The as-cast gives null if the converted series does not use a side-by-side bar
                // view, and the next line would then throw.
                SideBySideBarSeriesView view = series.View as SideBySideBarSeriesView;
                // With no distance between bars, bars from different series at the same argument
                // sit directly next to each other, each 0.6 wide.
                view.BarDistance = 0;
                view.BarDistanceFixed = 0;
                view.BarWidth = 0.6;
            }
        }

        /// <summary>
        /// 定数線、回帰線を描く
        /// </summary>
        /// <param name="lineSeriesList">線のリスト</param>
        private void DrawLineSeries(List<HtConstantLineSeries> lineSeriesList)
        {
            foreach(var s in lineSeriesList)
            {
                // Constant lines are added to the Y axis rather than to the series collection,
                // which is why ClearConstantLine removes them separately.
                ConstantLine constantLine = GraphElementAdapter.ConvertConstantLineSeries(s);
                _diagramChartControl.AxisY.ConstantLines.Add(constantLine);
            }
        }

        /// <summary>
        /// カスタムスケールを登録する
        /// </summary>
        public void CustomAxisLabelAdd()
        {
            // Both axes are cleared first, so repeated calls do not stack duplicate labels.
            _diagramChartControl.AxisX.CustomLabels.Clear();
            _diagramChartControl.AxisY.CustomLabels.Clear();
            // Labels are added only for ends of a visible scale that have a manual value. For
            // example, a Y axis with a manual Max of 100, an automatic Min and DecimalPlace 1 gets
            // one label, "100.0", at 100.
            if(AxisX.ScaleVisible)
            {
                if(!AxisX.Max.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Max.ManualValue, AxisX.DecimalPlace);
                }
                if(!AxisX.Min.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisX.CustomLabels, AxisX.Min.ManualValue, AxisX.DecimalPlace);
                }
            }
            if(AxisY.ScaleVisible)
            {
                if(!AxisY.Max.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Max.ManualValue, AxisY.DecimalPlace);
                }
                if(!AxisY.Min.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Min.ManualValue, AxisY.DecimalPlace);
                }
            };
        }

        /// <summary>
        /// カスタムスケールを登録する
        /// </summary>
        /// <param name="customAxisLabels">スケールコレクション</param>
        /// <param name="val">登録する値</param>
        /// <param name="dec">数値の路下げ有効桁数</param>
        private void CustomLabelAdd(CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // The format string is "F" followed by the digit count, for example dec 2 gives
            // "F2", so 3.14159 prints as 3.14.
            customAxisLabels.Add(new CustomAxisLabel(val.ToString("F" + dec.ToString()), val)
            {
                // The formatted text comes from double.ToString with the current culture, so the
                // decimal separator follows the thread's culture.
                TextColor = Color.Black,
                BackColor = Color.Transparent
            });
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the chart is a child in Controls and
            // is disposed with them by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナーサポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrendGraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrendGraphForm";
            this.Size = new System.Drawing.Size(800, 490);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Assigned in the constructor rather than in InitializeComponent, and sized only by
        /// SetGraphSize.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl _trendGraphView;
        private DevExpress.XtraCharts.XYDiagram _diagramChartControl;
        private IContainer components;
    }
}
