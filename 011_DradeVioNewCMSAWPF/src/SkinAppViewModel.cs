/*
 * Coordinates the main screen. The constructor builds the app model, the data list, the graph area
 * and the footer, creates the dialog requests and the menu commands, hooks the model's measurement
 * and connection callbacks, and shows a new document. Every document that appears (new, opened or
 * loaded) goes through ShowDocument, which moves the group event handlers from the old
 * GroupCollection to the new one and refreshes the columns, footer and selected group from the app
 * model's DocumentSetting. Dialogs are raised through interaction requests, and their results are
 * applied only when the request reports completion. Caught model errors are shown as translated
 * messages through the app model's message request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.Requests;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// View model of the main screen: the app model, the data list and the graph area over the
    /// selected group of the open document, the footer and tool bar, and the commands of the menus.
    /// </summary>
    public class SkinAppViewModel : BindableBase
    {
        /// <summary>
        /// Kept for the group collections that CreateGroupCollection makes after construction, when
        /// New is chosen.
        /// </summary>
        private readonly IWaiterFactory _waiterFactory;
        /// <summary>
        /// Backing field of GroupCollection. It is null until the constructor's first ShowDocument,
        /// which is why ShowDocument checks it before removing handlers.
        /// </summary>
        private GroupCollection _groupCollection;

        /// <summary>
        /// Builds the app model from the plug-ins and settings, the list, graph area and footer
        /// with the document settings, the commands, and a new document.
        /// </summary>
        public SkinAppViewModel(SensorPluginCollection sensorPlugins, IWaiterFactory waiterFactory, AppSetting setting)
        {
            _waiterFactory = waiterFactory;
            SkinAppModel = new SkinAppModel(sensorPlugins, waiterFactory, setting);
            // The list and footer are built from the document settings as they stand now; later
            // changes reach them through ShowDocument and the setting methods, not through these
            // constructor arguments.
            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            // The list and the graph area start on one shared empty collection, until
            // ShowSelectedGroup points both at the selected group's collection.
            SkinDataCollection collection = new SkinDataCollection();
            DisplayedSDataListVM = new DisplayedSkinDataListViewModel(
                collection,
                documentSetting.ListItemCollectionDocHistory.GetAllActiveSkinList(documentSetting.ObservationConditionDocHistory),
                documentSetting.ObservationConditionDocHistory,
                documentSetting.InstrumentMeasurementParametersDocHistory.OutlinerCalculator,
                setting.ValidValuesExtractor,
                waiterFactory,
                documentSetting.MeasuredDataDocSetting.AutoNamingSettings);
            SkinDataDetailDisplayAreaVM = new SkinDataDetailDisplayAreaViewModel(setting, collection);
            FooterVM = new FooterViewModel(
                documentSetting.ObservationConditionDocHistory,
                documentSetting.InstrumentMeasurementParametersDocHistory.MeasurementArea,
                documentSetting.InstrumentMeasurementParametersDocHistory.OutlinerCalculator);

            // Each request is raised by a method below and answered by the view, which fills the
            // request object; the caller reads the results back from that same object after Raise
            // returns.
            OpenCMSADocumentRequest = new WelrevelInteractionRequest<OpenCMSADocumentRequest>();
            LanguageSettingRequest = new WelrevelInteractionRequest<LanguageSettingRequest>();
            VersionInfoRequest = new WelrevelInteractionRequest<VersionInfoRequest>();
            ListItemsRequest = new WelrevelInteractionRequest<ListItemsRequest>();
            MeasuredDataSettingDialogRequest = new WelrevelInteractionRequest<MeasuredDataSettingDialogRequest>();
            MeasurementConditionSettingRequest = new WelrevelInteractionRequest<MeasurementConditionSettingRequest>();
            DataPropertyRequest = new WelrevelInteractionRequest<DataPropertyRequest>();

            NewDocumentCommand = new DelegateCommand(NewDocument);
            OpenDocumentCommand = new DelegateCommand(OpenDocument);
            SaveDocumentCommand = new DelegateCommand(SaveDocument);
            SaveDocumentAsCommand = new DelegateCommand(SaveDocumentAs);
            ExportCSVCommand = new DelegateCommand(ExportSelectedGroupAsCSV);
            ExportMeasuredImagesCommand = new DelegateCommand(ExportSelectedGroupImages);
            PrintCommand = new DelegateCommand(Print);
            ExitCommand = new DelegateCommand(() => ExitAppAction?.Invoke());
            ConnectCommand = new DelegateCommand(Connect);
            // These commands are enabled only while the instrument is connected;
            // ObservesCanExecute re-evaluates them when the app model raises PropertyChanged for
            // IsConnected.
            DisconnectCommand = new DelegateCommand(ForceDisconnect).ObservesCanExecute(() => SkinAppModel.IsConnected);
            CalibrationCommand = new DelegateCommand(() => SkinAppModel.Calibration()).ObservesCanExecute(() => SkinAppModel.IsConnected);
            MeasurementConditionSettingCommand = new DelegateCommand(SetMeasurementCondition);
            MeasureCommand = new DelegateCommand(Measure).ObservesCanExecute(() => SkinAppModel.IsConnected);
            RemoteMeasurementCommand = new DelegateCommand(SkinAppModel.StartTriggerMode).ObservesCanExecute(() => SkinAppModel.IsConnected);
            MeasuredDataSettingCommand = new DelegateCommand(SetMeasuredData);
            AddGroupCommand = new DelegateCommand(AddGroup);
            // Both lambdas read GroupCollection when they run, so they act on the document shown
            // at that moment, not on the one present at construction.
            EditGroupNameCommand = new DelegateCommand(() => GroupCollection.EditGroupNameImp());
            DeleteGroupCommand = new DelegateCommand(() => GroupCollection.SelectedGroupItem.DeleteGroupCommand.Execute());
            ObservationConditionSettingCommand = new DelegateCommand(ChangeObservationCondition);
            ListItemsSettingCommand = new DelegateCommand(SetListItems);
            LanguageSettingCommand = new DelegateCommand(SetLanguage);
            VersionInfoCommand = new DelegateCommand(() => VersionInfoRequest.Raise(new VersionInfoRequest(SkinAppModel.AppSetting.LanguageSetting)));
            // The tool bar holds eight of the commands in three groups split by two lines; every
            // other command is reached only through its bound ICommand property.
            ToolBarItems = new List<ToolBarCommandItem>
            {
                ToolBarCommandItem.CreateToolBarItem(NewDocumentCommand, "", "New", "New", "", true),
                ToolBarCommandItem.CreateToolBarItem(OpenDocumentCommand, "", "Open", "Open", "", true),
                ToolBarCommandItem.CreateToolBarItem(SaveDocumentCommand, "", "Save", "Save", "", true),
                ToolBarCommandItem.CreateToolBarSplitLine(),
                ToolBarCommandItem.CreateToolBarItem(ConnectCommand, "", "Connect", "Connect", "", true),
                ToolBarCommandItem.CreateToolBarItem(CalibrationCommand, "", "Calibrate", "Calibrate", "", true),
                ToolBarCommandItem.CreateToolBarItem(MeasureCommand, "", "Measure", "Measure", "", true),
                ToolBarCommandItem.CreateToolBarSplitLine(),
                ToolBarCommandItem.CreateToolBarItem(ExportCSVCommand, "", "Export CSV", "Export CSV", "", true),
                ToolBarCommandItem.CreateToolBarItem(PrintCommand, "", "Print", "Print", "", true),
            };

            // Readings the model reports through OnMeasured take the same path as the Measure
            // command. Measurement errors arrive as exceptions, and their message is shown as a
            // string ID.
            SkinAppModel.OnMeasured = AddMeasuredData;
            SkinAppModel.OnMeasuredError = e => ShowError(e.Message);
            // Only a change of IsConnected refreshes the footer's sensor info; other property
            // changes are ignored here.
            SkinAppModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(SkinAppModel.IsConnected))
                {
                    FooterVM.UpdateSensorInfo(SkinAppModel.GetSensorInfo());
                }
            };
            // A request from the list for the data property dialog opens it on the row selected at
            // that moment.
            DisplayedSDataListVM.DataPropertyInvoked += (s, e) => ShowDataProperty();
            // The screen starts on a new document. CreateGroupCollection marks it as new, so the
            // first Save asks for a file name.
            ShowDocument(CreateGroupCollection());
        }

        /// <summary>
        /// The app model: instrument, settings and documents.
        /// </summary>
        public SkinAppModel SkinAppModel { get; }

        /// <summary>
        /// The measured data list.
        /// </summary>
        public DisplayedSkinDataListViewModel DisplayedSDataListVM { get; }

        /// <summary>
        /// The graph and detail area.
        /// </summary>
        public SkinDataDetailDisplayAreaViewModel SkinDataDetailDisplayAreaVM { get; }

        /// <summary>
        /// The status bar: instrument, observation condition, measurement area and outlier setting.
        /// </summary>
        public FooterViewModel FooterVM { get; }

        /// <summary>
        /// The tool bar's buttons and split lines.
        /// </summary>
        public IList<ToolBarCommandItem> ToolBarItems { get; }

        /// <summary>
        /// The groups of the open document.
        /// </summary>
        public GroupCollection GroupCollection
        {
            get => _groupCollection;
            private set => SetProperty(ref _groupCollection, value);
        }

        /// <summary>
        /// Ends the application (set by the main window).
        /// </summary>
        public Action ExitAppAction { get; set; }

        /// <summary>
        /// Shows the observation condition dialog and returns the condition chosen there (set by
        /// the main window).
        /// </summary>
        public Func<ObservationConditionItem, ObservationConditionItem> ChangeObsConSetting { get; set; }

        public WelrevelInteractionRequest<OpenCMSADocumentRequest> OpenCMSADocumentRequest { get; }
        public WelrevelInteractionRequest<LanguageSettingRequest> LanguageSettingRequest { get; }
        public WelrevelInteractionRequest<VersionInfoRequest> VersionInfoRequest { get; }
        public WelrevelInteractionRequest<ListItemsRequest> ListItemsRequest { get; }
        public WelrevelInteractionRequest<MeasuredDataSettingDialogRequest> MeasuredDataSettingDialogRequest { get; }
        public WelrevelInteractionRequest<MeasurementConditionSettingRequest> MeasurementConditionSettingRequest { get; }
        public WelrevelInteractionRequest<DataPropertyRequest> DataPropertyRequest { get; }

        public ICommand NewDocumentCommand { get; }
        public ICommand OpenDocumentCommand { get; }
        public ICommand SaveDocumentCommand { get; }
        public ICommand SaveDocumentAsCommand { get; }
        public ICommand ExportCSVCommand { get; }
        public ICommand ExportMeasuredImagesCommand { get; }
        public ICommand PrintCommand { get; }
        public ICommand ExitCommand { get; }
        public ICommand ConnectCommand { get; }
        public ICommand DisconnectCommand { get; }
        public ICommand CalibrationCommand { get; }
        public ICommand MeasurementConditionSettingCommand { get; }
        public ICommand MeasureCommand { get; }
        public ICommand RemoteMeasurementCommand { get; }
        public ICommand MeasuredDataSettingCommand { get; }
        public ICommand AddGroupCommand { get; }
        public ICommand EditGroupNameCommand { get; }
        public ICommand DeleteGroupCommand { get; }
        public ICommand ObservationConditionSettingCommand { get; }
        public ICommand ListItemsSettingCommand { get; }
        public ICommand LanguageSettingCommand { get; }
        public ICommand VersionInfoCommand { get; }

        /// <summary>
        /// Opens a document (a legacy <c>.mln</c> one through the app model's legacy reader): its
        /// settings become the document settings, and its groups are shown. A document that can't
        /// be read or applied is reported through the app model's message request and changes
        /// nothing.
        /// </summary>
        public void LoadDocument(string documentPath)
        {
            try
            {
                // The extension, compared case-insensitively, picks the reader: "a.MLN" goes to
                // LoadLegacyDocument, while "a.mln2" (extension ".mln2") or any other extension
                // goes to ReadDocument.
                Document document = string.Equals(Path.GetExtension(documentPath), ".mln", StringComparison.OrdinalIgnoreCase)
                    ? SkinAppModel.LoadLegacyDocument(documentPath)
                    : SkinAppModel.ReadDocument(documentPath);
                // With no document, the settings and the shown groups stay as they were.
                if (document == null)
                {
                    return;
                }
                // The settings are applied before ShowDocument, which reads the columns, footer
                // and outlier values from them. Clearing IsNewDocument lets a later Save write
                // straight to this file without asking for a name.
                SkinAppModel.UpdateDocumentSetting(document);
                SkinAppModel.DocumentSetting.CurrentDocumentDirectory.IsNewDocument = false;
                ShowDocument(document.DocumentGroupCollection);
            }
            catch (Exception ex)
            {
                // Any exception is logged in full, and its message goes to ShowError, which looks
                // it up as a string ID.
                TheLogger.Error(ex.ToString());
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Asks whether the open document may be closed; false keeps it open.
        /// </summary>
        public bool ConfirmDiscardDocument()
        {
            // A Yes/No confirmation with No as the default button; only an explicit No keeps the
            // document.
            MessageWindowRequest request = MessageWindowRequest.Confirmation(
                TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_APPVIEWMODEL_DISCARD_DOC_MSG"),
                TheGlobalization.Default.T((IDString)"IDS_COMMON_CONFIRMATION"),
                WelrevelStandardButton.YesNo,
                WelrevelStandardButton.No);
            SkinAppModel.MyMessageWindowRequest.Raise(request);
            // With no window to answer, the request keeps no result and the document may go.
            return request.ButtonResult != WelrevelStandardButton.No;
        }

        /// <summary>
        /// Disconnects the instrument, whatever it is doing.
        /// </summary>
        public void ForceDisconnect()
        {
            // When nothing is connected, the call does nothing, so the command needs no enabled
            // check of its own.
            if (SkinAppModel.IsConnected)
            {
                SkinAppModel.Disconnect();
            }
        }

        /// <summary>
        /// A new document: the settings start again from the app settings, with one empty group.
        /// </summary>
        private void NewDocument()
        {
            if (!ConfirmDiscardDocument())
            {
                return;
            }
            // The settings are reset from the app settings before the collection is made, because
            // CreateGroupCollection reads the group change parameters and the observation
            // condition from them.
            SkinAppModel.RefreshDocumentSetting();
            ShowDocument(CreateGroupCollection());
        }

        private GroupCollection CreateGroupCollection()
        {
            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            // The document is marked as new here, so both the constructor and New make the next
            // Save ask for a name.
            documentSetting.CurrentDocumentDirectory.IsNewDocument = true;
            return new GroupCollection(null, 1, documentSetting.MeasuredDataDocSetting.AutoGroupChangingParameters,
                documentSetting.ObservationConditionDocHistory, _waiterFactory);
        }

        private void OpenDocument()
        {
            if (!ConfirmDiscardDocument())
            {
                return;
            }
            // The dialog offers .mln2 and legacy .mln files and starts in the folder kept in the
            // app settings.
            var request = new OpenCMSADocumentRequest
            {
                FileDialogFilter = new List<string> { "(.mln2)|*.mln2", "(.mln)|*.mln" },
                FileDialogInitialDirectory = SkinAppModel.AppSetting.FolderPath,
            };
            OpenCMSADocumentRequest.Raise(request);
            // An empty name means the dialog was cancelled.
            if (!string.IsNullOrEmpty(request.FileDialogFileName))
            {
                LoadDocument(request.FileDialogFileName);
            }
        }

        /// <summary>
        /// Saves under the document's name; a new or read-only document asks for a name first.
        /// </summary>
        private void SaveDocument()
        {
            CurrentDocumentDirectory directory = SkinAppModel.DocumentSetting.CurrentDocumentDirectory;
            // A new document has no file yet and a read-only file can't be overwritten, so both
            // cases go through Save As.
            if (directory.IsNewDocument || directory.IsReadOnlyFileAttributes())
            {
                SaveDocumentAs();
            }
            else
            {
                WriteDocument();
            }
        }

        private void SaveDocumentAs()
        {
            // Nothing is written when no new name was set.
            if (SkinAppModel.TrySettingNewDocumentName())
            {
                WriteDocument();
            }
        }

        private void WriteDocument()
        {
            try
            {
                // If the view has set the callback, the list first copies its current column
                // widths into ColumnWidth, so the widths saved with the document match the screen.
                DisplayedSDataListVM.UpdateColumnsWidth?.Invoke();
                SkinAppModel.SaveDocumentImp(GroupCollection, DisplayedSDataListVM.ColumnWidth);
                // The flag is cleared only after a successful write. A WelrevelRuntimeException is
                // shown and leaves the flag as it was; any other exception propagates to the
                // caller.
                SkinAppModel.DocumentSetting.CurrentDocumentDirectory.IsNewDocument = false;
            }
            catch (WelrevelRuntimeException ex)
            {
                ShowError(ex.Message);
            }
        }

        private void ExportSelectedGroupAsCSV()
        {
            // The export starts in the folder from the app settings and reports the folder it
            // wrote to, which then becomes the next starting folder.
            GroupCollection.ExportSelectedGroupAsCSV(SkinAppModel.AppSetting.FolderPath, out string folderPath);
            UpdateFolderPath(folderPath);
        }

        private void ExportSelectedGroupImages()
        {
            GroupCollection.ExportSelectedGroupImagesAsZip(SkinAppModel.AppSetting.FolderPath, out string folderPath);
            UpdateFolderPath(folderPath);
        }

        private void UpdateFolderPath(string folderPath)
        {
            // An empty folder means nothing was written.
            if (!string.IsNullOrEmpty(folderPath))
            {
                SkinAppModel.AppSetting.UpdateFolderPath(folderPath);
            }
        }

        /// <summary>
        /// Prints the data list and the graphs (A4 landscape with the canvas' 20 margins).
        /// </summary>
        private void Print()
        {
            // The list is printed first, then the graphs, as two separate print calls.
            DisplayedSDataListVM.DataListPrint(true, PaperKindEnum.A4, 20, 20, 20, 20);
            SkinDataDetailDisplayAreaVM.DataListPrint();
        }

        private void Connect()
        {
            try
            {
                SkinAppModel.Connect();
            }
            catch (WelrevelRuntimeException)
            {
                // Already reported and disconnected by the app model.
            }
        }

        private void Measure()
        {
            try
            {
                // Reads the connected sensor and adds the result through AddMeasuredData, which
                // shows its own errors; a WelrevelRuntimeException from reading is shown here.
                AddMeasuredData(SkinAppModel.GetMeasuredData(SkinAppModel.ConnectedSensor));
            }
            catch (WelrevelRuntimeException ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// A reading becomes measured skin data in the selected group (after the automatic group
        /// change, if it is due), and the group is shown again.
        /// </summary>
        private void AddMeasuredData(MeasuredData measuredData)
        {
            try
            {
                // On a null result nothing is added and nothing is redrawn.
                RealSkinData data = SkinAppModel.CreateSkinDataFromMeasuredData(measuredData);
                if (data == null)
                {
                    return;
                }
                // The automatic group change runs before the data is added, so a reading that
                // triggers it lands in the newly selected group; the list and graphs are then
                // refreshed.
                GroupCollection.SwitchSelectedGroupIfNeed();
                GroupCollection.SelectedGroupItem.DataCollection.AddMeasuredSkinData(data);
                ShowSelectedGroup();
            }
            catch (WelrevelRuntimeException ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Asks for the measurement parameters; once the dialog completes they are written to the
        /// instrument (if one is connected) and become the document's.
        /// </summary>
        private void SetMeasurementCondition()
        {
            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            InstrumentMeasurementParameters parameters = documentSetting.InstrumentMeasurementParametersDocHistory;
            // The current instrument condition is passed only while an instrument is connected;
            // otherwise the dialog gets null.
            var request = new MeasurementConditionSettingRequest(
                parameters,
                SkinAppModel.IsConnected ? InstrumentMeasurementSettingFactory.ConvertToSensorMeasurementCondition(SkinAppModel.Plugin, parameters) : null,
                SkinAppModel.Plugin,
                SkinAppModel.ConnectedSensor);
            MeasurementConditionSettingRequest.Raise(request);
            // The forced disconnect is checked before IsCompleted, so it also happens when the
            // dialog was cancelled.
            if (request.ForceDisconnect)
            {
                SkinAppModel.DisconnectIrregularly();
            }
            if (!request.IsCompleted)
            {
                return;
            }
            parameters = request.InstrumentMeasurementParameters;
            if (SkinAppModel.IsConnected)
            {
                // With an instrument connected, the parameters are loaded into it and the ones it
                // returns are kept; if loading fails, the document keeps its old parameters and
                // the screen is not touched.
                parameters = SkinAppModel.LoadMeasurementParameters(parameters, out bool result);
                if (!result)
                {
                    return;
                }
            }
            // The document's parameters are replaced, then the list's outlier calculation and the
            // footer's area and outlier text are brought in line with them.
            documentSetting.InstrumentMeasurementParametersDocHistory = parameters;
            DisplayedSDataListVM.UpdateOutlinerCalculator(parameters.OutlinerCalculator);
            FooterVM.UpdateMeasurementArea(parameters.MeasurementArea);
            FooterVM.UpdateOutlierSetting(parameters.OutlinerCalculator);
        }

        private void SetMeasuredData()
        {
            var request = new MeasuredDataSettingDialogRequest(SkinAppModel.DocumentSetting.MeasuredDataDocSetting);
            MeasuredDataSettingDialogRequest.Raise(request);
            if (request.IsComplete)
            {
                // The whole setting replaces the document's, and two of its parts are also handed
                // to objects that hold their own references: the group collection gets the group
                // change parameters and the list gets the valid value extractor.
                SkinAppModel.DocumentSetting.MeasuredDataDocSetting = request.MeasuredDataSetting;
                GroupCollection.AutoGroupChangingParameters = request.MeasuredDataSetting.AutoGroupChangingParameters;
                DisplayedSDataListVM.ValidValuesExtractor = request.MeasuredDataSetting.ValidValuesExtractor;
            }
        }

        private void AddGroup()
        {
            try
            {
                // Adding a group can fail with a WelrevelRuntimeException, whose message is shown.
                GroupCollection.AddGroup();
            }
            catch (WelrevelRuntimeException ex)
            {
                ShowError(ex.Message);
            }
        }

        private void ChangeObservationCondition()
        {
            // The main window's dialog gets the current condition. A null result, including when
            // no handler is set, changes nothing.
            ObservationConditionItem condition = ChangeObsConSetting?.Invoke(SkinAppModel.DocumentSetting.ObservationConditionDocHistory);
            if (condition == null)
            {
                return;
            }
            // The new condition goes to the document, the groups and the footer, and the columns
            // are rebuilt, since GetAllActiveSkinList takes the condition to pick the active
            // items.
            SkinAppModel.DocumentSetting.ObservationConditionDocHistory = condition;
            GroupCollection.ObservationConditionItem = condition;
            FooterVM.UpdateObservationCondition(condition);
            ShowColumns();
        }

        private void SetListItems()
        {
            var request = new ListItemsRequest(SkinAppModel.DocumentSetting.ListItemCollectionDocHistory);
            ListItemsRequest.Raise(request);
            if (request.IsComplete)
            {
                // The new list items replace the document's, and the columns are rebuilt from them
                // with the current observation condition.
                SkinAppModel.DocumentSetting.ListItemCollectionDocHistory = request.SkinListItemCollection;
                ShowColumns();
            }
        }

        private void SetLanguage()
        {
            var request = new LanguageSettingRequest(SkinAppModel.AppSetting.LanguageSetting);
            LanguageSettingRequest.Raise(request);
            // The dictionaries of the language are loaded at start-up, so the change shows from
            // the next start.
            if (request.IsCompleted)
            {
                SkinAppModel.AppSetting.LanguageSetting = request.LanguageSetting;
                SkinAppModel.AppSetting.SaveAs("");
            }
        }

        private void ShowDataProperty()
        {
            // The dialog gets the selected row's original data, or null when no row is selected.
            // On completion, the list reloads its own collection so that edited values show.
            var request = new DataPropertyRequest(DisplayedSDataListVM.SelectedRowSkinData?.Original);
            DataPropertyRequest.Raise(request);
            if (request.IsComplete)
            {
                DisplayedSDataListVM.UpdateSkinDataCollection(DisplayedSDataListVM.SkinDataCollection);
            }
        }

        /// <summary>
        /// Shows a document's groups with the document settings: the columns, the footer and the
        /// selected group.
        /// </summary>
        private void ShowDocument(GroupCollection groups)
        {
            if (GroupCollection != null)
            {
                // The handlers are taken off the old collection before the new one is set, so a
                // replaced document's events no longer update the screen. GroupNameEdited shares
                // the selection handler so the shown group name is refreshed.
                GroupCollection.SelectedGroupChanged -= GroupCollection_SelectedGroupChanged;
                GroupCollection.GroupNameEdited -= GroupCollection_SelectedGroupChanged;
                GroupCollection.GroupAdded -= GroupCollection_GroupCountChanged;
                GroupCollection.GroupDeleted -= GroupCollection_GroupCountChanged;
                GroupCollection.SelectedGroupExportAsCSV -= GroupCollection_SelectedGroupExportAsCSV;
                GroupCollection.SelectedGroupExportAsMeasuredImages -= GroupCollection_SelectedGroupExportAsMeasuredImages;
            }
            GroupCollection = groups;
            groups.SelectedGroupChanged += GroupCollection_SelectedGroupChanged;
            groups.GroupNameEdited += GroupCollection_SelectedGroupChanged;
            groups.GroupAdded += GroupCollection_GroupCountChanged;
            groups.GroupDeleted += GroupCollection_GroupCountChanged;
            groups.SelectedGroupExportAsCSV += GroupCollection_SelectedGroupExportAsCSV;
            groups.SelectedGroupExportAsMeasuredImages += GroupCollection_SelectedGroupExportAsMeasuredImages;
            // Availability is set now, because the count handlers run only on later adds and
            // deletes.
            groups.UpdateGroupActionAvailability();

            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            InstrumentMeasurementParameters parameters = documentSetting.InstrumentMeasurementParametersDocHistory;
            // A document with no saved widths gets an empty map.
            DisplayedSDataListVM.ColumnWidth = documentSetting.ColumnsWidthDocHistory?.ColumnsWidth ?? new Dictionary<int, double>();
            DisplayedSDataListVM.UpdateOutlinerCalculator(parameters.OutlinerCalculator);
            FooterVM.UpdateObservationCondition(documentSetting.ObservationConditionDocHistory);
            FooterVM.UpdateMeasurementArea(parameters.MeasurementArea);
            FooterVM.UpdateOutlierSetting(parameters.OutlinerCalculator);
            ShowColumns();
            // The selected group is shown last, after the columns and the footer follow the
            // document.
            ShowSelectedGroup();
        }

        /// <summary>
        /// The list's columns: those the document's list-item settings make active, with the
        /// observation condition applied.
        /// </summary>
        private void ShowColumns()
        {
            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            ObservationConditionItem condition = documentSetting.ObservationConditionDocHistory;
            DisplayedSDataListVM.UpdateListItemCollection(documentSetting.ListItemCollectionDocHistory.GetAllActiveSkinList(condition), condition);
        }

        /// <summary>
        /// Lists the selected group's data and hands it to the graph area (the main window
        /// redraws the graphs when the list reports its selected items).
        /// </summary>
        private void ShowSelectedGroup()
        {
            // The list and the graph area both point at the selected group's collection, so data
            // added to it shows in both; SetSelectedItems runs once the data is in place.
            GroupItem group = GroupCollection.SelectedGroupItem;
            DisplayedSDataListVM.CurrentGroupNameText = group.GroupName;
            DisplayedSDataListVM.UpdateSkinDataCollection(group.DataCollection);
            SkinDataDetailDisplayAreaVM.SkinDataCollection = group.DataCollection;
            SkinDataDetailDisplayAreaVM.SetCurrentGroupNameText(group.GroupName);
            DisplayedSDataListVM.SetSelectedItems();
        }

        private void GroupCollection_SelectedGroupChanged(object sender, GroupCollectionEventArgs e)
        {
            ShowSelectedGroup();
        }

        /// <summary>
        /// Adding or deleting a group only updates which group actions are available here.
        /// </summary>
        private void GroupCollection_GroupCountChanged(object sender, GroupCollectionEventArgs e)
        {
            GroupCollection.UpdateGroupActionAvailability();
        }

        /// <summary>
        /// Exports asked for by the group collection itself take the same path as the menu
        /// commands, including the folder update.
        /// </summary>
        private void GroupCollection_SelectedGroupExportAsCSV(object sender, GroupCollectionEventArgs e)
        {
            ExportSelectedGroupAsCSV();
        }

        private void GroupCollection_SelectedGroupExportAsMeasuredImages(object sender, GroupCollectionEventArgs e)
        {
            ExportSelectedGroupImages();
        }

        /// <summary>
        /// The argument is a string ID, not display text. It is translated through the default
        /// globalization and shown with the translated error title; callers also pass exception
        /// messages here.
        /// </summary>
        private void ShowError(string messageId)
        {
            SkinAppModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(
                TheGlobalization.Default.T((IDString)messageId),
                TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR")));
        }
    }
}
