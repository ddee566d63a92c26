/*
 * A WinForms user control that wraps a DevExpress ChartControl split into two stacked panes. The
 * lower default pane holds multi-channel line series. The smaller upper judgement pane holds
 * full-stacked bar series on hidden secondary axes. The constructor builds the chart and adds two
 * hidden placeholder point series. It also creates wrapper objects for the axes, scales, title,
 * legend, background and pane through GraphElementAdapter, and the Draw methods later overwrite
 * these by CopyFrom. DrawMultiChannelLine removes every series except the placeholders, so
 * judgement bars must be drawn again after each line redraw.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using D = DevExpress.XtraCharts;
using DU = DevExpress.Utils;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms
{
    /// <summary>
    /// User control hosting one chart; it is created in code rather than by a designer, and the
    /// inner chart is added to Controls in the constructor.
    /// </summary>
    public class MultiChannelGraphForm : UserControl, IMultiChannelGraph
    {
        /// <summary>
        /// Gives callers direct access to the inner chart, for settings that the wrapper properties
        /// do not cover.
        /// </summary>
        public D.ChartControl GraphFormChartControl
        {
            get { return _multiChannelGraph; }
        }

        #region variable & define 

        /// <summary>
        /// The chart is created in the constructor and lives for the life of the control.
        /// </summary>
        private D.ChartControl _multiChannelGraph;
        /// <summary>
        /// The chart's XY diagram; it is cast once and reused for panes, axes and secondary axes.
        /// </summary>
        private D.XYDiagram _diagramChartControl;
        /// <summary>
        /// Upper pane for judgement bars; it is added first to Panes, so it is also Panes[0].
        /// </summary>
        private D.XYDiagramPane _judgementPane;

        private readonly ObservableCollection<HtLineSeries> lineSeries = new ObservableCollection<HtLineSeries>();
        private readonly ObservableCollection<HtPointSeries> pointSeries = new ObservableCollection<HtPointSeries>();
        private readonly ObservableCollection<HtBarSeries> barSeries = new ObservableCollection<HtBarSeries>();
        private readonly ObservableCollection<HtLineSeries> toleranceLineSeries = new ObservableCollection<HtLineSeries>();
        private readonly HtAxis axisX;
        private readonly HtAxisTitle axisTitleX;
        private readonly HtScale scaleX;
        private readonly HtAxis axisY;
        private readonly HtAxisTitle axisTitleY;
        private readonly HtScale scaleY;
        private readonly HtGraphTitle title;
        private readonly HtLegendLabel legendLabel;
        private readonly HtBackGround backGround;
        private readonly HtPane pane;

        /// <summary>
        /// Series with these two names survive ClearMultiChannelLineSeries; every other series is
        /// removed there.
        /// </summary>
        private static readonly string DummySeries1 = "DUMMY1";
        private static readonly string DummySeries2 = "DUMMY2";
        /// <summary>
        /// Index of the single title added in the constructor.
        /// </summary>
        private static readonly int TitleIndex = 0;
        /// <summary>
        /// Index of the second secondary X axis ("judgeSecondaryAxisX2"), which judgement bars and
        /// the second placeholder use. Index 0 is "judgeSecondaryAxisX1".
        /// </summary>
        private static readonly int SecondaryAxesXIndex = 1;

        /// <summary>
        /// With weights 1 and 5 the judgement pane takes about one sixth of the diagram height. For
        /// example, 600 px of pane space splits into roughly 100 and 500, before spacing.
        /// </summary>
        private static readonly int judgementPaneWeight = 1;              // judge Pane 비율
        private static readonly int MultiChannelGraphWeight = 5;           // 멀티채널 Pane 비율

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor

        public MultiChannelGraphForm()
        {
            #region base initialize

            // Sets the control's base size (800x688, minimum 467x400) before the chart is created
            // and docked into Controls.
            InitializeComponent();
            _multiChannelGraph = new D.ChartControl();
            Controls.Add(_multiChannelGraph);
            _multiChannelGraph.Series.Clear();

            // The placeholder point series get no points and are hidden from the legend; dummy2 is
            // later moved onto the judgement pane and secondary axes.
            var dummy1 = new D.Series(DummySeries1, D.ViewType.Point);
            dummy1.ShowInLegend = false;
            var dummy2 = new D.Series(DummySeries2, D.ViewType.Point);
            dummy2.ShowInLegend = false;

            _multiChannelGraph.Series.AddRange(new[] { dummy1, dummy2 });

            // The XY series added just above are what give the chart an XYDiagram to cast to; the
            // lines below assume this cast is not null.
            _diagramChartControl = _multiChannelGraph.Diagram as D.XYDiagram;

            // judge pane 설정
            _judgementPane = new D.XYDiagramPane("judgementPane");
            // This pane becomes Panes[0]; the DefaultPane is not part of Panes.
            _diagramChartControl.Panes.Add(_judgementPane);

            // A grid with two weighted rows puts the judgement pane on row 0 above the default
            // pane on row 1, in a single column.
            _diagramChartControl.PaneLayout.AutoLayoutMode = D.PaneAutoLayoutMode.Grid;
            _diagramChartControl.PaneLayout.RowDefinitions.Add(new D.LayoutDefinition { SizeMode = D.PaneSizeMode.UseWeight, Weight = judgementPaneWeight });
            _diagramChartControl.PaneLayout.RowDefinitions.Add(new D.LayoutDefinition { SizeMode = D.PaneSizeMode.UseWeight, Weight = MultiChannelGraphWeight });
            _diagramChartControl.DefaultPane.LayoutOptions.Column = 0;
            _diagramChartControl.DefaultPane.LayoutOptions.Row = 1;
            _diagramChartControl.Panes[0].LayoutOptions.Column = 0;
            _diagramChartControl.Panes[0].LayoutOptions.Row = 0;

            _multiChannelGraph.Legend.Border.Visibility = DU.DefaultBoolean.False;
            _multiChannelGraph.Legend.BackColor = Color.Transparent;
            _multiChannelGraph.BorderOptions.Color = Color.Transparent;
            _multiChannelGraph.BackColor = Color.Transparent;

            // X shows only major grid lines while Y also shows minor ones; both use the shared
            // default grid color.
            _diagramChartControl.AxisX.GridLines.Visible = true;
            _diagramChartControl.AxisX.GridLines.MinorVisible = false;
            _diagramChartControl.AxisY.GridLines.Visible = true;
            _diagramChartControl.AxisY.GridLines.MinorVisible = true;
            _diagramChartControl.AxisX.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.GridLines.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisX.Color = GraphElementAdapter.GridLineDefaultColor;
            _diagramChartControl.AxisY.Color = GraphElementAdapter.GridLineDefaultColor;

            BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BackColor = Color.Transparent;
            _diagramChartControl.DefaultPane.BorderColor = GraphElementAdapter.PaneBorderDefaultColor;

            // graph title
            _multiChannelGraph.Titles.Add(new D.ChartTitle());
            _multiChannelGraph.Titles[TitleIndex].Visibility = DU.DefaultBoolean.False;
            _multiChannelGraph.Titles[TitleIndex].Text = string.Empty;
            _multiChannelGraph.Titles[TitleIndex].TextColor = GraphElementAdapter.TitleDefaultColor;
            title = GraphElementAdapter.MakeBinded(_multiChannelGraph.Titles[TitleIndex]);
            legendLabel = GraphElementAdapter.MakeBinded(_multiChannelGraph.Legend);

            // graph axis title, label
            _diagramChartControl.AxisX.Visibility = DU.DefaultBoolean.False;
            _diagramChartControl.AxisX.Title.Text = string.Empty;
            _diagramChartControl.AxisY.Title.Text = string.Empty;
            _diagramChartControl.AxisX.Title.TextColor = GraphElementAdapter.TitleDefaultColor;
            _diagramChartControl.AxisY.Title.TextColor = GraphElementAdapter.TitleDefaultColor;

            _diagramChartControl.AxisY.LabelVisibilityMode = D.AxisLabelVisibilityMode.AutoGeneratedAndCustom;

            // graph binded control
            axisX = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisX);
            axisY = GraphElementAdapter.MakeBinded(_diagramChartControl.AxisY);
            axisTitleX = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisX);
            axisTitleY = GraphElementAdapter.MakeBindedAxisTitle(_diagramChartControl.AxisY);
            scaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisX);
            scaleY = GraphElementAdapter.MakeBindedScale(_diagramChartControl.AxisY);
            backGround = GraphElementAdapter.MakeBinded(this);
            pane = GraphElementAdapter.MakeBinded(_diagramChartControl.DefaultPane);

            #endregion

            // Runs last, so the diagram, panes and primary axes already exist when the judgement
            // axes are added.
            InitializeJudgementChart(dummy2);
        }

        #endregion

        #region Properties

        public ObservableCollection<HtLineSeries> LineSeries { get { return lineSeries; } }
        public ObservableCollection<HtPointSeries> PointSeries { get { return pointSeries; } }
        public ObservableCollection<HtBarSeries> BarSeries { get { return barSeries; } }
        public ObservableCollection<HtLineSeries> ToleranceLineSeries { get { return toleranceLineSeries; } }

        public HtAxis AxisX { get { return axisX; } }
        public HtAxisTitle AxisTitleX { get { return axisTitleX; } }
        public HtScale ScaleX { get { return scaleX; } }
        public HtAxis AxisY { get { return axisY; } }
        public HtAxisTitle AxisTitleY { get { return axisTitleY; } }
        public HtScale ScaleY { get { return scaleY; } }
        public HtGraphTitle Title { get { return title; } }
        public HtLegendLabel LegendLabel { get { return legendLabel; } }
        public HtBackGround BackGround { get { return backGround; } }
        public HtPane Pane { get { return pane; } }
        public HtAxis JudgementAxisX { get; private set; }
        public HtScale JudgementScaleX { get; private set; }
        public HtAxis JudgementAxisY { get; private set; }

        private HtScale _judgementScaleX2;
        public HtScale JudgementScaleX2
        {
            get { return _judgementScaleX2; }
            set { _judgementScaleX2 = value; }
        }

        #endregion

        #region Set initial setting
        
        /// <summary>
        /// Assumes the diagram has no secondary axes yet, so the new X axes land at indexes 0 and 1
        /// and the Y axis at index 0; the fixed indexes below depend on that.
        /// </summary>
        public void InitializeJudgementChart(D.Series dummySeries2)
        {
            // A point series view derives from XYDiagramSeriesViewBase, so the cast works for the
            // placeholder; setting its Pane moves it into the judgement pane.
            var cylBarViewDummy = dummySeries2.View as D.XYDiagramSeriesViewBase;
            cylBarViewDummy.Pane = _judgementPane;

            // Both secondary X axes and the secondary Y axis are fully hidden (no axis line, grid
            // or tick marks); DrawBarSeries later toggles only the visibility of X axis 1.
            _diagramChartControl.SecondaryAxesX.Add(new D.SecondaryAxisX("judgeSecondaryAxisX1"));
            _diagramChartControl.SecondaryAxesX[0].Visibility = DU.DefaultBoolean.False;
            _diagramChartControl.SecondaryAxesX[0].GridLines.Visible = false;                     // grid hide
            _diagramChartControl.SecondaryAxesX[0].GridLines.MinorVisible = false;                // grid hide
            _diagramChartControl.SecondaryAxesX[0].Tickmarks.Visible = false;                     // ticker hide
            _diagramChartControl.SecondaryAxesX[0].Tickmarks.MinorVisible = false;                // ticker hide

            _diagramChartControl.SecondaryAxesY.Add(new D.SecondaryAxisY("judgeSecondaryAxisY1"));
            _diagramChartControl.SecondaryAxesY[0].Visibility = DU.DefaultBoolean.False;
            _diagramChartControl.SecondaryAxesY[0].GridLines.Visible = false;                     // grid hide
            _diagramChartControl.SecondaryAxesY[0].GridLines.MinorVisible = false;                // grid hide
            _diagramChartControl.SecondaryAxesY[0].Tickmarks.Visible = false;                     // ticker hide
            _diagramChartControl.SecondaryAxesY[0].Tickmarks.MinorVisible = false;                // ticker hide

            // judge Axis 설정
            _diagramChartControl.SecondaryAxesX.Add(new D.SecondaryAxisX("judgeSecondaryAxisX2"));
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].Visibility = DU.DefaultBoolean.False;
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].GridLines.Visible = false;                     // grid hide
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].GridLines.MinorVisible = false;                // grid hide
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].Tickmarks.Visible = false;                     // ticker hide
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].Tickmarks.MinorVisible = false;                // ticker hide

            // The Y wrapper covers secondary Y 0, and the two scale wrappers cover X axes 0 and 1;
            // all three are later overwritten by DrawJudgementYAxis and DrawJudgementXAxis.
            JudgementAxisY = GraphElementAdapter.MakeBinded(_diagramChartControl.SecondaryAxesY[0]);
            JudgementScaleX = GraphElementAdapter.MakeBindedScale(_diagramChartControl.SecondaryAxesX[0]);
            JudgementScaleX2 = GraphElementAdapter.MakeBindedScale(_diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex]);

            // The placeholder uses the same axis pair as the judgement bars, Y 0 and X 1.
            cylBarViewDummy.AxisY = _diagramChartControl.SecondaryAxesY[0];
            cylBarViewDummy.AxisX = _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex];
            _diagramChartControl.Panes[0].BackColor = Color.Transparent;
        }

        /// <summary>
        /// Judgement pane visibility is set before resizing; Hidden leaves the grid row layout in
        /// place.
        /// </summary>
        public void SetGraphSize(int width, int height, bool judgementVisible)
        {
            if (judgementVisible)
            {
                _judgementPane.Visibility = D.ChartElementVisibility.Visible;
            }
            else
            {
                _judgementPane.Visibility = D.ChartElementVisibility.Hidden;
            }

            // Both sizes are scaled and then truncated. With a scale of 1.25, width 800 becomes
            // 1000 and width 801 becomes 1001 (from 1001.25).
            var dpiScale = GraphElementAdapter.GetDpiScale();

            var cw = (int)(width * dpiScale);
            var ch = (int)(height * dpiScale);

            // The control and the inner chart get the same scaled size, so the chart fills the
            // control.
            Size = new Size(cw, ch);
            _multiChannelGraph.Size = new Size(cw, ch);
        }

        /// <summary>
        /// Parameters shadow the fields of the same names; the properties are used so that the
        /// bound wrapper instances receive the copy.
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
        /// After copying, the primary Y axis line color is set to the pane border color, overriding
        /// whatever the copied axis settings held.
        /// </summary>
        public void DrawBackGround(HtBackGround backGround, HtPane pane)
        {
            BackGround.CopyFrom(backGround);
            Pane.CopyFrom(pane);
            AxisY.Color = pane.BorderColor;
        }

        /// <summary>
        /// JudgementScaleX2 wraps X axis 1, where the bars are drawn, and JudgementScaleX wraps X
        /// axis 0; both get identical settings.
        /// </summary>
        public void DrawJudgementXAxis(HtAxis judgementAxisX, HtScale judgementScaleX)
        {
            // The same scale is copied into both judgement X scales.
            JudgementScaleX.CopyFrom(judgementScaleX);
            JudgementScaleX2.CopyFrom(judgementScaleX);
        }

        public void DrawJudgementYAxis(HtAxis judgementAxisY)
        {
            JudgementAxisY.CopyFrom(judgementAxisY);
        }

        #endregion

        /// <summary>
        /// Also removes judgement bar series, because only the two placeholder names are kept.
        /// </summary>
        private void ClearMultiChannelLineSeries()
        {
            var ccc = new List<D.Series>();

            // Matches are collected first and removed afterwards, so the Series collection is not
            // changed while it is being enumerated.
            foreach (D.Series s in _multiChannelGraph.Series)
            {
                if (s.Name != DummySeries1 && s.Name != DummySeries2)
                {
                    ccc.Add(s);
                }
            }
            foreach (var s in ccc)
            {
                _multiChannelGraph.Series.Remove(s);
            }
        }

        /// <summary>
        /// Clears first, so repeated calls replace earlier lines and bars instead of adding to
        /// them; the tolerance lines are appended after the channel lines.
        /// </summary>
        public void DrawMultiChannelLine(List<HtLineSeries> lineSeriesList, List<HtLineSeries> toleranceLineSeries)
        {
            ClearMultiChannelLineSeries();
            DrawLineSeries(lineSeriesList);
            DrawLineSeries(toleranceLineSeries);
        }

        private void DrawLineSeries(List<HtLineSeries> lineSeriesList)
        {
            foreach (var l in lineSeriesList)
            {
                var ls = GraphElementAdapter.ConvertLineSeries(l, true);
                _multiChannelGraph.Series.Add(ls);
            }
        }

        /// <summary>
        /// Adds bars without clearing, so calling this twice between line redraws leaves both sets
        /// on the chart.
        /// </summary>
        public void DrawJudgement(List<HtBarSeries> judgementBarSeries, bool visible)
        {
            DrawBarSeries(judgementBarSeries, visible);
        }

        private void DrawBarSeries(List<HtBarSeries> barSeriesList, bool visible)
        {
            foreach (var b in barSeriesList)
            {
                // The cast assumes the converter returns a series with a FullStackedBarSeriesView;
                // each bar is put on secondary Y 0 and X 1, like the placeholder.
                var barSeries = GraphElementAdapter.ConvertMultiChannelFullStackedBarSeries(b, b.Name, visible);
                var cylBarViewSum = barSeries.View as D.FullStackedBarSeriesView;
                cylBarViewSum.AxisY = _diagramChartControl.SecondaryAxesY[0];
                cylBarViewSum.AxisX = _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex];
                // Without this, the bar stays in the default pane, on the hidden secondary axes.
                if (visible)
                {
                    cylBarViewSum.Pane = _judgementPane;
                }

                barSeries.LabelsVisibility = DU.DefaultBoolean.True;

                _multiChannelGraph.Series.Add(barSeries);
            }
            // Shows secondary X axis 1 only when at least one bar was added; an empty list adds
            // nothing and hides it.
            _diagramChartControl.SecondaryAxesX[SecondaryAxesXIndex].Visibility = barSeriesList.Count > 0 ? DU.DefaultBoolean.True : DU.DefaultBoolean.False;
        }

        /// <summary>
        /// 축 Min Max 값 텍스트 표기
        /// </summary>
        public void CustomAxisLabelAdd()
        {
            // Existing custom labels are cleared first, so repeated calls do not pile up labels;
            // the values come from the AxisY wrapper, so call this after DrawYAxis.
            _diagramChartControl.AxisY.CustomLabels.Clear();
            // Only bounds set manually get a label. For example, Max manual 12.5 with DecimalPlace
            // 2 adds "12.50" at 12.5, while an auto Min adds none.
            if (AxisY.ScaleVisible)
            {
                if (!AxisY.Max.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Max.ManualValue, AxisY.DecimalPlace);
                }

                if (!AxisY.Min.Auto)
                {
                    CustomLabelAdd(_diagramChartControl.AxisY.CustomLabels, AxisY.Min.ManualValue, AxisY.DecimalPlace);
                }
            }
        }

        private void CustomLabelAdd(D.CustomAxisLabelCollection customAxisLabels, double val, int dec)
        {
            // Fixed-point format with dec decimals, placed at the exact value. For example, dec 0
            // turns 3.6 into "4" at position 3.6.
            customAxisLabels.Add(new D.CustomAxisLabel(val.ToString("F" + dec.ToString()), val)
                                    {
                                        TextColor = Color.Black,
                                        BackColor = Color.Transparent,
                                    });
        }

        /// <summary>
        /// Disposes the components container when present, then the base control, which disposes
        /// child controls such as the chart.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Font-based autoscaling with an 8x15 base; the minimum size of 467x400 applies before any
        /// DPI scaling from SetGraphSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(467, 400);
            this.Name = "MultiChannelGraphForm";
            this.Size = new System.Drawing.Size(800, 688);
            this.ResumeLayout(false);
        }
    }
}
