/*
 * Each test builds chart elements with the small factories below, hands them to one WinForms graph
 * form, and then inspects the DevExpress ChartControl that the form exposes as
 * GraphFormChartControl. The assertions read the XY diagram's axes, panes, series views and
 * points. This means they check what the form actually put on the chart rather than the element
 * objects it was given. The forms are constructed and drawn on but never shown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.GraphWinForms;
using Xunit;

namespace CMSA.Tests
{
    /// <summary>
    /// 014: the graph forms draw 013's elements onto the chart (run under Xvfb).
    /// </summary>
    public class Part014GraphWinFormsTests
    {
        /// <summary>
        /// The min and max given here are the values AssertRange later expects on the chart,
        /// including when min is larger than max.
        /// </summary>
        private static HtAxis Axis(double min, double max)
        {
            return new HtAxis(new HtAutoOrManual<double>(false, min, 0d), new HtAutoOrManual<double>(false, max, 0d), new HtAxisLabel(), 1, true, Color.Black, 1);
        }

        private static HtAxisTitle AxisTitle(string text)
        {
            return new HtAxisTitle(true, text, Color.Black, new HtFont());
        }

        private static HtPointSeries Points(string name, Color color, params HtPoint[] points)
        {
            var markers = points.Select(p => new HtMarkerPoint(p, HtMarkerStyle.Circle, 6, color, Color.Black, "No.1")).ToList();
            // The data label pattern {A} is what the two-axis test later finds as the chart
            // series' TextPattern.
            return new HtPointSeries(name, markers, true, new HtDataLabel(true, "{A}", Color.Black, new HtFont()), new HtSeriesLegendLabel());
        }

        private static HtLineSeries Line(string name, params HtPoint[] points)
        {
            // Line points carry no marker; the dash style and width 2 go into the series' line
            // options instead.
            var markers = points.Select(p => new HtMarkerPoint(p, HtMarkerStyle.None, 1, Color.Blue, Color.Blue)).ToList();
            return new HtLineSeries(name, markers, true, false, new HtLineOptions(HtLineStyle.Dash, Color.Blue, 2));
        }

        private static XYDiagram Diagram(ChartControl chart)
        {
            return (XYDiagram)chart.Diagram;
        }

        /// <summary>
        /// Both the whole range and the visual range are checked, so a form that sets only one of
        /// them fails.
        /// </summary>
        private static void AssertRange(Axis axis, double min, double max)
        {
            Assert.Equal(min, (double)axis.WholeRange.MinValue);
            Assert.Equal(max, (double)axis.WholeRange.MaxValue);
            Assert.Equal(min, (double)axis.VisualRange.MinValue);
            Assert.Equal(max, (double)axis.VisualRange.MaxValue);
        }

        [Fact]
        public void ItaGraph_DrawsPointsAxesAndTemplate()
        {
            var form = new ItaGraphForm();
            form.DrawXAxis(Axis(5, 25), new HtScale(), AxisTitle("b*"));
            form.DrawYAxis(Axis(70, 30), new HtScale(), AxisTitle("L*"));
            // Even with false as its argument, the template must reach the chart as the default
            // pane's background image, which the assertion below requires.
            form.DrawColorSpaceTemplate(false);
            form.DrawPointLine(new List<HtPointSeries> { Points("Sample", Color.Green, new HtPoint(12, 55)) });

            var chart = form.GraphFormChartControl;
            AssertRange(Diagram(chart).AxisX, 5, 25);
            // A minimum above the maximum reaches the chart swapped.
            AssertRange(Diagram(chart).AxisY, 30, 70);
            Assert.NotNull(Diagram(chart).DefaultPane.BackImage.Image);
            var sample = chart.Series.Single(s => s.Name == "Sample");
            // Argument is the X value of the single chart point and Values[0] its Y value.
            Assert.Equal(12d, sample.Points.Single().Argument);
            Assert.Equal(55d, sample.Points.Single().Values[0]);
        }

        [Fact]
        public void TwoAxisGraph_DrawsPointsWithDataLabels()
        {
            var form = new TwoAxisGraphForm();
            form.DrawXAxis(Axis(-10, 10), new HtScale(), AxisTitle("a*"));
            form.DrawYAxis(Axis(0, 40), new HtScale(), AxisTitle("C*"));
            // With the trailing true, the series' labels must come out visible and use the {A}
            // pattern from the data label.
            form.DrawPointLine(new List<HtPointSeries> { Points("Sample", Color.Red, new HtPoint(3, 20)) }, true);

            var chart = form.GraphFormChartControl;
            AssertRange(Diagram(chart).AxisX, -10, 10);
            AssertRange(Diagram(chart).AxisY, 0, 40);
            var sample = chart.Series.Single(s => s.Name == "Sample");
            Assert.Equal(3d, sample.Points.Single().Argument);
            Assert.Equal(DefaultBoolean.True, sample.LabelsVisibility);
            Assert.Equal("{A}", sample.Label.TextPattern);
        }

        [Fact]
        public void DeltaLabGraph_DrawsLimitsAndPointsOnTheAbPlaneAndLChart()
        {
            var form = new DeltaLabGraphForm();
            form.DrawXAxis(Axis(-5, 5), new HtScale(), AxisTitle("Δa*"));
            form.DrawLChartYAxis(Axis(-3, 3), new HtScale(), AxisTitle("ΔL*"));
            var limit = Line("Equation", new HtPoint(1, 0), new HtPoint(0, 1), new HtPoint(-1, 0));
            // The delta form takes separate lists: sample points, tolerance lines, and the limit
            // equation in the fourth place, with empty lists for the rest.
            form.DrawLine(new List<HtPointSeries> { Points("Sample", Color.Red, new HtPoint(0.5, -0.5)) }, new List<HtLineSeries> { Line("Tolerance", new HtPoint(-1, 1), new HtPoint(1, 1)) },
                new List<HtLineSeries>(), new List<HtLineSeries> { limit }, new List<HtLineSeries>(), false);
            form.DrawLChartPointLine(new List<HtPointSeries> { Points("L", Color.Red, new HtPoint(1, 2)) }, new List<HtLineSeries>(), new List<HtLineSeries>(), false);

            var chart = form.GraphFormChartControl;
            var diagram = Diagram(chart);
            AssertRange(diagram.AxisX, -5, 5);
            // The L chart uses the first secondary Y axis, so its range of -3 to 3 is checked
            // there rather than on AxisY.
            AssertRange(diagram.SecondaryAxesY[0], -3, 3);
            // The equation's three points run from x 1 through 0 to -1 and become a scatter line,
            // which joins points in list order. The two-point tolerance becomes a plain line
            // series.
            Assert.IsType<ScatterLineSeriesView>(chart.Series.Single(s => s.Name == "Equation").View);
            Assert.IsType<LineSeriesView>(chart.Series.Single(s => s.Name == "Tolerance").View);
            var lPoints = (XYDiagramSeriesViewBase)chart.Series.Single(s => s.Name == "L").View;
            // Assert.Same shows that the L points are bound to that secondary axis and to the
            // first extra pane, apart from the a-b plane.
            Assert.Same(diagram.SecondaryAxesY[0], lPoints.AxisY);
            Assert.Same(diagram.Panes[0], lPoints.Pane);
            Assert.Equal(0.5d, chart.Series.Single(s => s.Name == "Sample").Points.Single().Argument);
        }

        [Fact]
        public void SpectralAndTrendGraphs_OfferTheirSeriesCollectionsAndBindTheLegendLabel()
        {
            var spectral = new SpectralGraphForm();
            var trend = new TrendGraphForm();
            // CopyFrom changes the label object the form already holds. The legend titles checked
            // below show that each form is bound to that object, not to a copy taken at
            // construction.
            spectral.HtLegendLabel.CopyFrom(new HtLegendLabel(true, "Samples", Color.Red, new HtFont()));
            trend.LegendLabel.CopyFrom(new HtLegendLabel(true, "Trend", Color.Red, new HtFont()));

            Assert.Equal("Samples", spectral.GraphFormChartControl.Legend.Title.Text);
            Assert.Equal("Trend", trend.GraphFormChartControl.Legend.Title.Text);
            // Each of the five series collections must exist on a freshly made form, before
            // anything is drawn.
            Assert.All(new object[] { spectral.LineSeries, spectral.DiffBarSeries, spectral.DiffLineSeries, spectral.ToleranceLineSeries, trend.LineSeries }, Assert.NotNull);
        }

        [Fact]
        public void MultiChannelGraph_ShowsItsChartAndDrawsTheJudgementScale()
        {
            var form = new MultiChannelGraphForm();
            var scale = new HtScale();
            // Only the main scale's grid colour is changed, so red on the chart can come only from
            // this scale.
            scale.MainScale.GridColor = Color.Red;

            form.DrawJudgementXAxis(Axis(0, 10), scale);

            var chart = form.GraphFormChartControl;
            Assert.Contains(chart, form.Controls.Cast<System.Windows.Forms.Control>());
            // Every secondary X axis of the diagram takes the grid colour of the judgement scale.
            Assert.All(Diagram(chart).SecondaryAxesX, axis => Assert.Equal(Color.Red, axis.GridLines.Color));
        }
    }
}
