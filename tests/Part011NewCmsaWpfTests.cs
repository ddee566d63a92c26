using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Licensing;
using DradeVio.NewCMSA.WPF;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using Xunit;

namespace CMSA.Tests
{
    // WPF does not run under Mono, so only 011's jobs that need no window run here: the main view
    // model (start-up behind the licence check), the about screen, the activation reminder and the
    // start-up language.
    public class Part011NewCmsaWpfTests
    {
        private sealed class NoWaiter : IWaiterFactory
        {
            public IDisposable CreateInstance() => new MemoryStream();
        }

        public Part011NewCmsaWpfTests()
        {
            // The date naming format of new documents is looked up by the culture name, which is empty here.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        private static readonly ObservationConditionItem D65 = new ObservationConditionItem { Illuminant = IlluminantEnum.D65, Observer = ObserverEnum.Deg10 };

        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "p011_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static SkinAppViewModel MainViewModel(string pluginDir)
        {
            return new SkinAppViewModel(new SensorPluginCollection(pluginDir), new NoWaiter(), new AppSetting());
        }

        [Fact]
        public void MainScreenOpensADocumentAndListsItsSelectedGroup()
        {
            var dir = TempDir();
            var setting = new DocumentSetting(new AppSetting());
            var groups = new GroupCollection(null, 1, null, D65, new NoWaiter());
            groups.SelectedGroupItem.GroupName = "Forehead";
            var path = Path.Combine(dir, "doc.mln2");
            new Document(setting.ObservationConditionDocHistory, setting.InstrumentMeasurementParametersDocHistory,
                setting.ListItemCollectionDocHistory, groups, new CurrentDocumentDirectory(dir, "doc.mln2"),
                setting.GraphSettingParametersDocHistory, setting.MeasuredDataDocSetting, new AutoSaveSettingCondition(true),
                new ColumnsWidthDictionary(new Dictionary<int, double>())).Save(path);
            var vm = MainViewModel(dir);

            vm.LoadDocument(path);

            Assert.Equal(new[] { "Forehead" }, vm.GroupCollection.FilteredGroupList.Select(g => g.GroupName));
            Assert.Same(vm.GroupCollection.SelectedGroupItem.DataCollection, vm.DisplayedSDataListVM.SkinDataCollection);
            Assert.Equal(path, vm.SkinAppModel.DocumentSetting.CurrentDocumentDirectory.GetFullPath());
        }

        [Fact]
        public void UnreadableDocumentIsReportedAsAnErrorAndNothingIsOpened()
        {
            var dir = TempDir();
            var path = Path.Combine(dir, "broken.mln2");
            File.WriteAllText(path, "not a document");
            var vm = MainViewModel(dir);
            MessageWindowRequest shown = null;
            vm.SkinAppModel.MyMessageWindowRequest.Raised += (s, e) => shown = (MessageWindowRequest)e.Request;

            vm.LoadDocument(path);

            Assert.Equal(MessageWindowRequest.MessageLevel.High, shown.Level);
            Assert.Null(vm.GroupCollection);
        }

        [Fact]
        public void AboutScreenShowsTheLicenceDisabledWithoutAKey()
        {
            var vm = new VersionInfoViewModel(LanguageSettingEnum.en_US);

            Assert.Equal("IDS_CMSA_WPF_VERSION_VIEW_LICENSE_STATE_DISABLE", vm.LicenseState);
            Assert.Equal(string.Empty, vm.LicenseTerm);
        }

        [Fact]
        public void ActivationReminderClosesOnSkipAndTheProductStaysUnlicensed()
        {
            var vm = new RemindActivationViewModel();
            bool closed = false;
            vm.CloseView += (s, e) => closed = true;

            vm.SkipCommand.Execute(null);

            Assert.True(closed);
            Assert.Equal(NewCMSA_ProductState.DISABLE, CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null).ProductState);
        }

        [Fact]
        public void StartUpLanguageSelectsItsCultureAndAnUnknownCodeChangesNothing()
        {
            var before = Thread.CurrentThread.CurrentCulture;
            var translator = new CMSATranslator();
            try
            {
                translator.Select(LanguageSettingEnum.ja_JP.ToLanguageCode());
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);

                Assert.Throws<CultureNotFoundException>(() => translator.Select("xx-NOWHERE"));
                Assert.Equal("ja-JP", translator.CurrentCulture.Name);
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        /// <summary>What CMSATranslator finds among a language's two dictionaries, read as the XML they are
        /// (WPF resources don't load under Mono); the later dictionary wins, as in the merged resources.</summary>
        private sealed class LanguageDictionaries : ITranslator
        {
            private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

            public LanguageDictionaries(string languageCode)
            {
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                foreach (var dictionary in new[] { "CMSA.Resource", "Resource" })
                    foreach (var entry in XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", $"{languageCode}.{dictionary}.xaml")).Root.Elements())
                        _texts[(string)entry.Attribute(x + "Key")] = entry.Value;
            }

            public CultureInfo CurrentCulture => CultureInfo.InvariantCulture;
            public void Select(string name) { }
            public string Translate(IDString id) => _texts.TryGetValue(id.Value, out var text) ? text : id.Value;
        }

        [Fact]
        public void InEveryLanguageTheModelAnInstrumentReportsFindsItsPlugIn()
        {
            var reportedNames = new Dictionary<string, int> { { "CM-2600d", SensorPluginId.CM2600d }, { "CM-2500d", SensorPluginId.CM2500d },
                { "CM-2500c", SensorPluginId.CM2500c }, { "CM-2300d", SensorPluginId.CM2300d }, { "CM-700d", SensorPluginId.CM700dU } };
            try
            {
                foreach (LanguageSettingEnum language in Enum.GetValues(typeof(LanguageSettingEnum)))
                {
                    TheGlobalization.Default.SetTranaslator(new LanguageDictionaries(language.ToLanguageCode()));
                    var plugins = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory);

                    foreach (var name in reportedNames)
                        Assert.Equal(name.Value, plugins.GetSensorPlugin(name.Key)?.PluginId);
                }
            }
            finally
            {
                TheGlobalization.Default.ClearTransrator();
            }
        }
    }
}
