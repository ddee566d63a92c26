/*
 * Tests the skin colour core on readings built the way the CM-700d driver builds them. Covered are
 * the colour values of a spectrum, group statistics and CSV export, automatic naming, the app
 * setting file, group collections and their limit, saving and loading a document, the per-group
 * reading limit, the measured data setting dialog, valid-value extraction and image deletion.
 * Reading, Result and Number form the shared path: a reading is built from 31 reflectances, then a
 * list item for a code is evaluated on it under an observation condition. The constructor sets
 * en-US before each test, and TempDir gives each file test its own folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.Legacy;
using DradeVio.NewCMSA.Core.utils;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using Xunit;

namespace CMSA.Tests
{
    public class Part009NewCmsaCoreTests
    {
        /// <summary>
        /// Returns a fresh MemoryStream on each call, a disposable with no other effect, for the
        /// collections and documents that take an IWaiterFactory.
        /// </summary>
        private sealed class NoWaiter : IWaiterFactory
        {
            public IDisposable CreateInstance() => new MemoryStream();
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts under en-US, a culture
        /// that the date naming table contains.
        /// </summary>
        public Part009NewCmsaCoreTests()
        {
            // The date naming format is looked up by the culture name, which is empty here.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        /// <summary>
        /// D65 with the 10 degree observer, the condition under which most tests read their colour
        /// values.
        /// </summary>
        private static readonly ObservationConditionItem D65 = new ObservationConditionItem { Illuminant = IlluminantEnum.D65, Observer = ObserverEnum.Deg10 };

        /// <summary>
        /// The GUID in N format (32 hex digits, no hyphens) makes each folder new, so tests and
        /// runs never share files; the folder is not deleted afterwards.
        /// </summary>
        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A skin-like reflectance (percent), 400-700 nm at 10 nm: 37 % at 560 nm, 55 % at 650 nm.</summary>
        internal static readonly double[] Skin = { 18, 19, 20, 21, 23, 25, 27, 29, 31, 32, 34, 34, 33, 34, 35, 35, 37, 40, 44, 47, 49, 51, 52, 53, 54, 55, 56, 56, 57, 57, 58 };

        /// <summary>A reading built the way the CM-700d driver builds one from a measurement: an SCI spectrum of 31 values.</summary>
        internal static RealSkinData Reading(string name, double[] reflectance)
        {
            var info = new SensorInfo { Name = new DeviceModel("CM-700d"), Variation = new DeviceVariation("0"), Serial = new DeviceSerial("1001"), FirmwareVersion = new DeviceFirmwareVersion(1, 0, 0) };
            var builder = new CM700dDataBuilder(DataAttribute.Measured, info);
            // The reflectances fill one SCI spectrum on the 8 mm area. Index 25 is 650 nm and
            // index 30 is 700 nm, which the tests below read back.
            builder.NewSpectrum(new CM700dDataBuilder.MeasuredDataProperties { MeasurementArea = MeasurementArea._8mm, MeasurementDateTime = DateTimeOffset.Now }, SensorUserCalibrationMode.False)
                .Data(reflectance).Property(SpecularComponent.SCI);
            // Wraps the built data as a measured reading of the MAV area, with no group trait and
            // an empty comment.
            return new RealSkinData(builder.Build(), SkinMeasurementAreaEnum.MAV, GroupTrait.NoTrait, new MeasuredDataName(name), new MeasuredDataComment(""), "CM-700d", SkinDataTypeEnum.MeasuredSkinData);
        }

        /// <summary>
        /// Creates a new list item for the code on each call and asks the reading for its result
        /// under the given condition.
        /// </summary>
        private static IEvaluationResult Result(ISkinData data, ListItemCode code, ObservationConditionItem condition) =>
            data.GetCalculateResult(new SkinListItem(ListItemFactory.Create(code)), condition);

        /// <summary>
        /// Assert.IsType fails the test unless the result is exactly a NumericalEvaluationResult,
        /// so an error or text result never reaches Value.
        /// </summary>
        private static double Number(ISkinData data, ListItemCode code, ObservationConditionItem condition) =>
            Assert.IsType<NumericalEvaluationResult>(Result(data, code, condition)).Value;

        [Fact]
        public void AReadingGivesTheColourValuesOfItsSpectrum()
        {
            // The data list's columns under its observation condition: Munsell under C/2 degree, L*a*b* under D65/10 degree.
            var columns = new SkinListItemCollection().GetAllActiveSkinList(D65).ToDictionary(c => (ListItemCode)c.ID);
            // A flat 50 % spectrum gives Y = 50 and no hue.
            var grey = Reading("grey", Enumerable.Repeat(50.0, 31).ToArray());
            Func<ListItemCode, IEvaluationResult> cell = code => grey.GetCalculateResult(columns[code], D65);

            // Y = 50 gives L* = 116 * 0.5^(1/3) - 16; a flat spectrum is neutral.
            Assert.Equal(116 * Math.Pow(0.5, 1 / 3.0) - 16, ((NumericalEvaluationResult)cell(ListItemCode.Lab_L)).Value, 2);
            Assert.Equal(0, ((NumericalEvaluationResult)cell(ListItemCode.Lab_a)).Value, 2);
            Assert.Equal(0, ((NumericalEvaluationResult)cell(ListItemCode.Lab_b)).Value, 2);
            // A neutral Munsell hue contains none of the hue letters R, Y, G, B or P, and its
            // chroma is 0.
            Assert.DoesNotMatch("[RYGBP]", ((StringEvaluationResult)cell(ListItemCode.Munsell_C_Hue)).Value);
            Assert.Equal(0, ((NumericalEvaluationResult)cell(ListItemCode.Munsell_C_Chroma)).Value, 1);
            // ASTM D1535: Y = 1.1914V - 0.22533V^2 + 0.23352V^3 - 0.020484V^4 + 0.00081939V^5.
            double v = ((NumericalEvaluationResult)cell(ListItemCode.Munsell_C_Value)).Value;
            // The polynomial is written in Horner form. Putting the returned Munsell value back in
            // must give a Y within 0.05 of 50, which a value near 7.54 does.
            Assert.InRange(v * (1.1914 + v * (-0.22533 + v * (0.23352 + v * (-0.020484 + v * 0.00081939)))), 49.95, 50.05);
            // Melanin index 100 log10(1/R650); erythema index 100 (log10(1/R560) - log10(1/R650)).
            Assert.Equal(100 * Math.Log10(2), Number(grey, ListItemCode.MELANIN, D65), 3);
            Assert.Equal(0, Number(grey, ListItemCode.Hemoglobin, D65), 3);
            // ITA needs b* above 0.
            Assert.IsType<ErrorEvaluationResult>(Result(grey, ListItemCode.ITA, D65));

            var skin = Reading("skin", Skin);
            // The skin spectrum rises toward the red end, so its hue is expected to fall in the YR
            // family.
            Assert.EndsWith("YR", ((StringEvaluationResult)skin.GetCalculateResult(columns[ListItemCode.Munsell_C_Hue], D65)).Value);
            // R650 = 55 gives 100 log10(100/55), about 25.96. With R560 = 37, the erythema value
            // is 43.18 - 25.96, about 17.22.
            Assert.Equal(100 * Math.Log10(100 / 55.0), Number(skin, ListItemCode.MELANIN, D65), 3);
            Assert.Equal(100 * (Math.Log10(100 / 37.0) - Math.Log10(100 / 55.0)), Number(skin, ListItemCode.Hemoglobin, D65), 3);
            // ITA = atan((L* - 50) / b*) in degrees, with L* and b* under D65/2 degree.
            var d65Deg2 = new ObservationConditionItem { Illuminant = IlluminantEnum.D65, Observer = ObserverEnum.Deg2 };
            double l = Number(skin, ListItemCode.Lab_L, d65Deg2), b = Number(skin, ListItemCode.Lab_b, d65Deg2);
            // This range keeps the ITA check away from dividing by a b* near 0.
            Assert.InRange(b, 10, 30);
            // The check uses six decimals, so ITA must come from exactly these D65/2 degree values
            // even though the D65/10 degree condition is passed in.
            Assert.Equal(Math.Atan((l - 50) / b) * 180 / Math.PI, Number(skin, ListItemCode.ITA, D65), 6);
        }

        [Fact]
        public void GroupOfThreeReadingsHasItsStatisticsAndIsExportedToCsv()
        {
            var group = new SkinDataCollection();
            // Scaling by 0.9, 1.0 and 1.1 gives readings R1 to R3 with different L* values, so the
            // mean and deviation are not trivial.
            var readings = new[] { 0.9, 1.0, 1.1 }.Select((f, i) => Reading("R" + (i + 1), Skin.Select(r => r * f).ToArray())).ToList();
            readings.ForEach(group.AddMeasuredSkinData);
            // L* is rounded to 2 decimals first, so the expected mean and deviation follow the
            // rounded values that the 2-decimal checks compare against.
            var l = readings.Select(r => Math.Round(Number(r, ListItemCode.Lab_L, D65), 2)).ToList();
            double mean = l.Average();

            Assert.Equal(mean, Number(group.AverageData, ListItemCode.Lab_L, D65), 2);
            // This is the sample standard deviation: the sum of squared deviations is divided by n
            // - 1 = 2.
            Assert.Equal(Math.Sqrt(l.Sum(x => (x - mean) * (x - mean)) / 2), Number(group.StandardDeviationData, ListItemCode.Lab_L, D65), 2);

            var path = Path.Combine(TempDir(), "skin.csv");
            CSVExporter.ExportDataToCSV(new List<GroupItem> { new GroupItem("Cheek, left", group) }, D65, true, path);

            var rows = File.ReadAllLines(path).Select(line => line.Split(',')).ToList();
            Assert.Equal(6, rows.Count); // header, average, deviation, three readings
            Assert.All(rows.Skip(1), row => Assert.Equal(rows[0].Length + 1, row.Length)); // the group name holds a comma
            // The +1 is needed because splitting on commas cuts the group name into two fields in
            // every data row, which moves each header column one place right in those rows.
            int lColumn = Array.IndexOf(rows[0], new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_L)).DisplayedName) + 1;
            int r650Column = Array.IndexOf(rows[0], new SkinListItem(ListItemFactory.Create(ListItemCode.Spectral_650)).DisplayedName) + 1;
            // The average cell is parsed and reformatted to F2, so the comparison does not depend
            // on how many decimals were written.
            Assert.Equal(mean.ToString("F2"), double.Parse(rows[1][lColumn]).ToString("F2"));
            Assert.Equal(l.Select(x => x.ToString("F2")), rows.Skip(3).Select(row => row[lColumn]));
            // 55 % at 650 nm scaled by 0.9, 1.0 and 1.1 gives 49.50, 55.00 and 60.50, written with
            // two decimals.
            Assert.Equal(new[] { "49.50", "55.00", "60.50" }, rows.Skip(3).Select(row => row[r650Column]));
            // The target path lies under skin.csv, which is a file, so the write fails; the
            // exporter is expected to report this as a WelrevelRuntimeException.
            Assert.Throws<WelrevelRuntimeException>(() => CSVExporter.ExportDataToCSV(new List<GroupItem>(), D65, true, Path.Combine(path, "no", "such.csv")));
        }

        [Fact]
        public void AutoNamingCountsUpAndWrapsAfterTheLastIndex()
        {
            var format = new AutoNamingSettings().SelectedFormat;

            Assert.Equal("Data #00001", format.GetName(""));
            format.IncrementIndex();
            Assert.Equal("Data #00002", format.GetName(""));

            // Incrementing from MaxIndex wraps to 1, not to 0 or to MaxIndex + 1.
            format.Index = format.MaxIndex;
            format.IncrementIndex();
            Assert.Equal(1, format.Index);
        }

        [Fact]
        public void AppSettingIsSavedAndLoadedBack()
        {
            var dir = TempDir();
            var setting = new AppSetting { LanguageSetting = LanguageSettingEnum.ja_JP, FolderPath = "docs" };

            setting.SaveAs(dir);
            var back = AppSetting.Load(dir);

            Assert.Equal(LanguageSettingEnum.ja_JP, back.LanguageSetting);
            Assert.Equal("docs", back.FolderPath);
            Assert.Equal(setting.ObservationConditionAppHistory.Observer, back.ObservationConditionAppHistory.Observer);

            // Overwriting the saved file with the text [] leaves no setting to read, and Load is
            // expected to throw.
            File.WriteAllText(Path.Combine(dir, "CMSAAppSetting.conf"), "[]");
            Assert.Throws<WelrevelRuntimeException>(() => AppSetting.Load(dir));
        }

        [Fact]
        public void GroupsAreAddedFilteredDeletedAndReadBack()
        {
            // The collection starts with one group, Group1, as the read-back below shows. AddGroup
            // selects the new group, so the rename applies to the second group.
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            groups.AddGroup();
            groups.SelectedGroupItem.GroupName = "Forehead";
            groups.AddGroup();

            groups.SearchString = "Fore";
            Assert.Equal(new[] { "Forehead" }, groups.FilteredGroupList.Select(g => g.GroupName));

            groups.SearchString = "";
            // With the search cleared, DeleteGroup removes the selected third group, leaving 2 of
            // the limit of 100.
            groups.DeleteGroup();
            Assert.Equal("2/100", groups.GroupNumberFactionString);

            var serializer = new CMSAJsonSerializer<IGroupCollectionDTO>();
            // A round trip through the JSON serializer and FromDTO is expected to keep both names,
            // in order.
            var back = GroupCollection.FromDTO(serializer.Deserialize(serializer.Serialize(groups.ToDTO())), D65, new NoWaiter());
            Assert.Equal(new[] { "Group1", "Forehead" }, back.FilteredGroupList.Select(g => g.GroupName));
        }

        [Fact]
        public void GroupCountIsLimitedToOneHundred()
        {
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            for (int i = 1; i < 100; i++)
            {
                groups.AddGroup();
            }

            // One initial group plus 99 added ones makes 100, so the next AddGroup is refused.
            Assert.Throws<OverMaximumGroupCountException>(() => groups.AddGroup());
        }
        [Fact]
        public void DocumentIsSavedAndReadBackWithItsGroupsReadingsAndSettings()
        {
            var setting = new DocumentSetting(new AppSetting());
            // Cheek gets 2 readings and Forehead gets 3. Reading i is Skin scaled by 0.8 + i/10,
            // so the factors are 0.9, 1.0 and 1.1.
            var groups = new GroupCollection(new[] { ("Cheek", 2), ("Forehead", 3) }.Select(g =>
                new GroupItem(g.Item1, new SkinDataCollection(Enumerable.Range(1, g.Item2).Select(i => Reading(g.Item1 + i, Skin.Select(r => r * (0.8 + i / 10.0)).ToArray())))))
                .ToList(), 2, null, D65, new NoWaiter());
            var path = Path.Combine(TempDir(), "doc.mln2");
            var doc = new Document(setting.ObservationConditionDocHistory, setting.InstrumentMeasurementParametersDocHistory,
                setting.ListItemCollectionDocHistory, groups, new CurrentDocumentDirectory(Path.GetDirectoryName(path), "doc.mln2"),
                setting.GraphSettingParametersDocHistory, setting.MeasuredDataDocSetting, new AutoSaveSettingCondition(true),
                new ColumnsWidthDictionary(new Dictionary<int, double> { { (int)ListItemCode.Lab_L, 80 } }));

            doc.Save(path);
            var back = Document.Load(path, new NoWaiter());

            // Each reading becomes one string of group, name, L* to 4 decimals, Munsell hue and
            // the 650 nm reflectance, so a single sequence comparison checks order, names and
            // values after loading.
            Func<GroupCollection, IEnumerable<string>> readings = collection => collection.FilteredGroupList.SelectMany(g => g.DataCollection.RealSkinDataList.Select(d =>
                $"{g.GroupName}/{d.SkinDataName.DisplayedString}: {Number(d, ListItemCode.Lab_L, D65):F4} {Result(d, ListItemCode.Munsell_C_Hue, D65).ToDispObject()} {d.MeasData.Spectrums.Single()[25]}"));
            Assert.Equal(5, readings(back.DocumentGroupCollection).Count());
            Assert.Equal(readings(groups), readings(back.DocumentGroupCollection));
            // The last group's average b* must survive the reload unchanged.
            Assert.Equal(Number(groups.FilteredGroupList.Last().DataCollection.AverageData, ListItemCode.Lab_b, D65),
                Number(back.DocumentGroupCollection.FilteredGroupList.Last().DataCollection.AverageData, ListItemCode.Lab_b, D65));
            Assert.Equal(setting.InstrumentMeasurementParametersDocHistory.MeasurementArea, back.DocumentInstrumentCondition.MeasurementArea);
            // The loaded naming setting still gives index 1 of the default format.
            Assert.Equal("Data #00001", back.DocumentMeasuredDataSetting.AutoNamingSettings.SelectedFormat.GetName(""));
        }
        [Fact]
        public void AGroupHoldsAtMostOneHundredReadings()
        {
            // Unchecked readings keep the statistics (which need the native colour DLL) empty.
            var builder = new LegacyMeasuredDataBuilder("CM-700d", "1001");
            // The legacy builder takes 39 values, from 30 to 49 in steps of 0.5.
            builder.NewSpectrum(Enumerable.Range(0, 39).Select(i => 30 + i / 2.0).ToArray());
            var data = builder.Build();
            var group = new SkinDataCollection();
            for (int i = 0; i < 100; i++)
            {
                group.AddMeasuredSkinData(new RealSkinData(data, SkinMeasurementAreaEnum.MAV, GroupTrait.NoTrait, new MeasuredDataName("R" + i),
                    new MeasuredDataComment(""), "CM-700d", SkinDataTypeEnum.MeasuredSkinData) { IsCheckedData = false });
            }

            var extra = new RealSkinData(data, SkinMeasurementAreaEnum.MAV, GroupTrait.NoTrait, new MeasuredDataName("R100"), new MeasuredDataComment(""), "CM-700d", SkinDataTypeEnum.MeasuredSkinData);
            Assert.Throws<OverMaximumDataCountException>(() => group.AddMeasuredSkinData(extra));
            // The refused 101st reading leaves the count at 100.
            Assert.Equal(100, group.DataCount);
        }
        [Fact]
        public void MeasuredDataSettingDialogSavesAutoGroupChanging()
        {
            var setting = new MeasuredDataSetting();
            var dialog = new MeasuredDataSettingViewModel(setting);
            dialog.OthersMeasuredDataSettingViewModel.IsAutoGroupChangingActive = true;
            dialog.OthersMeasuredDataSettingViewModel.ChangingGroupCount = 5;

            // SaveCommand is expected to copy the values set on the sub view model into the
            // setting passed to the dialog.
            dialog.SaveCommand.Execute(null);

            Assert.True(dialog.IsSaved);
            Assert.True(setting.AutoGroupChangingParameters.IsActive);
            Assert.Equal(5, setting.AutoGroupChangingParameters.ChangingGroupCount);
        }

        [Fact]
        public void DateNamingWorksUnderACultureMissingFromItsTable()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                // The table has no en-GB: the en-US date format is used.
                var settings = new AutoNamingSettings();
                // en-US puts the month first, so 13 December is written as 12/13/2026.
                Assert.Equal("Data 12/13/2026 - 10:20:30", settings.DateFormat.GetName("2026-12-13T10:20:30"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AGroupAddedWhileASearchHidesItIsSelected()
        {
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            groups.SelectedGroupItem.GroupName = "Forehead";
            groups.SearchString = "Fore";
            GroupItem added = null;
            // GroupAdded passes out the new group, so the test can check that it is the selected
            // one.
            groups.GroupAdded += (sender, e) => added = e.ObjectItem;

            groups.AddGroup();

            // The readings that follow go to the new group, not to the one the search shows.
            Assert.Same(added, groups.SelectedGroupItem);
        }

        [Fact]
        public void ValidValuesKeepTwoIdenticalReadings()
        {
            // Two identical readings have no spread at all, so they are the pair kept.
            var readings = new List<ISkinData> { Reading("R1", Skin), Reading("R2", Skin), Reading("R3", Skin.Select(r => r * 0.9).ToArray()) };

            new ValidValuesExtractor(ValidValuesParameter.Lab, 2).CheckValidData(readings, D65);

            // R3 is Skin scaled by 0.9, so it differs from R1 and R2 and is the one left
            // unchecked.
            Assert.Equal(new[] { true, true, false }, readings.Select(r => r.IsCheckedData));
        }

        [Fact]
        public void DeletingTheImageOfAnSciAndSceReadingKeepsBothSpectra()
        {
            var info = new SensorInfo { Name = new DeviceModel("CM-700d"), Variation = new DeviceVariation("0"), Serial = new DeviceSerial("1001"), FirmwareVersion = new DeviceFirmwareVersion(1, 0, 0) };
            var builder = new CM700dDataBuilder(DataAttribute.Measured, info);
            var properties = new CM700dDataBuilder.MeasuredDataProperties { MeasurementArea = MeasurementArea._8mm, MeasurementDateTime = DateTimeOffset.Now };
            builder.NewSpectrum(properties, SensorUserCalibrationMode.False).Data(Skin).Property(SpecularComponent.SCI);
            // The reading gets both an SCI and an SCE spectrum, plus a 4 x 4 sample image.
            builder.NewSpectrum(properties, SensorUserCalibrationMode.False).Data(Skin.Select(r => r * 0.9).ToArray()).Property(SpecularComponent.SCE);
            builder.Property(new SampleImage(new System.Drawing.Bitmap(4, 4), 2));
            var reading = new RealSkinData(builder.Build(), SkinMeasurementAreaEnum.MAV, GroupTrait.NoTrait, new MeasuredDataName("R1"), new MeasuredDataComment(""), "CM-700d", SkinDataTypeEnum.MeasuredSkinData);

            reading.DeleteImageIfExist();

            Assert.False(reading.HasSampleImage);
            // Index 30 is 700 nm: 58 in the SCI spectrum and 58 x 0.9 = 52.2 in the SCE one, in
            // that order.
            Assert.Equal(new[] { 58.0, 58 * 0.9 }, reading.MeasData.Spectrums.Select(s => s[30]));
        }
    }
}
