using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraCharts;
using DradeVio.NewCMSA.Core;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using Xunit;

namespace CMSA.Tests
{
    // WPF does not run under Mono, so only 015's jobs that need no window run here.
    public class Part015GuiWpfTests
    {
        [Fact]
        public void ListItemDisplayNameIsPickedByTheItemsRunTimeKind()
        {
            IListItem item = ListItemFactory.Create(ListItemCode.Spectral_550);

            Assert.Equal(((SpectralListItem)item).DispString_Selected(), item.ToDispName());
        }

        private static IEnumerable<(double, double)> PointSeries(ChartControl chart) =>
            chart.Series.Cast<Series>().Where(s => s.View is PointSeriesView).SelectMany(s => s.Points.Cast<SeriesPoint>()).Select(p => ((double)p.Argument, p.Values[0]));

        /// <summary>
        /// The chart holds one point a reading, at the reading's values of the graph's X and Y items,
        /// and with the group average, one more at their mean (of the values to two decimals, as averaged),
        /// over the model's axis ranges.
        /// </summary>
        private static void AssertDrawn(ChartControl chart, IListItemUserCanvasItem model, HtAxis axisX, HtAxis axisY, IEnumerable<RealSkinData> readings, bool average = false)
        {
            var items = model.ListItems.ToList();
            double Value(RealSkinData reading, IListItem item) =>
                GraphDataUtil.TryGetEvaluationResultValue(reading.SkinEvaluator.SkinEvaluation, GroupTrait.NoTrait, item, out double value) ? value : double.NaN;
            var points = readings.Select(r => (Value(r, items[0]), Value(r, items[1]))).ToList();
            if (average)
            {
                points.Add((points.Average(p => System.Math.Round(p.Item1, 2)), points.Average(p => System.Math.Round(p.Item2, 2))));
            }
            Assert.Equal(points.OrderBy(p => p), PointSeries(chart).OrderBy(p => p));
            var diagram = (XYDiagram)chart.Diagram;
            Assert.Equal(new[] { axisX.Min.Value, axisX.Max.Value, axisY.Min.Value, axisY.Max.Value },
                new[] { diagram.AxisX.WholeRange.MinValue, diagram.AxisX.WholeRange.MaxValue, diagram.AxisY.WholeRange.MinValue, diagram.AxisY.WholeRange.MaxValue }.Cast<double>());
        }

        [Fact]
        public void SkinGraphsDrawTheGroupsReadingsOnTheirFormsAndRedrawWhenAReadingIsAdded()
        {
            // The graph area's models (its factory also names the data list model, whose WPF column widths Mono
            // can't load), sized as it sizes them; its first two-axis graph is a* against L*.
            var readings = new[] { 0.9, 1.1 }.Select((f, i) => Part009NewCmsaCoreTests.Reading("R" + i, Part009NewCmsaCoreTests.Skin.Select(r => r * f).ToArray())).ToList();
            var group = new SkinDataCollection(readings);
            var hue = new HueValueGraphModel();
            var melanin = new MelaninHbGraphModel();
            var ita = new ItaGraphModel();
            var twoAxis = new TwoAxisGraphModel();
            (hue.Width_Px, hue.Height_Px, melanin.Width_Px, melanin.Height_Px, ita.Width_Px, ita.Height_Px, twoAxis.Width_Px, twoAxis.Height_Px) = (480, 350, 480, 350, 320, 430, 400, 400);
            new SkinDataDetailDisplayAreaViewModel(new AppSetting(), group).SetListItemForTwoAxisGraph(TwoAxisGraphCategoryEnum.a_L, twoAxis);

            var hueForm = GraphFormDrawing.CreateForm(hue);
            var melaninForm = GraphFormDrawing.CreateForm(melanin);
            var itaForm = GraphFormDrawing.CreateForm(ita);
            var twoAxisForm = GraphFormDrawing.CreateForm(twoAxis);
            void Update(bool average = false)
            {
                foreach (ICanvasItemModel model in new ICanvasItemModel[] { hue, melanin, ita, twoAxis })
                {
                    model.UpdateEvaluations(group.Evaluations, group.SelectedEvaluations, group.AverageEvaluation);
                }
                AssertDrawn(hueForm.GraphFormChartControl, hue, hue.AxisX, hue.AxisY, readings);
                AssertDrawn(melaninForm.GraphFormChartControl, melanin, melanin.AxisX, melanin.AxisY, readings);
                AssertDrawn(itaForm.GraphFormChartControl, ita, ita.AxisX, ita.AxisY, readings, average);
                AssertDrawn(twoAxisForm.GraphFormChartControl, twoAxis, twoAxis.AxisX, twoAxis.AxisY, readings, average);
            }

            Update();
            Assert.Equal(new[] { 480, 350 }, new[] { hueForm.Width, hueForm.Height });
            Assert.Equal(twoAxis.AxisTitleY.Label.Text, ((XYDiagram)twoAxisForm.GraphFormChartControl.Diagram).AxisY.Title.Text);
            // The Hue/Value and Melanin/Hb graphs show their three reliability ellipses; the ITA graph its colour space.
            Assert.Equal(3, hueForm.GraphFormChartControl.Series.Cast<Series>().Count(s => s.View is ScatterLineSeriesView));
            Assert.Equal(3, melaninForm.GraphFormChartControl.Series.Cast<Series>().Count(s => s.View is ScatterLineSeriesView));
            Assert.NotNull(((XYDiagram)itaForm.GraphFormChartControl.Diagram).DefaultPane.BackImage.Image);

            // With the group average checked, the ITA and two-axis graphs show it too (Munsell hue,
            // melanin and haemoglobin are not averaged, so the other two don't).
            group.AverageData.IsCheckedData = true;
            readings.Add(Part009NewCmsaCoreTests.Reading("R2", Part009NewCmsaCoreTests.Skin));
            group.AddMeasuredSkinData(readings[2]);
            Update(true);
            Assert.Equal(3, PointSeries(hueForm.GraphFormChartControl).Count());

            // A disposed form (its view unloaded) no longer follows the model.
            hueForm.Dispose();
            hue.UpdateEvaluations(new List<Evaluation>(), new List<Evaluation>(), null);
            Assert.Equal(3, PointSeries(hueForm.GraphFormChartControl).Count());
        }
    }
}
