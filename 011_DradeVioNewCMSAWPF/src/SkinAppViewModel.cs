using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.NewCMSA.Core;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// View model of the main screen: the app model, the data list and the graph area over one
    /// data collection, and the documents it opens.
    /// </summary>
    public class SkinAppViewModel : BindableBase
    {
        /// <summary>
        /// Builds the app model from the plug-ins and settings, and the list and graph area over an
        /// empty data collection with the document settings.
        /// </summary>
        public SkinAppViewModel(SensorPluginCollection sensorPlugins, IWaiterFactory waiterFactory, AppSetting setting)
        {
            SkinAppModel = new SkinAppModel(sensorPlugins, waiterFactory, setting);
            DocumentSetting documentSetting = SkinAppModel.DocumentSetting;
            SkinDataCollection collection = new SkinDataCollection();
            DisplayedSDataListVM = new DisplayedSkinDataListViewModel(
                collection,
                documentSetting.ListItemCollectionDocHistory.ActiveColumnSkinList,
                documentSetting.ObservationConditionDocHistory,
                documentSetting.InstrumentMeasurementParametersDocHistory.OutlinerCalculator,
                setting.ValidValuesExtractor,
                waiterFactory,
                documentSetting.MeasuredDataDocSetting.AutoNamingSettings);
            SkinDataDetailDisplayAreaVM = new SkinDataDetailDisplayAreaViewModel(setting, collection);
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
        /// The groups of the open document; null until a document is loaded.
        /// </summary>
        public GroupCollection GroupCollection { get; private set; }

        /// <summary>
        /// Ends the application (set by the main window).
        /// </summary>
        public Action ExitAppAction { get; set; }

        /// <summary>
        /// Shows the observation condition dialog and returns the condition chosen there (set by
        /// the main window).
        /// </summary>
        public Func<ObservationConditionItem, ObservationConditionItem> ChangeObsConSetting { get; set; }

        /// <summary>
        /// Opens a document: its settings become the document settings, and the data of its
        /// selected group is listed. A document that can't be read or applied is reported through
        /// the app model's message request and changes nothing.
        /// </summary>
        public void LoadDocument(string documentPath)
        {
            try
            {
                Document document = SkinAppModel.ReadDocument(documentPath);
                if (document == null)
                {
                    return;
                }
                SkinAppModel.UpdateDocumentSetting(document);
                GroupCollection = document.DocumentGroupCollection;
                DisplayedSDataListVM.UpdateSkinDataCollection(GroupCollection.SelectedGroupItem?.DataCollection ?? new SkinDataCollection());
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                SkinAppModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(
                    TheGlobalization.Default.T((IDString)ex.Message),
                    TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR")));
            }
        }

        /// <summary>
        /// Asks whether the open document may be closed; false keeps it open.
        /// </summary>
        public bool ConfirmDiscardDocument()
        {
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
            if (SkinAppModel.IsConnected)
            {
                SkinAppModel.Disconnect();
            }
        }
    }
}
