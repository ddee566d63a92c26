using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraCharts;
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

        private static Evaluation Stored(IListItem x, double valueX, IListItem y, double valueY)
        {
            var total = new Dictionary<IListItem, IEvaluationResult> { { x, new NumericalEvaluationResult(valueX, 2) }, { y, new NumericalEvaluationResult(valueY, 2) } };
            var bank = new[] { new Dictionary<IListItem, IEvaluationResult> { { new GroupTraitListItem(), new StringEvaluationResult("") } } };
            return new AverageEvaluator(null, total, bank, new List<IListItem> { x, y }, new List<GroupTrait> { GroupTrait.NoTrait }).Evaluate();
        }

        private static void AssertDrawn(ChartControl chart, List<HtPointSeries> series, HtAxis axisX, HtAxis axisY, int count)
        {
            var drawn = chart.Series.Cast<Series>().Where(s => s.View is PointSeriesView).SelectMany(s => s.Points.Cast<SeriesPoint>()).Select(p => new[] { (double)p.Argument, p.Values[0] });
            var model = series.SelectMany(s => s.MarkerPoints).Select(p => new[] { p.Point.X, p.Point.Y });
            Assert.Equal(model, drawn);
            Assert.Equal(count, drawn.Count());
            var diagram = (XYDiagram)chart.Diagram;
            Assert.Equal(new[] { axisX.Min.Value, axisX.Max.Value, axisY.Min.Value, axisY.Max.Value },
                new[] { diagram.AxisX.WholeRange.MinValue, diagram.AxisX.WholeRange.MaxValue, diagram.AxisY.WholeRange.MinValue, diagram.AxisY.WholeRange.MaxValue }.Select(v => (double)v));
        }

        [Fact]
        public void SkinGraphModelsAreDrawnOnTheirFormsAndRedrawnOnUpdate()
        {
            var hue = new HueValueGraphModel { Width_Px = 480, Height_Px = 350 };
            var hueForm = GraphFormDrawing.CreateForm(hue);
            var data = new List<Evaluation> { Stored(hue.ListItemX, 45, hue.ListItemY, 6.2), Stored(hue.ListItemX, 48, hue.ListItemY, 6.8) };
            hue.UpdateEvaluations(data, new List<Evaluation>(), null);
            AssertDrawn(hueForm.GraphFormChartControl, hue.PointSeries, hue.AxisX, hue.AxisY, 2);
            Assert.Equal(480, hueForm.Width);
            data.Add(Stored(hue.ListItemX, 50, hue.ListItemY, 7.1));
            hue.UpdateEvaluations(data, new List<Evaluation>(), null);
            AssertDrawn(hueForm.GraphFormChartControl, hue.PointSeries, hue.AxisX, hue.AxisY, 3);

            var melanin = new MelaninHbGraphModel { Width_Px = 480, Height_Px = 350 };
            var melaninForm = GraphFormDrawing.CreateForm(melanin);
            melanin.UpdateEvaluations(new List<Evaluation> { Stored(melanin.ListItemX, 1.2, melanin.ListItemY, 0.8) }, new List<Evaluation>(), null);
            AssertDrawn(melaninForm.GraphFormChartControl, melanin.PointSeries, melanin.AxisX, melanin.AxisY, 1);

            var ita = new ItaGraphModel { Width_Px = 320, Height_Px = 430 };
            var itaForm = GraphFormDrawing.CreateForm(ita);
            ita.UpdateEvaluations(new List<Evaluation> { Stored(ita.ListItemX, 15, ita.ListItemY, 60) }, new List<Evaluation>(), null);
            AssertDrawn(itaForm.GraphFormChartControl, ita.PointSeries, ita.AxisX, ita.AxisY, 1);

            var twoAxis = new TwoAxisGraphModel { Width_Px = 400, Height_Px = 400 };
            var condition = ObservationConditionItem.DefaultObservationConditionItem;
            twoAxis.UpdateListItem(new ColorListItem((int)ListItemCode.Lab_a, condition, ListItemScope.Data, "a*", "a*"), new ColorListItem((int)ListItemCode.Lab_b, condition, ListItemScope.Data, "b*", "b*"));
            var twoAxisForm = GraphFormDrawing.CreateForm(twoAxis);
            twoAxis.UpdateEvaluations(new List<Evaluation> { Stored(twoAxis.ListItemX, 50, twoAxis.ListItemY, 60) }, new List<Evaluation>(), null);
            AssertDrawn(twoAxisForm.GraphFormChartControl, twoAxis.PointSeries, twoAxis.AxisX, twoAxis.AxisY, 1);

            hueForm.Dispose();
            hue.UpdateEvaluations(new List<Evaluation>(), new List<Evaluation>(), null);
            Assert.Equal(3, hueForm.GraphFormChartControl.Series.Cast<Series>().Where(s => s.View is PointSeriesView).Sum(s => s.Points.Count));
        }
    }
}
