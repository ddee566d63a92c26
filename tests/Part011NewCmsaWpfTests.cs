/*
 * Drives the main window's view model and its models with no window open. Each test builds the
 * view model with a waiter factory that shows nothing, answers the requests it raises as a dialog
 * would, and checks the groups, data list, footer and saved files that result. Instruments are
 * demo sensors put into the model's private fields by reflection, so connect steps run without a
 * port. The constructor pins the thread culture. Tests that change the culture or the global
 * translator restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using DradeVio.NewCMSA.Licensing;
using DradeVio.NewCMSA.WPF;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF;
using Xunit;

namespace CMSA.Tests
{
    // WPF does not run under Mono, so only 011's jobs that need no window run here: the main view
    // model (start-up behind the licence check), the about screen, the activation reminder and the
    // start-up language.
    public class Part011NewCmsaWpfTests
    {
        /// <summary>
        /// Any code that wraps its work in a waiter gets a MemoryStream back, a disposable that
        /// needs no UI.
        /// </summary>
        private sealed class NoWaiter : IWaiterFactory
        {
            public IDisposable CreateInstance() => new MemoryStream();
        }

        public Part011NewCmsaWpfTests()
        {
            // The date naming format of new documents is looked up by the culture name, which is empty here.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// Shared observation condition. Later asserts compare results with Assert.Same, so this
        /// very instance must be what gets applied.
        /// </summary>
        private static readonly ObservationConditionItem D65 = new ObservationConditionItem { Illuminant = IlluminantEnum.D65, Observer = ObserverEnum.Deg10 };

        private static string TempDir()
        {
            // A fresh GUID-named folder on each call keeps tests from seeing each other's
            // documents.
            var dir = Path.Combine(Path.GetTempPath(), "p011_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static SkinAppViewModel MainViewModel(string pluginDir)
        {
            // Each view model gets its own AppSetting and the dummy waiter, so no setting carries
            // over between tests.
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
            // Writes a minimal document directly: one group named Forehead, the default document
            // settings, auto-save on and no stored column widths. Loading it must bring back
            // exactly that one group.
            new Document(setting.ObservationConditionDocHistory, setting.InstrumentMeasurementParametersDocHistory,
                setting.ListItemCollectionDocHistory, groups, new CurrentDocumentDirectory(dir, "doc.mln2"),
                setting.GraphSettingParametersDocHistory, setting.MeasuredDataDocSetting, new AutoSaveSettingCondition(true),
                new ColumnsWidthDictionary(new Dictionary<int, double>())).Save(path);
            var vm = MainViewModel(dir);

            vm.LoadDocument(path);

            Assert.Equal(new[] { "Forehead" }, vm.GroupCollection.FilteredGroupList.Select(g => g.GroupName));
            // Loading must point the data list at the same collection object the selected group
            // holds, not a copy.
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
            // The group collection is captured so the test can check that the failed load kept it
            // instead of replacing it.
            var before = vm.GroupCollection;
            MessageWindowRequest shown = null;
            // The request is caught only to read its level once the load has failed.
            vm.SkinAppModel.MyMessageWindowRequest.Raised += (s, e) => shown = (MessageWindowRequest)e.Request;

            vm.LoadDocument(path);

            Assert.Equal(MessageWindowRequest.MessageLevel.High, shown.Level);
            Assert.Same(before, vm.GroupCollection);
        }

        /// <summary>
        /// No instrument can be connected here (the plug-ins connect through serial ports), so a
        /// demo CM-2600d stands in for the one the user connected, with its plug-in, and the
        /// plug-in's hardware check (a window) passes.
        /// </summary>
        private static ISensor ConnectDemoCM2600d(SkinAppViewModel vm)
        {
            var plugin = new CM2600dPlugin();
            var sensor = plugin.ConnectDemo(SensorMode.Sensor());
            sensor.Status.CalibrationHistories.SetRepository(new CalibrationHistoryRepository());
            sensor.DarkCalibration();
            sensor.WhiteCalibration();
            PutInPlace(vm, sensor, plugin);
            // All arguments are ignored and true is returned, so any step of the check passes.
            vm.SkinAppModel.PerformHardwareCheckFunction = (s, p, c, trigger, step) => true;
            // As connecting does, the document's measurement parameters are written to the instrument.
            vm.SkinAppModel.LoadMeasurementParameters(vm.SkinAppModel.DocumentSetting.InstrumentMeasurementParametersDocHistory, out bool written);
            // written reports whether the parameters reached the sensor. The helper fails at once
            // if they did not, instead of leaving a later assert to fail for an unclear reason.
            Assert.True(written);
            return sensor;
        }

        /// <summary>
        /// Puts the sensor and its plug-in in place of the instrument the user connected.
        /// </summary>
        private static void PutInPlace(SkinAppViewModel vm, ISensor sensor, ISensorPlugin plugin)
        {
            // These field names are looked up by string. Renaming either field makes GetField
            // return null and the helper fail with a NullReferenceException at run time, not at
            // compile time.
            object user = typeof(SkinAppModel).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vm.SkinAppModel);
            user.GetType().GetField("_currentSensor", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(user, sensor);
            // The property is set through PropertyInfo.SetValue, which also works when its setter
            // is not public.
            typeof(SkinAppModel).GetProperty(nameof(SkinAppModel.Plugin)).SetValue(vm.SkinAppModel, plugin);
        }

        /// <summary>
        /// A CM-700d reports the name of the CM-700dU plug-in, whose condition the program has no
        /// setting view model for: the connect ends as for an instrument with no plug-in.
        /// </summary>
        [Fact]
        public void AnInstrumentWithoutMeasurementConditionIsReportedAndDisconnected()
        {
            var vm = MainViewModel(TempDir());
            // The real plug-ins are loaded from the test's output folder and indexed by plug-in
            // id.
            var plugins = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory).Items;
            // The sensor is a demo of one model, while the plug-in put in place has a different
            // id, the one that model reports.
            PutInPlace(vm, plugins[SensorPluginId.CM700d].ConnectDemo(SensorMode.Sensor()), plugins[SensorPluginId.CM700dU]);
            // As connecting does before its post-connect step, the connection status is taken from the instrument.
            typeof(SkinAppModel).GetMethod("UpdateSensorConnectStatus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm.SkinAppModel, null);
            Assert.True(vm.SkinAppModel.IsConnected);
            MessageWindowRequest shown = null;
            vm.SkinAppModel.MyMessageWindowRequest.Raised += (s, e) => shown = (MessageWindowRequest)e.Request;

            vm.SkinAppModel.PostConnectProcess();

            Assert.False(vm.SkinAppModel.IsConnected);
            Assert.Equal(MessageWindowRequest.MessageLevel.High, shown.Level);
        }

        [Fact]
        public void NewDocumentTakesAReadingIntoTheSelectedGroupAndTheDataList()
        {
            var vm = MainViewModel(TempDir());
            // The new document is made before connecting, so connecting writes that document's
            // measurement parameters to the sensor.
            vm.NewDocumentCommand.Execute(null);
            var sensor = ConnectDemoCM2600d(vm);
            var reading = sensor.MeasureByCurrentMeasurementCondition();

            // OnMeasured is how a finished measurement enters the model. It must store the reading
            // in the selected group and update both the list and the detail view models.
            vm.SkinAppModel.OnMeasured(reading);

            var group = vm.GroupCollection.SelectedGroupItem.DataCollection;
            var data = Assert.Single(group.RealSkinDataList);
            // The stored data wraps the reading object itself, not a copy.
            Assert.Same(reading, data.MeasData);
            Assert.Equal("CM-2600d", data.SensorName);
            Assert.Contains(vm.DisplayedSDataListVM.DispSkinDataList, row => row.Original == data);
            Assert.Same(group, vm.SkinDataDetailDisplayAreaVM.SkinDataCollection);
            // The columns are the document's active list items with the observation condition, colour columns included,
            // and the reading's row shows its colour values: its L* as its one bank (NoTrait) gives it.
            var lightness = Assert.Single(vm.DisplayedSDataListVM.DispHeaderList, column => column.ID == (int)ListItemCode.Lab_L);
            // The expected cell is computed separately by evaluating the reading for the same list
            // item. It is then compared with what the row shows under the column's displayed name.
            var own = Assert.IsType<NumericalEvaluationResult>(new SkinEvaluator(reading).Evaluate(GroupTrait.NoTrait, lightness.OriginalItem));
            Assert.Equal(own.ToDispObject(), vm.DisplayedSDataListVM.DispSkinDataList.Single(row => row.Original == data)[lightness.DisplayedName]);
        }

        [Fact]
        public void SaveAsThenOpenGivesBackTheGroupsReadingsAndCheckStates()
        {
            var dir = TempDir();
            var path = Path.Combine(dir, "skin.mln2");
            var vm = MainViewModel(dir);
            // No new-document command runs, so the view model's starting groups are the ones that
            // get saved.
            var sensor = ConnectDemoCM2600d(vm);
            vm.SkinAppModel.OnMeasured(sensor.MeasureByCurrentMeasurementCondition());
            // The first reading is unchecked so the round trip can show that check states are kept
            // per reading: false in Group1, true in Group2.
            vm.GroupCollection.SelectedGroupItem.DataCollection.RealSkinDataList.Single().IsCheckedData = false;
            // Adding a group also selects it, so the second reading goes into Group2.
            vm.AddGroupCommand.Execute(null);
            vm.SkinAppModel.OnMeasured(sensor.MeasureByCurrentMeasurementCondition());
            // The save dialog is answered by writing the file name onto the request. The command
            // then saves to whatever name the handler leaves there.
            vm.SkinAppModel.SaveFileRequest.Raised += (s, e) => ((SaveFileRequest)e.Request).FileDialogFileName = path;

            vm.SaveDocumentAsCommand.Execute(null);
            // A second view model opens the file, so nothing the first one holds in memory can
            // make the asserts pass.
            var back = MainViewModel(dir);
            back.OpenCMSADocumentRequest.Raised += (s, e) => ((OpenCMSADocumentRequest)e.Request).FileDialogFileName = path;
            back.OpenDocumentCommand.Execute(null);

            Assert.Equal(new[] { "Group1", "Group2" }, back.GroupCollection.FilteredGroupList.Select(g => g.GroupName));
            Assert.Equal(new[] { false, true }, back.GroupCollection.FilteredGroupList.Select(g => g.DataCollection.SkinDataList.Single().IsCheckedData));
            Assert.Equal(path, back.SkinAppModel.DocumentSetting.CurrentDocumentDirectory.GetFullPath());
            // The opened document is saved in place, without asking for a name.
            bool asked = false;
            back.SkinAppModel.SaveFileRequest.Raised += (s, e) => asked = true;
            back.AddGroupCommand.Execute(null);
            back.SaveDocumentCommand.Execute(null);
            Assert.False(asked);
            // Reading the file straight from disk confirms the third group reached it: the two
            // saved earlier plus the one just added.
            Assert.Equal(3, Document.Load(path, new NoWaiter()).DocumentGroupCollection.FilteredGroupList.Count());
        }

        [Fact]
        public void EachRequestCarriesWhatItsDialogNeedsAndTheAnswerIsApplied()
        {
            var vm = MainViewModel(TempDir());
            // Requests that need no answer are collected in the order they are raised. The asserts
            // read them by index: open first, then version info.
            var raised = new List<IWelrevelRequest>();
            SkinMeasurementAreaEnum? areaAsked = null;
            vm.OpenCMSADocumentRequest.Raised += (s, e) => raised.Add(e.Request);
            vm.VersionInfoRequest.Raised += (s, e) => raised.Add(e.Request);
            // Each handler below stands in for its dialog. It builds the dialog's view model from
            // the request, makes a choice, confirms it and copies the result back onto the
            // request.
            vm.LanguageSettingRequest.Raised += (s, e) =>
            {
                var request = (LanguageSettingRequest)e.Request;
                var dialog = new LanguageSettingViewModel(request.LanguageSetting);
                // ja_JP differs from the en_US the version request carries. That request is raised
                // before this one, so the language change is visible afterwards.
                dialog.SelectedLanguage = dialog.Languages.Single(x => x.Value == LanguageSettingEnum.ja_JP);
                dialog.OkCommand.Execute(null);
                request.IsCompleted = dialog.IsCompleted;
                request.LanguageSetting = dialog.SelectedLanguage.Value;
            };
            vm.ListItemsRequest.Raised += (s, e) =>
            {
                var request = (ListItemsRequest)e.Request;
                var dialog = new DisplayedColumnSettingViewModel(request.SkinListItemCollection);
                // The ITA category is an optional column. Checking it must add it to the data list
                // header, as the assert on DispHeaderList expects.
                dialog.OptionalListItems.Single(x => x.DispSkinLiteItem.ID == (int)ListItemCode.ITA_Category).IsChecked = true;
                dialog.CompleteDisplayedColumnSettingCmd.Execute(null);
                request.IsComplete = dialog.IsSave;
                request.SkinListItemCollection = dialog.ListItemCollection;
            };
            vm.MeasuredDataSettingDialogRequest.Raised += (s, e) =>
            {
                var request = (MeasuredDataSettingDialogRequest)e.Request;
                var dialog = new MeasuredDataSettingViewModel(request.MeasuredDataSetting);
                dialog.OthersMeasuredDataSettingViewModel.IsAutoGroupChangingActive = true;
                // Auto group change is switched on with a count of 3. The assert expects the group
                // collection to receive that count.
                dialog.OthersMeasuredDataSettingViewModel.ChangingGroupCount = 3;
                dialog.SaveCommand.Execute(null);
                request.IsComplete = dialog.IsSaved;
                request.MeasuredDataSetting = dialog.MeasuredDataSetting;
            };
            vm.MeasurementConditionSettingRequest.Raised += (s, e) =>
            {
                var request = (MeasurementConditionSettingRequest)e.Request;
                // The area the request arrives with is recorded to show the document's area at
                // that point. The answer replaces it with SAV and keeps the outlier calculator.
                areaAsked = request.InstrumentMeasurementParameters.MeasurementArea;
                request.InstrumentMeasurementParameters = new InstrumentMeasurementParameters(SkinMeasurementAreaEnum.SAV, false, request.InstrumentMeasurementParameters.OutlinerCalculator);
                request.IsCompleted = true;
            };

            vm.DataPropertyRequest.Raised += (s, e) =>
            {
                var request = (DataPropertyRequest)e.Request;
                var dialog = new DataPropertyViewModel(request.RealSkinData) { DataName = "Forehead 1" };
                dialog.CompleteCommand.Execute(null);
                request.IsComplete = dialog.IsComplete;
            };
            ObservationConditionItem shownCondition = null;
            // The observation condition is changed through a function hook, not a request. The
            // hook receives the current condition and returns the one to apply.
            vm.ChangeObsConSetting = condition => { shownCondition = condition; return D65; };
            // One reading gives the data property command an item, and its handler renames that
            // item.
            vm.SkinAppModel.OnMeasured(ConnectDemoCM2600d(vm).MeasureByCurrentMeasurementCondition());

            // The commands run one after another. The asserts then check that each answer reached
            // the settings, the list, the groups and the footer.
            vm.DisplayedSDataListVM.DataPropertyCommand.Execute(null);
            vm.OpenDocumentCommand.Execute(null);
            vm.VersionInfoCommand.Execute(null);
            vm.LanguageSettingCommand.Execute(null);
            vm.ListItemsSettingCommand.Execute(null);
            vm.MeasuredDataSettingCommand.Execute(null);
            vm.MeasurementConditionSettingCommand.Execute(null);
            vm.ObservationConditionSettingCommand.Execute(null);

            Assert.Equal("Forehead 1", vm.GroupCollection.SelectedGroupItem.DataCollection.RealSkinDataList.Single().SkinDataName.DisplayedString);
            var open = (OpenCMSADocumentRequest)raised[0];
            // The filter must contain the document's extension pattern.
            Assert.Contains("(.mln2)|*.mln2", open.FileDialogFilter);
            Assert.Equal(vm.SkinAppModel.AppSetting.FolderPath, open.FileDialogInitialDirectory);
            Assert.Equal(LanguageSettingEnum.en_US, ((VersionInfoRequest)raised[1]).LanguageSetting);
            Assert.Equal(SkinMeasurementAreaEnum.MAV, areaAsked);
            Assert.Equal(LanguageSettingEnum.ja_JP, vm.SkinAppModel.AppSetting.LanguageSetting);
            Assert.Contains(vm.DisplayedSDataListVM.DispHeaderList, column => column.ID == (int)ListItemCode.ITA_Category);
            Assert.Equal(3, vm.GroupCollection.AutoGroupChangingParameters.ChangingGroupCount);
            Assert.Equal(SkinMeasurementAreaEnum.SAV, vm.SkinAppModel.DocumentSetting.InstrumentMeasurementParametersDocHistory.MeasurementArea);
            Assert.Equal(SkinMeasurementAreaEnum.SAV, vm.FooterVM.MeasurementArea);
            // The condition passed to the hook is the one in force before the change, so its
            // observer is still the 2-degree one rather than D65's 10 degrees.
            Assert.Equal(ObserverEnum.Deg2, shownCondition.Observer);
            Assert.Same(D65, vm.DisplayedSDataListVM.ObservationCondition);
            Assert.Same(D65, vm.GroupCollection.ObservationConditionItem);
            Assert.Equal(D65.DispString(), vm.FooterVM.ObservationCondition);
        }

        [Fact]
        public void GroupsAreAddedRenamedAndDeletedAndAnEmptyNameIsRefused()
        {
            var vm = MainViewModel(TempDir());
            // The name the dialog handler tries. It starts empty, so the first rename is refused.
            string newName = "";
            vm.GroupCollection.EditGroupNameRequest.Raised += (s, e) =>
            {
                var request = (EditGroupNameRequest)e.Request;
                var dialog = new EditGroupNameViewModel(request.GroupName) { GroupName = newName };
                // Save runs only when its command allows it. An empty name leaves IsSaved false,
                // and the group keeps its name, as the Group2 assert shows.
                if (dialog.SaveCommand.CanExecute(null))
                {
                    dialog.SaveCommand.Execute(null);
                }
                request.IsCompleted = dialog.IsSaved;
                request.GroupName = dialog.GroupName;
            };
            vm.GroupCollection.MyMessageWindowRequest.Raised += (s, e) =>
            {
                ((MessageWindowRequest)e.Request).ButtonResult = WelrevelStandardButton.Yes;
                e.Callback();
            };

            vm.AddGroupCommand.Execute(null);
            vm.EditGroupNameCommand.Execute(null);
            Assert.Equal("Group2", vm.GroupCollection.SelectedGroupItem.GroupName);
            newName = "Cheek";
            vm.EditGroupNameCommand.Execute(null);
            Assert.Equal(new[] { "Group1", "Cheek" }, vm.GroupCollection.FilteredGroupList.Select(g => g.GroupName));
            Assert.Equal("Cheek", vm.DisplayedSDataListVM.CurrentGroupNameText);
            // Two groups exist, so one may be deleted. Once only one is left, deletion is refused.
            Assert.True(vm.GroupCollection.CanDeleteGroup);

            vm.DeleteGroupCommand.Execute(null);

            Assert.Equal(new[] { "Group1" }, vm.GroupCollection.FilteredGroupList.Select(g => g.GroupName));
            Assert.False(vm.GroupCollection.CanDeleteGroup);
        }

        [Fact]
        public void ReadingsMoveOnToANewGroupAfterTheSetCount()
        {
            var vm = MainViewModel(TempDir());
            vm.MeasuredDataSettingDialogRequest.Raised += (s, e) =>
            {
                var request = (MeasuredDataSettingDialogRequest)e.Request;
                // The handler answers by changing the request's settings directly: auto group
                // change on, with a count of 1.
                request.MeasuredDataSetting.AutoGroupChangingParameters = new AutoGroupChangingParameters(true, 1);
                request.IsComplete = true;
            };
            vm.MeasuredDataSettingCommand.Execute(null);
            var sensor = ConnectDemoCM2600d(vm);

            vm.SkinAppModel.OnMeasured(sensor.MeasureByCurrentMeasurementCondition());
            vm.SkinAppModel.OnMeasured(sensor.MeasureByCurrentMeasurementCondition());

            // With a count of 1, each group takes a single reading. Group1 gets the first reading
            // and Group2 the second, giving counts of 1 and 1 with Group2 selected.
            Assert.Equal(new[] { 1, 1 }, vm.GroupCollection.FilteredGroupList.Select(g => g.DataCollection.DataCount));
            Assert.Equal("Group2", vm.GroupCollection.SelectedGroupItem.GroupName);
            // After the automatic change, the data list must follow the newly selected group's
            // collection.
            Assert.Same(vm.GroupCollection.SelectedGroupItem.DataCollection, vm.DisplayedSDataListVM.SkinDataCollection);
        }

        [Fact]
        public void AboutScreenShowsTheLicenceDisabledWithoutAKey()
        {
            var vm = new VersionInfoViewModel(LanguageSettingEnum.en_US);

            Assert.Equal("IDS_CMSA_WPF_VERSION_VIEW_LICENSE_STATE_DISABLE", vm.LicenseState);
            // With no key there is no licence term, so the term text is empty.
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
            // A fresh service with no key still reports disabled after the reminder is skipped.
            Assert.Equal(NewCMSA_ProductState.DISABLE, CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null).ProductState);
        }

        [Fact]
        public void StartUpLanguageSelectsItsCultureAndAnUnknownCodeChangesNothing()
        {
            // Only CurrentCulture is saved. Both the culture and the UI culture are restored to it
            // afterwards.
            var before = Thread.CurrentThread.CurrentCulture;
            var translator = new CMSATranslator();
            try
            {
                translator.Select(LanguageSettingEnum.ja_JP.ToLanguageCode());
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);

                // An unknown code throws from the culture lookup, and both the translator and the
                // thread keep the earlier selection.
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
                // x:Key lives in the XAML language namespace, so the attribute must be looked up
                // with that namespace.
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                foreach (var dictionary in new[] { "CMSA.Resource", "Resource" })
                    foreach (var entry in XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", $"{languageCode}.{dictionary}.xaml")).Root.Elements())
                        _texts[(string)entry.Attribute(x + "Key")] = entry.Value;
            }

            /// <summary>
            /// The culture is fixed and Select does nothing, because the language is chosen once,
            /// in the constructor.
            /// </summary>
            public CultureInfo CurrentCulture => CultureInfo.InvariantCulture;
            public void Select(string name) { }
            /// <summary>
            /// An id with no entry comes back as the id itself, so a missing text shows as its id
            /// instead of throwing.
            /// </summary>
            public string Translate(IDString id) => _texts.TryGetValue(id.Value, out var text) ? text : id.Value;
        }

        [Fact]
        public void InEveryLanguageTheModelAnInstrumentReportsFindsItsPlugIn()
        {
            // Each model name an instrument reports, mapped to the plug-in id it must resolve to.
            // One name resolves to a plug-in with a different id, as the disconnect test above
            // relies on.
            var reportedNames = new Dictionary<string, int> { { "CM-2600d", SensorPluginId.CM2600d }, { "CM-2500d", SensorPluginId.CM2500d },
                { "CM-2500c", SensorPluginId.CM2500c }, { "CM-2300d", SensorPluginId.CM2300d }, { "CM-700d", SensorPluginId.CM700dU } };
            try
            {
                foreach (LanguageSettingEnum language in Enum.GetValues(typeof(LanguageSettingEnum)))
                {
                    // The translator is swapped before the collection is built, so the lookup
                    // below runs against that language's texts.
                    TheGlobalization.Default.SetTranaslator(new LanguageDictionaries(language.ToLanguageCode()));
                    var plugins = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory);

                    foreach (var name in reportedNames)
                        Assert.Equal(name.Value, plugins.GetSensorPlugin(name.Key)?.PluginId);
                }
            }
            finally
            {
                // The global translator is cleared even when an assert fails, so later tests do
                // not run with the last language still loaded.
                TheGlobalization.Default.ClearTransrator();
            }
        }
    }
}
