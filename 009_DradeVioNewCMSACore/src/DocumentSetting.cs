/*
 * Holds the per-document copy of the settings the application uses at run time, and passes some
 * changes from two of its child objects on as its own PropertyChanged events. It can be seeded
 * from an AppSetting, taking the app-level history for columns, observation, instrument and graph
 * settings and creating new measured-data, directory and auto-save objects. The skin list and
 * directory setters move a change handler from the old object to the new one, so listeners on
 * DocumentSetting hear of changes inside those objects without binding to them directly.
 */
using DradeVio.Welrevel.Libs.Core;
using Prism.Mvvm;
using System.ComponentModel;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// ドキュメントごとに保持する設定
    /// アプリ起動中の設定と同じものを保持します
    /// </summary>
    public class DocumentSetting : BindableBase
    {
        private ObservationConditionItem _observationConditionItem;
        private SkinListItemCollection _listItemCollection;
        private InstrumentMeasurementParameters _instrumentMeasurementParameters;
        private GraphSettingParameters _graphSettingParameters;
        private MeasuredDataSetting _measuredDataDocSetting;
        private AutoSaveSettingCondition _autoSaveSettingCondition;
        private CurrentDocumentDirectory _currentDocumentDirectory;
        private ColumnsWidthDictionary _columnsWidthDocHistory;

        /// <summary>
        /// ColumnsWidthDocHistory is set by neither constructor and stays null until assigned;
        /// LanguageSetting starts at the enum's default value.
        /// </summary>
        public DocumentSetting(AppSetting appSetting) : this(appSetting.ListItemCollectionAppHistory, appSetting.ObservationConditionAppHistory,
            appSetting.InstrumentMeasurementParametersAppHistory, appSetting.GraphSettingParametersAppHistory,
            new MeasuredDataSetting(appSetting.ValidValuesExtractor), new CurrentDocumentDirectory(appSetting.FolderPath),
            new AutoSaveSettingCondition())
        { }
        public DocumentSetting(SkinListItemCollection listItemCollection, ObservationConditionItem obsCon, InstrumentMeasurementParameters condition,
            GraphSettingParameters graphSetting, MeasuredDataSetting measuredDataSetting, CurrentDocumentDirectory currentDocumentDirectory,
            AutoSaveSettingCondition autoSaveSettingCondition)
        {
            // Assignment goes through the property setters, so the handlers on the skin list and
            // directory are attached here, and both arguments must be non-null.
            ListItemCollectionDocHistory = listItemCollection;
            ObservationConditionDocHistory = obsCon;
            InstrumentMeasurementParametersDocHistory = condition;
            GraphSettingParametersDocHistory = graphSetting;
            MeasuredDataDocSetting = measuredDataSetting;
            CurrentDocumentDirectory = currentDocumentDirectory;
            AutoSaveSettingCondition = autoSaveSettingCondition;
        }
        
        /// <summary>
        /// DocHistory中の測定条件
        /// </summary>
        public ObservationConditionItem ObservationConditionDocHistory
        {
            get { return _observationConditionItem; }
            set { SetProperty(ref _observationConditionItem, value); }
        }
        /// <summary>
        /// 現在DocHistoryで使っているカラム
        /// </summary>
        public SkinListItemCollection ListItemCollectionDocHistory
        {
            get
            {
                return _listItemCollection;
            }
            set
            {
                // 現在DocHistoryで使っているカラムが変更されたら、バインディングをすることなくDocumentに反映する仕組み
                if (_listItemCollection != null)
                {
                    // Detaching first stops a replaced collection from still passing on its
                    // events; when the same instance is assigned again, the handler is removed and
                    // added back, so it stays attached exactly once.
                    _listItemCollection.PropertyChanged -= _listItemCollection_PropertyChanged;
                }

                SetProperty(ref _listItemCollection, value);
                // Runs even when SetProperty found no change; a null value throws here because the
                // handler is attached to it.
                _listItemCollection.PropertyChanged += _listItemCollection_PropertyChanged;
            }
        }

        private void _listItemCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the active-column change is passed on, raised under the inner name
            // ActiveColumnSkinList rather than ListItemCollectionDocHistory, so listeners must
            // watch for that name.
            if (e.PropertyName == nameof(SkinListItemCollection.ActiveColumnSkinList))
            {
                RaisePropertyChanged(nameof(SkinListItemCollection.ActiveColumnSkinList));
            }
        }

        /// <summary>
        /// DocHistoryで使っている計測器条件
        /// </summary>
        public InstrumentMeasurementParameters InstrumentMeasurementParametersDocHistory
        {
            get { return _instrumentMeasurementParameters; }
            set { SetProperty(ref _instrumentMeasurementParameters, value); }
        }
        /// <summary>
        /// DocHistoryで使うグラフ表示
        /// </summary>
        public GraphSettingParameters GraphSettingParametersDocHistory
        {
            get { return _graphSettingParameters; }
            set { SetProperty(ref _graphSettingParameters, value); }
        }
        /// <summary>
        /// DocHistoryで使う測定データ表示設定
        /// </summary>
        public MeasuredDataSetting MeasuredDataDocSetting
        {
            get { return _measuredDataDocSetting; }
            set { SetProperty(ref _measuredDataDocSetting, value); }
        }
        /// <summary>
        /// DocHistoryで使っている言語設定
        /// </summary>
        public LanguageSettingEnum LanguageSetting { get; set; }
        /// <summary>
        /// 現在使われているパス
        /// </summary>
        public CurrentDocumentDirectory CurrentDocumentDirectory
        {
            get { return _currentDocumentDirectory; }
            set
            {
                if (_currentDocumentDirectory != null)
                {
                    _currentDocumentDirectory.PropertyChanged -= _currentDocumentDirectory_PropertyChanged;
                }

                SetProperty(ref _currentDocumentDirectory, value);
                // As with the skin list, the handler is attached again on every set, and the value
                // must be non-null.
                _currentDocumentDirectory.PropertyChanged += _currentDocumentDirectory_PropertyChanged;
            }
        }

        private void _currentDocumentDirectory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to FileName or DocumentFolderPath is announced as a change of the whole
            // CurrentDocumentDirectory property; other directory property changes are ignored.
            if (e.PropertyName == nameof(CurrentDocumentDirectory.FileName) || e.PropertyName == nameof(CurrentDocumentDirectory.DocumentFolderPath))
            {
                RaisePropertyChanged(nameof(CurrentDocumentDirectory));
            }
        }

        /// <summary>
        /// DocHistoryで使っている自動保存設定
        /// </summary>
        public AutoSaveSettingCondition AutoSaveSettingCondition
        {
            get { return _autoSaveSettingCondition; }
            set { SetProperty(ref _autoSaveSettingCondition, value); }
        }
        /// <summary>
        /// DocHistoryのカラム幅を保持するディクショナリ
        /// </summary>
        public ColumnsWidthDictionary ColumnsWidthDocHistory
        {
            get { return _columnsWidthDocHistory; }
            set { SetProperty(ref _columnsWidthDocHistory, value); }
        }
    }
}
