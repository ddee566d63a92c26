using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.DTO;
using Xunit;

namespace CMSA.Tests
{
    public class Part016NxTests
    {
        // Colour values from spectra need the native colour DLL, which is not here, so each skin
        // measurement enters as the stored results the skin program keeps: one bank, NoTrait.
        private static Evaluation StoredSkinEvaluation(IListItem x, double valueX, IListItem y, double valueY)
        {
            var total = new Dictionary<IListItem, IEvaluationResult> { { x, new NumericalEvaluationResult(valueX, 2) }, { y, new NumericalEvaluationResult(valueY, 2) } };
            var bank = new[] { new Dictionary<IListItem, IEvaluationResult> { { new GroupTraitListItem(), new StringEvaluationResult("") } } };
            return new AverageEvaluator(null, total, bank, new List<IListItem> { x, y }, new List<GroupTrait> { GroupTrait.NoTrait }).Evaluate();
        }

        private static List<Evaluation> Measured(IListItem x, IListItem y, params double[] xy)
        {
            return Enumerable.Range(0, xy.Length / 2).Select(i => StoredSkinEvaluation(x, xy[2 * i], y, xy[2 * i + 1])).ToList();
        }

        private static double[] Points(IEnumerable<HtPointSeries> series)
        {
            return series.SelectMany(s => s.MarkerPoints).SelectMany(p => new[] { p.Point.X, p.Point.Y }).ToArray();
        }

        [Fact]
        public void SkinGraphsPlotMeasuredDataInTheirRanges()
        {
            var hue = new HueValueGraphModel();
            hue.UpdateEvaluations(Measured(hue.ListItemX, hue.ListItemY, 45, 6.2, 48, 6.8), new List<Evaluation>(), null);
            Assert.Equal(new[] { 45, 6.2, 48, 6.8 }, Points(hue.PointSeries));
            Assert.Equal(new[] { 35.0, 55, 5, 8 }, new[] { hue.AxisX.Min.Value, hue.AxisX.Max.Value, hue.AxisY.Min.Value, hue.AxisY.Max.Value });

            var melanin = new MelaninHbGraphModel();
            melanin.UpdateEvaluations(Measured(melanin.ListItemX, melanin.ListItemY, 1.2, 0.8, 1.6, 1.1), new List<Evaluation>(), null);
            Assert.Equal(new[] { 1.2, 0.8, 1.6, 1.1 }, Points(melanin.PointSeries));
            Assert.Equal(new[] { 0.0, 3, 0.5, 2 }, new[] { melanin.AxisX.Min.Value, melanin.AxisX.Max.Value, melanin.AxisY.Min.Value, melanin.AxisY.Max.Value });

            var ita = new ItaGraphModel();
            ita.UpdateEvaluations(Measured(ita.ListItemX, ita.ListItemY, 15, 60, 18, 65), new List<Evaluation>(), null);
            Assert.Equal(new[] { 15.0, 60, 18, 65 }, Points(ita.PointSeries));
            Assert.Equal(new[] { 20.0, 80 }, new[] { ita.AxisY.Min.Value, ita.AxisY.Max.Value });

            // The two-axis graph scales itself to the points.
            var twoAxis = new TwoAxisGraphModel();
            var condition = ObservationConditionItem.DefaultObservationConditionItem;
            twoAxis.UpdateListItem(new ColorListItem((int)ListItemCode.Lab_a, condition, ListItemScope.Data, "a*", "a*"), new ColorListItem((int)ListItemCode.Lab_b, condition, ListItemScope.Data, "b*", "b*"));
            twoAxis.UpdateEvaluations(Measured(twoAxis.ListItemX, twoAxis.ListItemY, 10, 15, 12, 18), new List<Evaluation>(), null);
            Assert.Equal(new[] { 10.0, 15, 12, 18 }, Points(twoAxis.PointSeries));
            Assert.True(twoAxis.AxisX.Min.Auto);
            Assert.True(twoAxis.AxisX.Min.Value <= 10 && twoAxis.AxisX.Max.Value >= 12 && twoAxis.AxisY.Min.Value <= 15 && twoAxis.AxisY.Max.Value >= 18);
        }

        [Fact]
        public void CanvasIsSavedAndReadBackWithUndoAndRedoStacks()
        {
            var canvas = new CanvasModel("Report");
            var rectangle = new ShapeRectangleModel();
            rectangle.PositionX_Px = 40;
            canvas.Items.Add(rectangle);
            var label = new StringLabelModel();
            label.PositionY_Px = 25;
            canvas.Items.Add(label);

            var serializer = new JsonSerializer<ICanvasModelDTO>();
            var dto = (CanvasModelDTO_V4)serializer.Deserialize(serializer.Serialize(canvas.ToDTO()));
            Assert.Equal(4, dto.Version);
            Assert.Equal("Report", dto.Name);
            // Each item is read back by its own model, as CanvasModel.FromDTO's dispatcher does;
            // the dispatcher itself also names DataListModel, whose WPF column widths Mono can't load.
            Assert.Equal(40, ShapeRectangleModel.FromDTO((IShapeRectangleModelDTO)dto.Items[0]).PositionX_Px);
            Assert.Equal(25, StringLabelModel.FromDTO((IStringLabelModelDTO)dto.Items[1]).PositionY_Px);

            // An unchanged canvas is stacked once; a new edit clears what could be redone.
            canvas.StackUndo();
            canvas.StackUndo();
            Assert.Equal(1, canvas.UndoCount);
            canvas.StackRedo();
            Assert.Equal(1, canvas.RedoCount);
            canvas.Items.Add(new HueValueGraphModel());
            canvas.StackUndo();
            Assert.Equal(new[] { 2, 0 }, new[] { canvas.UndoCount, canvas.RedoCount });
        }

        [Fact]
        public void UserDatabaseAddsAndFindsUsers()
        {
            string path = Path.Combine(Path.GetTempPath(), "p016-users-" + Guid.NewGuid().ToString("N") + ".db");
            // A new file gets Windows ACLs, which Mono can't set; an empty file takes the path
            // that builds the table and the default account without them.
            File.WriteAllBytes(path, new byte[0]);
            try
            {
                var client = new UserManageDBClient(path);
                Assert.Equal(path, client.DatabaseFilepath);
                Assert.True(client.IsExistName("Administrator"));
                Assert.False(client.IsExistName("Alice"));

                client.InsertRecord("Alice", "Operator");

                Assert.True(client.IsExistName("Alice"));
                var rows = (List<Dictionary<string, string>>)client.LoadFromUser("Alice");
                Assert.Equal("Operator", rows.Single()["RoleName"]);
                Assert.Equal(2, ((List<Dictionary<string, string>>)client.Load()).Count);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ToleranceCalculationsFollowHueQuadrantsAndPolygonCrossings()
        {
            var calculation = new AutoToleranceSettingBySampleDispersionCalculation();
            Assert.Equal(new[] { 50, Math.Round(Math.Sqrt(2), 9), 225 }, calculation.CalLab00ToLCh00(new[] { 50.0, -1, -1 }).Select(v => Math.Round(v, 9)));
            Assert.Equal(315, calculation.CalLab00ToLCh00(new[] { 50.0, 1, -1 })[2], 9);
            Assert.Equal(270, calculation.CalLab00ToLCh00(new[] { 50.0, 0, -1 })[2], 9);

            var judgement = new PolygonToleranceJudgement(ObserverEnum.Deg2);
            SignalColorParameterCollection Polygon(params double[] xy) => new SignalColorParameterCollection(Enumerable.Range(0, xy.Length / 2).Select(i => new SignalColorParameter(xy[2 * i], xy[2 * i + 1])).ToList());
            Assert.True(judgement.IsPossibleToDrawLineAddPoint(Polygon(0, 0, 4, 1, 5, 4, 1, 5)));
            // Closing this one would cross its second edge.
            Assert.False(judgement.IsPossibleToDrawLineAddPoint(Polygon(0, 0, 4, 1, 0, 3, 4, 5)));
        }
    }
}
