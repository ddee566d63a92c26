/*
 * Exercises the Nx library's models and view models directly, without opening a window. Canvas and
 * graph models are turned into DTOs, sent through the JSON serializer, and rebuilt by each model's
 * own FromDTO. The user database tests work on fresh files under the temp folder and delete them
 * in finally blocks. The remaining tests feed hand-built inputs to calculations, view models and
 * file importers and check the values they derive. Tests share no state; each builds its sessions,
 * records and collections on the spot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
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

            // The DTO is serialized to JSON and parsed back before being read, so the check covers
            // the stored form and not only the in-memory DTO.
            var serializer = new JsonSerializer<ICanvasModelDTO>();
            // The cast to CanvasModelDTO_V4 throws InvalidCastException if the serializer yields
            // another DTO type, before the Version assertion is reached.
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
            // After the added graph, undo grows from 1 to 2 because the canvas now differs from
            // the stacked state, and redo drops from 1 to 0.
            Assert.Equal(new[] { 2, 0 }, new[] { canvas.UndoCount, canvas.RedoCount });
        }

        [Fact]
        public void UserDatabaseAddsAndFindsUsers()
        {
            // A fresh Guid in the N format, 32 hex digits, keeps separate runs from sharing a
            // database file.
            string path = Path.Combine(Path.GetTempPath(), "p016-users-" + Guid.NewGuid().ToString("N") + ".db");
            // A new file gets Windows ACLs, which Mono can't set; an empty file takes the path
            // that builds the table and the default account without them.
            File.WriteAllBytes(path, new byte[0]);
            try
            {
                var client = new UserManageDBClient(path);
                Assert.Equal(path, client.DatabaseFilepath);
                // The default Administrator account exists before any insert; Alice does not.
                Assert.True(client.IsExistName("Administrator"));
                Assert.False(client.IsExistName("Alice"));

                client.InsertRecord("Alice", "Operator");

                Assert.True(client.IsExistName("Alice"));
                // LoadFromUser gives one dictionary per matching row, keyed by column name, so
                // RoleName carries the role passed to InsertRecord.
                var rows = (List<Dictionary<string, string>>)client.LoadFromUser("Alice");
                Assert.Equal("Operator", rows.Single()["RoleName"]);
                // Two rows in total: the default Administrator plus Alice.
                Assert.Equal(2, ((List<Dictionary<string, string>>)client.Load()).Count);
            }
            finally
            {
                // Deleted in finally, so a failing assertion still leaves no file behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void ToleranceCalculationsFollowHueQuadrantsAndPolygonCrossings()
        {
            var calculation = new AutoToleranceSettingBySampleDispersionCalculation();
            // For a = -1 and b = -1, chroma is the square root of 1 + 1, about 1.414213562, and
            // the hue lands in the third quadrant at 225 degrees. Rounding to nine places absorbs
            // the error of the square root.
            Assert.Equal(new[] { 50, Math.Round(Math.Sqrt(2), 9), 225 }, calculation.CalLab00ToLCh00(new[] { 50.0, -1, -1 }).Select(v => Math.Round(v, 9)));
            // a = 1, b = -1 lies in the fourth quadrant, so the hue is 315 rather than the -45
            // that atan2 alone returns.
            Assert.Equal(315, calculation.CalLab00ToLCh00(new[] { 50.0, 1, -1 })[2], 9);
            // a = 0, b = -1 lies on the negative b axis at 270 degrees, a case where a plain b / a
            // ratio would divide by zero.
            Assert.Equal(270, calculation.CalLab00ToLCh00(new[] { 50.0, 0, -1 })[2], 9);

            var judgement = new PolygonToleranceJudgement(ObserverEnum.Deg2);
            // Consecutive pairs of the flat list become vertices, so eight numbers make four
            // points, in order.
            SignalColorParameterCollection Polygon(params double[] xy) => new SignalColorParameterCollection(Enumerable.Range(0, xy.Length / 2).Select(i => new SignalColorParameter(xy[2 * i], xy[2 * i + 1])).ToList());
            // The points (0,0), (4,1), (5,4) and (1,5) form a convex outline, so the closing edge
            // from (1,5) to (0,0) meets no other edge.
            Assert.True(judgement.IsPossibleToDrawLineAddPoint(Polygon(0, 0, 4, 1, 5, 4, 1, 5)));
            // Closing this one would cross its second edge.
            Assert.False(judgement.IsPossibleToDrawLineAddPoint(Polygon(0, 0, 4, 1, 0, 3, 4, 5)));
        }

        [Fact]
        public void GraphsAreSavedAndReadBackWithTheirAxesAndStyles()
        {
            var ita = new ItaGraphModel();
            // The manual axis maxima and the grid flag are moved off their defaults, so reading
            // them back proves they were stored.
            ita.AxisX.Max.ManualValue = 40;
            ita.GridVisible = true;
            var melaninHb = new MelaninHbGraphModel();
            melaninHb.AxisX.Max.ManualValue = 2.5;
            var canvas = new CanvasModel("Graphs");
            canvas.Items.Add(ita);
            canvas.Items.Add(melaninHb);
            canvas.Items.Add(new HueValueGraphModel());
            canvas.Items.Add(new HunterLabGraphModel());
            canvas.Items.Add(new LabGraphModel());

            var serializer = new JsonSerializer<ICanvasModelDTO>();
            var items = ((CanvasModelDTO_V4)serializer.Deserialize(serializer.Serialize(canvas.ToDTO()))).Items;
            // OfType with Single picks each graph's DTO by its interface, so it fails if a graph's
            // DTO is missing or appears twice.
            var itaRead = ItaGraphModel.FromDTO(items.OfType<IItaGraphModelDTO>().Single(), null);
            Assert.Equal(40, itaRead.AxisX.Max.ManualValue);
            Assert.True(itaRead.GridVisible);
            Assert.Equal(2.5, MelaninHbGraphModel.FromDTO(items.OfType<IMelaninHbGraphModelDTO>().Single(), null).AxisX.Max.ManualValue);
            // Each graph reads back its X axis and its marker styles without throwing.
            HueValueGraphModel.FromDTO(items.OfType<IHueValueGraphModelDTO>().Single(), null);
            HunterLabGraphModel.FromDTO(items.OfType<IHunterLabGraphModelDTO>().Single());
            LabGraphModel.FromDTO(items.OfType<ILabGraphModelDTO>().Single());
        }

        [Fact]
        public void HueLocusLinesPassThroughTheMasterOffset()
        {
            // A pure +a target gives a horizontal line, a pure +b target a vertical one.
            Assert.Equal((-10.0, 3.0, 10.0, 3.0), ConstantHueLocus.CalculateHueLineValue(10, -10, 10, -10, 2, 3, 5, 0));
            Assert.Equal((2.0, -10.0, 2.0, 10.0), ConstantHueLocus.CalculateHueLineValue(10, -10, 10, -10, 2, 3, 0, 5));
        }

        [Fact]
        public void HistogramAxisOfEqualSamplesHasAFiniteRangeAndStep()
        {
            // A histogram's default X axis: all auto, no decimals.
            var histogram = new HistogramModel();
            foreach (var value in new[] { 1.0, 0.0 })
            {
                // All three samples are equal, so their spread is zero. The scaling must still
                // give a step of at least 1 and a range that holds the value, with the maximum
                // excluded.
                var scaling = new HistogramXAxisAutoScaling(new List<double> { value, value, value }, 0, histogram.AxisX, histogram.ScaleX, false);
                Assert.True(scaling.ScaleMainInterval >= 1, "step for " + value + ": " + scaling.ScaleMainInterval);
                Assert.True(scaling.ScaleMinValue <= value && value < scaling.ScaleMaxValue, "range for " + value + ": " + scaling.ScaleMinValue + ".." + scaling.ScaleMaxValue);
            }
        }

        [Fact]
        public void SignalColourGraphShowsItsPointsAndItsOutline()
        {
            var graph = new XyGraphModel { PlotType = XyGraphModel.PlotTypeEnum.Plot_xy };
            graph.ObservationConditionList = new List<MultiObservationConditionItem>
            {
                new MultiObservationConditionItem
                {
                    ObservationConditionItem = new ObservationConditionItem { Observer = ObserverEnum.Deg2, Illuminant = IlluminantEnum.D65 },
                    IsObservationCondition = true,
                },
            };
            var area = new SignalColorParameterCollection(new List<SignalColorParameter>
            {
                new SignalColorParameter(0.30, 0.30), new SignalColorParameter(0.40, 0.32), new SignalColorParameter(0.35, 0.40),
            });

            graph.UpdateData(area, new DradeVio.Welrevel.Libs.Runtime.SessionInfo(null, AnonymousUser.SuperUser));

            // One point series per vertex of the area, three here.
            Assert.Equal(3, graph.PointSeries.Count);
            Assert.NotEmpty(graph.SCIDomiPointLineSeries[1]);
        }

        [Fact]
        public void GroupingByAnEmptyUserDefinedListCannotBeConfirmed()
        {
            // With the tag list holding Lot and the tag choice selected, the dialog can be
            // confirmed at once.
            var vm = new DradeVio.Welrevel.Libs.Gui.WPF.DataGroupingSettingsViewModel(new List<string> { "Lot" }, new UserDefinedInformationList(), new DradeVio.Welrevel.Libs.Runtime.SessionInfo(null, null));
            Assert.True(vm.CanOk);

            // Turning the tag choice off leaves only the user-defined information list, which is
            // empty, so nothing remains to group by.
            vm.IsTagSelected = false;

            Assert.False(vm.CanOk);
        }

        [Fact]
        public void MultiConnectDialogOpensOnADefaultSettingAndTakesTheCheckedRow()
        {
            // IsDefaultConnect marks the setting the dialog highlights on opening; IsSelected, the
            // row's check, starts false for both.
            var highlighted = new DradeVio.Welrevel.Libs.Sensor.InstrumentCommunicationSetting { SerialNumber = "1", IsDefaultConnect = true };
            var other = new DradeVio.Welrevel.Libs.Sensor.InstrumentCommunicationSetting { SerialNumber = "2" };
            var vm = new DradeVio.Welrevel.Libs.Nx.InstrumentCommunication.InstrumentMultiConnectDialogViewModel(
                new DradeVio.Welrevel.Libs.Nx.InstrumentCommunication.InstrumentCommunicationModel(new DradeVio.NewCMSA.Core.CmsaInstrumentConnectionUser(null), null), new[] { highlighted, other });
            Assert.Same(highlighted, vm.SelectedInstrumentCommunicationSetting);

            // Checking the second row makes it the only checked entry, so it is also taken as the
            // main instrument and connecting becomes possible.
            other.IsSelected = true;

            Assert.Same(other, vm.SelectedNumberList.Single());
            Assert.True(other.IsMain);
            Assert.True(vm.CanExecuteConnect);
        }

        [Fact]
        public void ASavedJudgementCriterionNotOfferedForItsItemOpensAndIsKept()
        {
            // The choices for a colour item hold no warning, so a saved warning criterion opens
            // with no selection and is saved unchanged.
            var saved = new JudgementSearchEvaluationItem("Judgement", Judgement.Warning, DradeVio.Welrevel.Libs.Core.Factory.ListItemFactory.CreateDisplayedPseudoColorItem());
            var criterion = new JudgementSearchEvaluationItemViewModel(saved, null);
            Assert.Null(criterion.SelectedSelectList);
            // GetItem hands back the very instance it was given when the criterion was left
            // unchanged.
            Assert.Same(saved, criterion.GetItem());
        }

        [Fact]
        public void ASavedListFilterKeepsEverySelectedEntry()
        {
            var record = new UserDefinedInformationRecord("Line", UserDefinedInformationFieldTypeEnum.Selection, true);
            foreach (var name in new[] { "A", "B", "C" })
            {
                record.SelectListEntities.Add(new SelectListEntity(name, false, null, 0));
            }
            var entries = record.SelectListEntities.SelectList.Values.ToList();
            // The saved filter offers all three entries and selects the first and third, A and C,
            // leaving B out.
            var saved = new ListItemUserDefinedInfoItem("Line", entries, new List<SelectListEntity> { entries[0], entries[2] }, record);

            // Opening the saved filter and taking it back unchanged keeps both entries.
            var filter = (ListItemUserDefinedInfoItem)new ListItemUserDefinedInfoItemViewModel(saved).GetItem();
            // Selected entries keep their order and are compared by ValueName.
            Assert.Equal(new[] { "A", "C" }, filter.SelectedItems.Select(i => i.ValueName));
        }

        [Fact]
        public void ALegacySignalColourFileWithoutCIsRead()
        {
            string path = Path.Combine(Path.GetTempPath(), "p016-signal-" + Guid.NewGuid().ToString("N") + ".otr");
            // Field 8 is empty and field 10 is missing, so c stays 0.
            File.WriteAllLines(path, new[] { "header", "Index", "1", "1 x 0.31 x x 0.33 x x " });
            try
            {
                // Split on single spaces, the data line gives nine fields, indices 0 to 8. Here x
                // is 0.31 at index 2, y is 0.33 at index 5, and the trailing space makes index 8
                // empty.
                var info = new SignalColorResultDataImporter(null).ReadResultData(path);
                var point = info.SignalColorParameterCollection.Parameters.Single();
                // Wavelength holds the c value, which is 0 when its field is absent.
                Assert.Equal(new[] { 0.31, 0.33, 0 }, new[] { point.X, point.Y, point.Wavelength });
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UserDatabaseFindsUpdatesAndDeletesUsersByTheirId()
        {
            string path = Path.Combine(Path.GetTempPath(), "p016-userid-" + Guid.NewGuid().ToString("N") + ".db");
            // An empty file, as in UserDatabaseAddsAndFindsUsers: the table is built without Windows ACLs.
            File.WriteAllBytes(path, new byte[0]);
            try
            {
                var client = new UserManageDBClient(path);
                // InsertRecord returns the new row's id, which every later call here addresses.
                int id = client.InsertRecord("Alice", "Operator");
                Assert.True(client.IsExistRecord(id));
                // UpdateRecord takes the id as text and replaces the name and role of that row.
                client.UpdateRecord(id.ToString(), "Bob", "Operator");
                Assert.True(client.IsExistName("Bob"));
                client.DeleteRecord(id);
                Assert.False(client.IsExistName("Bob"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ApplyingUserInformationWithAnEmptyChoiceCountsDownTheRemovedChoice()
        {
            var colour = new UserDefinedInformationRecord("Colour", UserDefinedInformationFieldTypeEnum.Selection, true);
            var red = new SelectListEntity("Red", false, null, 1);
            colour.AddNewSelectionListItem(red);
            // A selection field with no choices yet, so its edit item has no value.
            var size = new UserDefinedInformationRecord("Size", UserDefinedInformationFieldTypeEnum.Selection, true);
            var stored = new UserDefinedInformations();
            // Colour's stored info refers to Red by its GUID.
            stored.Add(new UserDefinedSelectionInfo(colour, red.GUID));
            var sizeInfo = new UserDefinedSelectionInfo(size);
            stored.Add(sizeInfo);
            var vm = new UserDefinedInformationsViewModel(stored, new UserDefinedInformationList(), 5, false);

            // Colour is removed; Size stays without a value.
            vm.UnitTest_ApplyUserDefinedInformation(new[] { new SelectionUserDefinedInformationEditItem(sizeInfo, false) });

            // Removing Colour releases its reference to Red, whose count ends at 0.
            Assert.Equal(0, red.RefCount);
            // Only Size's entry remains, kept even though it has no value.
            Assert.Single(stored.Values);
        }

        [Fact]
        public void AChartOfASpecialIlluminantItemWithoutItsFeatureIsEmptied()
        {
            // The line, bar and constant-line series of an earlier update, and a special
            // illuminant item in a session without feature 10322 (no licence service).
            var special = DradeVio.Welrevel.Libs.Core.Factory.ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.NONE);
            var session = new DradeVio.Welrevel.Libs.Runtime.SessionInfo(null, AnonymousUser.SuperUser);
            var options = new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLineOptions(DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLineStyle.Line, System.Drawing.Color.Black, 1);
            var trend = new TrendGraphModel();
            trend.LineSeries.Add(new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLineSeries("Sample", new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtMarkerPoint>(), true, false, options));
            trend.BarSeries.Add(new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtBarSeries("Sample", new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtBar>(), true));
            trend.ConstantLineSeries.Add(new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtConstantLineSeries("Target", 50, true, options, new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtDataLabel(), new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtSeriesLegendLabel()));
            // UpdateData, given only an item it may not draw, must clear the line, bar and
            // constant-line series together.
            trend.UpdateData(null, new ListItemCollection(new IListItem[] { special }), session);
            // Concat<object> merges the three collections of different series types, so one
            // Assert.Empty covers all of them.
            Assert.Empty(trend.LineSeries.Concat<object>(trend.BarSeries).Concat(trend.ConstantLineSeries));

            var histogram = new HistogramModel();
            histogram.LineSeries.Add(new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtLineSeries("Sample", new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtMarkerPoint>(), true, false, options));
            histogram.BarSeries.Add(new DradeVio.Welrevel.Libs.Gui.CanvasElements.HtBarSeries("Sample", new List<DradeVio.Welrevel.Libs.Gui.CanvasElements.HtBar>(), true));
            // The histogram gets the same item and session and must clear its line and bar series
            // likewise.
            histogram.UpdateData(null, new ListItemCollection(new IListItem[] { special }), session);
            Assert.Empty(histogram.LineSeries.Concat<object>(histogram.BarSeries));
        }

        [Fact]
        public void TheImageTabOpensEmptyWithoutAnImageAndCentresTheCircleOnA240Image()
        {
            var builder = new DradeVio.Welrevel.Libs.Core.DataBuilder.MeasuredDataBuilderForTest();
            // A spectrum of forty values, 50.0 to 53.9, flagged SCI, is enough to build a sample;
            // no image property is set yet.
            builder.NewSpectrum().Data(Enumerable.Range(0, 40).Select(i => 50 + i / 10.0)).Property(DradeVio.Welrevel.Libs.Core.Property.SpecularComponent.SCI);

            var vm = new DataPropertyImageControlViewModel(new DradeVio.Welrevel.Libs.Core.DataBuilder.SensorSampleBuilder(builder.Build()).Build());

            Assert.Null(vm.SampleImage);
            // Without an image no circle is placed, so the area size is 0.
            Assert.Equal(0, vm.MeasurementAreaSize);

            // A 240×240 image is shown unscaled: a 60 pixel circle about the centre 120, 120.
            builder.Property(new DradeVio.Welrevel.Libs.Core.Property.SampleImage(new System.Drawing.Bitmap(240, 240), 60));
            vm = new DataPropertyImageControlViewModel(new DradeVio.Welrevel.Libs.Core.DataBuilder.SensorSampleBuilder(builder.Build()).Build());

            // The circle's left and top are the centre less half the diameter: 120 - 60 / 2 = 90
            // on both axes.
            Assert.Equal(new[] { 60, 90, 90 }, new[] { vm.MeasurementAreaSize, vm.MeasurementAreaCircleLeft, vm.MeasurementAreaCircleTop });
        }

        [Fact]
        public void AListItemSearchInLowercaseFindsTheItem()
        {
            // A user equation named "gloss2", searched for as typed.
            var equation = new DradeVio.Welrevel.Libs.Core.DataBuilder.UserEquationBuilder(new NcalcUserEquationCalculator(), new UserIlluminantCollection()).SetUserEquationItem(new UserEquationSettingItem { Equation = "[Lab_L{10/D65}] * 2", DataName = "gloss2" }).Build();
            var vm = new DradeVio.Welrevel.Libs.Nx.ListItem.ListItemSettingsViewModel(new DradeVio.Welrevel.Libs.Nx.ListItem.ListItemSettingParameter(
                DradeVio.Welrevel.Libs.Nx.ListItem.ListItemSettingsViewModel.ViewTypeEnum.Document, DradeVio.Welrevel.Libs.Nx.ListItem.ListItemSettingsViewModel.SelectionModeEnum.Multiple,
                new DradeVio.Welrevel.Libs.Runtime.SessionInfo(null, AnonymousUser.SuperUser), new ListItemCollection(), new ListItemHistory(new List<IListItem>(), null),
                new UserIlluminantCollection(), new UserEquationCollection(new[] { equation }), null, null, null));

            // The query is typed exactly as the name, all lowercase, and exactly one available
            // item must match.
            vm.SearchAvailableItems("gloss2");
            Assert.Equal("gloss2", vm.ActiveAvailableItemListViewModel.ListItems.Single().ListItem.DispString());
        }

        [Fact]
        public void AFontFaceNameIsKeptAndReadBack()
        {
            var graph = new DradeVio.Welrevel.Libs.Nx.FileImport.Graph { lab3DGraph = new DradeVio.Welrevel.Libs.Nx.FileImport.Lab3DGraph() };
            // As read from a file: the name, then NUL padding to the field's width.
            graph.lab3DGraph.titleFont.lfFaceName = "Arial Black\0\0\0";
            graph.lab3DGraph.axisTitleFont.lfFaceName = "ＭＳ Ｐゴシック\0\0";

            // Serialize yields XML text, which XElement.Parse reads back. XML 1.0 cannot carry NUL
            // characters, so the padding cannot pass through as characters.
            var back = DradeVio.Welrevel.Libs.Nx.FileImport.Graph.DeSerializeGraph(System.Xml.Linq.XElement.Parse(DradeVio.Welrevel.Libs.Nx.FileImport.Graph.Serialize(graph)));

            Assert.Equal("Arial Black", back.lab3DGraph.titleFont.lfFaceName);
            // The full-width Japanese name survives the round trip unchanged once its padding is
            // gone.
            Assert.Equal("ＭＳ Ｐゴシック", back.lab3DGraph.axisTitleFont.lfFaceName);
        }
    }
}
