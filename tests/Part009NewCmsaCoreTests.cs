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
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Xunit;

namespace CMSA.Tests
{
    public class Part009NewCmsaCoreTests
    {
        private sealed class NoWaiter : IWaiterFactory
        {
            public IDisposable CreateInstance() => new MemoryStream();
        }

        public Part009NewCmsaCoreTests()
        {
            // The date naming format is looked up by the culture name, which is empty here.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        private static readonly ObservationConditionItem D65 = new ObservationConditionItem { Illuminant = IlluminantEnum.D65, Observer = ObserverEnum.Deg10 };

        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void GroupIsExportedToCsvWithItsStatisticsRows()
        {
            // Colour values from spectra need the native colour DLL, which is not here, so the
            // group has no readings yet and only its average and deviation rows are written.
            var path = Path.Combine(TempDir(), "skin.csv");
            var groups = new List<GroupItem> { new GroupItem("Cheek, left", new SkinDataCollection()) };

            CSVExporter.ExportDataToCSV(groups, D65, true, path);

            var lines = File.ReadAllLines(path);
            Assert.Equal(3, lines.Length); // header, average, deviation
            Assert.StartsWith("\"Cheek, left\",1,", lines[1]);
            Assert.StartsWith("\"Cheek, left\",\"\",", lines[2]);
            Assert.Throws<WelrevelRuntimeException>(() => CSVExporter.ExportDataToCSV(groups, D65, true, Path.Combine(path, "no", "such.csv")));
        }

        [Fact]
        public void AutoNamingCountsUpAndWrapsAfterTheLastIndex()
        {
            var format = new AutoNamingSettings().SelectedFormat;

            Assert.Equal("Data #00001", format.GetName(""));
            format.IncrementIndex();
            Assert.Equal("Data #00002", format.GetName(""));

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

            File.WriteAllText(Path.Combine(dir, "CMSAAppSetting.conf"), "[]");
            Assert.Throws<WelrevelRuntimeException>(() => AppSetting.Load(dir));
        }

        [Fact]
        public void GroupsAreAddedFilteredDeletedAndReadBack()
        {
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            groups.AddGroup();
            groups.SelectedGroupItem.GroupName = "Forehead";
            groups.AddGroup();

            groups.SearchString = "Fore";
            Assert.Equal(new[] { "Forehead" }, groups.FilteredGroupList.Select(g => g.GroupName));

            groups.SearchString = "";
            groups.DeleteGroup();
            Assert.Equal("2/100", groups.GroupNumberFactionString);

            var serializer = new CMSAJsonSerializer<IGroupCollectionDTO>();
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

            Assert.Throws<OverMaximumGroupCountException>(() => groups.AddGroup());
        }
        [Fact]
        public void DocumentIsSavedAndReadBackWithItsGroupsAndSettings()
        {
            var setting = new DocumentSetting(new AppSetting());
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            groups.SelectedGroupItem.GroupName = "Cheek";
            var path = Path.Combine(TempDir(), "doc.mln2");
            var doc = new Document(setting.ObservationConditionDocHistory, setting.InstrumentMeasurementParametersDocHistory,
                setting.ListItemCollectionDocHistory, groups, new CurrentDocumentDirectory(Path.GetDirectoryName(path), "doc.mln2"),
                setting.GraphSettingParametersDocHistory, setting.MeasuredDataDocSetting, new AutoSaveSettingCondition(true),
                new ColumnsWidthDictionary(new Dictionary<int, double> { { (int)ListItemCode.Lab_L, 80 } }));

            doc.Save(path);
            var back = Document.Load(path, new NoWaiter());

            Assert.Equal(new[] { "Cheek" }, back.DocumentGroupCollection.FilteredGroupList.Select(g => g.GroupName));
            Assert.Equal(setting.InstrumentMeasurementParametersDocHistory.MeasurementArea, back.DocumentInstrumentCondition.MeasurementArea);
            Assert.Equal("Data #00001", back.DocumentMeasuredDataSetting.AutoNamingSettings.SelectedFormat.GetName(""));
        }
        [Fact]
        public void AGroupHoldsAtMostOneHundredReadings()
        {
            // Unchecked readings keep the statistics (which need the native colour DLL) empty.
            var builder = new LegacyMeasuredDataBuilder("CM-700d", "1001");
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
            Assert.Equal(100, group.DataCount);
        }
        [Fact]
        public void AnUncheckedReadingIsReadBackUnchecked()
        {
            var builder = new LegacyMeasuredDataBuilder("CM-700d", "1001");
            builder.NewSpectrum(Enumerable.Range(0, 39).Select(i => 30 + i / 2.0).ToArray());
            var reading = new RealSkinData(builder.Build(), SkinMeasurementAreaEnum.MAV, GroupTrait.NoTrait, new MeasuredDataName("R1"),
                new MeasuredDataComment(""), "CM-700d", SkinDataTypeEnum.MeasuredSkinData) { IsCheckedData = false };
            var serializer = new CMSAJsonSerializer<ISkinDataDTO>();

            var back = RealSkinData.FromDTO(serializer.Deserialize(serializer.Serialize(reading.ToDTO())));

            Assert.False(back.IsCheckedData);
            Assert.Equal("☐", ((RealSkinData)back).Checkmark);
        }
        [Fact]
        public void MeasuredDataSettingDialogSavesAutoGroupChanging()
        {
            var setting = new MeasuredDataSetting();
            var dialog = new MeasuredDataSettingViewModel(setting);
            dialog.OthersMeasuredDataSettingViewModel.IsAutoGroupChangingActive = true;
            dialog.OthersMeasuredDataSettingViewModel.ChangingGroupCount = 5;

            dialog.SaveCommand.Execute(null);

            Assert.True(dialog.IsSaved);
            Assert.True(setting.AutoGroupChangingParameters.IsActive);
            Assert.Equal(5, setting.AutoGroupChangingParameters.ChangingGroupCount);
        }
    }
}
