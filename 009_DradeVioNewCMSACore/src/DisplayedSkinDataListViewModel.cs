/*
 * Presents a SkinDataCollection as a table of display rows. The average row sits at index 0 and
 * the standard-deviation row at index 1, followed by the measured rows numbered from 1. It also
 * tracks the selected row or rows and exposes commands for deleting, copying, pasting, averaging,
 * extracting valid data, deleting images and showing properties. Check-box changes on the
 * underlying data come back through PropertyChanged subscriptions. These rebuild the collection's
 * Evaluations/SelectedEvaluations split, refresh the statistics and replace the two summary rows.
 * The Can… flags are recomputed when the selected row changes, or when a caller invokes the
 * multi-selection rule.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.NewCMSA.Core.Exceptions;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Derives from Prism BindableBase, so each SetProperty call raises PropertyChanged only when
    /// the new value differs from the stored one.
    /// </summary>
    public class DisplayedSkinDataListViewModel : BindableBase
    {
        /// <summary>
        /// UpdateSkinDataCollection assigns this field directly, so swapping the collection there
        /// raises no PropertyChanged for SkinDataCollection.
        /// </summary>
        private SkinDataCollection _skinDataCollection;
        private IEnumerable<SkinListItem> _dispHeaderList;
        private ObservationConditionItem _observationCondition;
        private string _currentGroupNameText;
        private string _observationConditionText;

        /// <summary>
        /// Row layout is fixed: index 0 is the average row, index 1 is the standard-deviation row,
        /// and measured rows follow. UpdateAverageDataAndStandardDeviationData writes to indices 0
        /// and 1 by position.
        /// </summary>
        private ObservableCollection<SkinRowData> _dispSkinDataList;
        private List<SkinRowData> _exportSkinDataList;

        private SkinRowData _selectedRowSkinData;
        private bool _isCheckSelectedRowSkinData;
        /// <summary>
        /// True only while a row's own check box drives UpdateCheckData. In that case the
        /// empty-selection branch inverts IsCheckSelectedRowSkinData instead of copying IsCheckAll
        /// into it.
        /// </summary>
        private bool _isSelectedDataCheckBox;
        private List<SkinRowData> _selectedItems;
        private bool _isCheckAll;
        /// <summary>
        /// Set during the ToggleAllExecute loop so each IsCheckedData change skips the per-row
        /// refresh in Original_PropertyChanged. The refresh then runs once after the loop.
        /// </summary>
        private bool _toggling;
        private bool _canCreateAverage;
        private bool _canValidateExtractedData;
        private OutlierCalculator _outlierCalculator;
        private AppClipboard _appClipboard;
        private IWaiterFactory _waiterFactory;
        private AutoNamingSettings _autoNamingSettings;
        private bool _canPasteData;
        private bool _canShowDataProperty;
        private bool _canDeleteSelectedData;
        private bool _canCopySelectedData;
        private bool _canDeleteImage;

        /// <summary>
        /// Callbacks for the view, invoked null-safely through UpdateColumnsWidthExecute and
        /// UpdateDataListExecute.
        /// </summary>
        public Action UpdateColumnsWidth { get; set; }
        public Action UpdateDataList { get; set; }

        /// <summary>
        /// Raised by DataListPrint with a null sender; the arguments carry orientation, paper and
        /// margins.
        /// </summary>
        public event EventHandler<SkinDataListPrintEvenArgs> CallPrint;

        /// <summary>
        /// Order matters: headers and the observation condition must be set before Initialize,
        /// because CreateDispSkinDataList builds rows from them. SetObservationConditionText
        /// dereferences obsCondition, so it must not be null. DispSkinDataList must exist before
        /// Initialize clears and refills it.
        /// </summary>
        public DisplayedSkinDataListViewModel(SkinDataCollection skinDataCollection, IEnumerable<SkinListItem> listItems, ObservationConditionItem obsCondition, OutlierCalculator outlierCalculator, ValidValuesExtractor validValuesExtractor, IWaiterFactory waiter, AutoNamingSettings autoNameSetting)
        {
            DispHeaderList = listItems;
            ValidValuesExtractor = validValuesExtractor;
            _appClipboard = new AppClipboard();
            _skinDataCollection = skinDataCollection;
            ObservationCondition = obsCondition;
            SetObservationConditionText();
            _outlierCalculator = outlierCalculator;
            _waiterFactory = waiter;
            _autoNamingSettings = autoNameSetting;
            ColumnWidth = new Dictionary<int, double>();
            DispSkinDataList = new ObservableCollection<SkinRowData>();
            _selectedItems = new List<SkinRowData>();
            DeleteSelectedDataCommand = new DelegateCommand(DeleteSelectedDataExecute);
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            ExtractValidDataCommand = new DelegateCommand(ExtractValidDataExecute);
            ToggleAllCommand = new DelegateCommand(ToggleAllExecute);
            CopySelectedDataCommand = new DelegateCommand(CopySelectedDataToClipBoard);
            PasteDataCommand = new DelegateCommand(PasteDataOnClipBoard);
            DeleteSelectedImagesCommand = new DelegateCommand(DeleteSelectedImagesExecute);
            // Only this command observes a Can… property for its CanExecute. The others are
            // created without a predicate, so their Can… flags do not gate them through the
            // command.
            DataPropertyCommand = new DelegateCommand(DataPropertyExecute).ObservesCanExecute(() => CanShowDataProperty);
            AverageMultipleSelectedDataCommand = new DelegateCommand(AverageSelectedDataExecute);

            // Initialize builds the rows, derives IsCheckAll and selects the last row. Through the
            // SelectedRowSkinData setter, that selection also sets the single-row enable flags.
            Initialize();
            UpdateDataListExecute();
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; private set; }
        public ICommand DeleteSelectedDataCommand { get; }
        public ICommand CopySelectedDataCommand { get; }
        public ICommand PasteDataCommand { get; }
        public ICommand DeleteSelectedImagesCommand { get; }
        public ICommand ExtractValidDataCommand { get; }
        public ICommand AverageMultipleSelectedDataCommand { get; }

        public ICommand ToggleAllCommand { get; }
        public ICommand DataPropertyCommand { get; }

        public event EventHandler MeasuredDataChanging;
        public event EventHandler MeasuredDataChanged;
        public event EventHandler DataPropertyInvoked;
        public event EventHandler SelectedDataInvoked;
        /// <summary>
        /// Supplies the count limits used by SetMultiDataFuncActivationStatus and performs the
        /// check in ExtractValidDataExecute.
        /// </summary>
        public ValidValuesExtractor ValidValuesExtractor { get; set; }

        public IEnumerable<SkinListItem> DispHeaderList
        {
            get => _dispHeaderList;
            set => SetProperty(ref _dispHeaderList, value);
        }

        public ObservableCollection<SkinRowData> DispSkinDataList
        {
            get => _dispSkinDataList;
            set => SetProperty(ref _dispSkinDataList, value);
        }

        public List<SkinRowData> ExportSkinDataList
        {
            get => _exportSkinDataList;
            set => SetProperty(ref _exportSkinDataList, value);
        }

        public Dictionary<int, double> ColumnWidth { get; set; }
        /// <summary>
        /// Setting the selected row mirrors it into SkinDataCollection.SelectedData only when the
        /// row wraps RealSkinData. Summary rows, blank rows and manual averages clear SelectedData.
        /// A value whose Original is none of these types is ignored and the selection stays as it
        /// was. SetProperty runs before the flag recompute because SetOneDataFuncActivationStatus
        /// reads this property.
        /// </summary>
        [SuppressMessage("コード アナライザー", "CA1822:メンバーを static に設定します", Justification = "<保留中>")]
        
        public SkinRowData SelectedRowSkinData
        {
            get => _selectedRowSkinData;
            set
            {
                if (value == null)
                {
                    SkinDataCollection.SelectedData = null;
                    SetProperty(ref _selectedRowSkinData, value);
                    SetOneDataFuncActivationStatus();
                }
                else if (value.Original is RealSkinData realData)
                {
                    SkinDataCollection.SelectedData = realData;
                    SetProperty(ref _selectedRowSkinData, value);
                    SetOneDataFuncActivationStatus();
                }
                else if (value.Original is GroupAverageSkinData ||
                         value.Original is StandardDeviationSkinData ||
                         value.Original is NullSkinData ||
                         value.Original is ManualAverageData)
                {
                    SkinDataCollection.SelectedData = null;
                    SetProperty(ref _selectedRowSkinData, value);
                    SetOneDataFuncActivationStatus();
                }
            }
        }

        /// <summary>
        /// UpdateCheckData inverts this on most passes, so each pass produces a change notification
        /// rather than tracking a fixed check state.
        /// </summary>
        public bool IsCheckSelectedRowSkinData
        {
            get => _isCheckSelectedRowSkinData;
            set => SetProperty(ref _isCheckSelectedRowSkinData, value);
        }

        public ObservationConditionItem ObservationCondition
        {
            get => _observationCondition;
            set => SetProperty(ref _observationCondition, value);
        }

        public string CurrentGroupNameText
        {
            get => _currentGroupNameText;
            set => SetProperty(ref _currentGroupNameText, value);
        }

        public string ObservationConditionText
        {
            get => _observationConditionText;
            set => SetProperty(ref _observationConditionText, value);
        }

        public SkinDataCollection SkinDataCollection
        {
            get => _skinDataCollection;
            set => SetProperty(ref _skinDataCollection, value);
        }

        public List<SkinRowData> SelectedItems
        {
            get => _selectedItems;
            set => SetProperty(ref _selectedItems, value);
        }

        /// <summary>
        /// Applies the rules for a selection of two or more rows, on top of what
        /// SetOneDataFuncActivationStatus set for the focused row.
        /// </summary>
        public void SetMultiDataFuncActivationStatus()
        {
            // With zero or one selected item, the single-row rules from
            // SetOneDataFuncActivationStatus stay in force.
            if (SelectedItems.Count <= 1)
            {
                return;
            }
            // A summary or blank row anywhere in the selection disables every multi-row action.
            // ManualAverageData is not in this test, so a mix of measured and manual-average rows
            // passes.
            if (SelectedItems.Any(x => x.Original is GroupAverageSkinData || x.Original is StandardDeviationSkinData || x.Original is NullSkinData)) //平均・標準偏差・ブランク
            {
                CanDeleteSelectedData = false;
                CanCopySelectedData = false;
                CanDeleteImage = false;
                CanCreateAverage = false;
                CanValidateExtractedData = false;
                CanShowDataProperty = false;
                return;
            }

            // Data properties show for one row only, so a multi-selection always turns that flag
            // off.
            CanDeleteSelectedData = true;
            CanCopySelectedData = true;
            CanCreateAverage = true;
            CanShowDataProperty = false;
            // Image deletion is offered if at least one selected measured row has a sample image,
            // even when the others have none.
            CanDeleteImage = SelectedItems.Any(x => x.Original is RealSkinData realdata && realdata.HasSampleImage);
            // Extraction needs a selection no larger than MaxValidDataCount but larger than
            // ValidDataCount. For example, with Max 10 and Valid 3, selecting 5 gives true;
            // selecting 3 gives false (not more than 3); selecting 11 gives false.
            if (ValidValuesExtractor.MaxValidDataCount >= SelectedItems.Count && SelectedItems.Count > ValidValuesExtractor.ValidDataCount)
            {
                CanValidateExtractedData = true;
                return;
            }
            CanValidateExtractedData = false;
            return;
        }

        public bool IsCheckAll
        {
            get => _isCheckAll;
            set => SetProperty(ref _isCheckAll, value);
        }

        public bool CanCreateAverage
        {
            get => _canCreateAverage;
            set => SetProperty(ref _canCreateAverage, value);
        }

        public bool CanValidateExtractedData
        {
            get => _canValidateExtractedData;
            set => SetProperty(ref _canValidateExtractedData, value);
        }

        public bool CanPasteData
        {
            get => _canPasteData;
            set => SetProperty(ref _canPasteData, value);
        }

        /// <summary>
        /// The setter raises SelectedDataInvoked on every assignment, even when the value is
        /// unchanged. Each run of either activation method therefore fires the event, and
        /// DataPropertyCommand re-evaluates CanExecute through ObservesCanExecute.
        /// </summary>
        public bool CanShowDataProperty
        {
            get => _canShowDataProperty;
            set
            {
                SetProperty(ref _canShowDataProperty, value);
                SelectedDataInvoked?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanDeleteSelectedData
        {
            get => _canDeleteSelectedData;
            set => SetProperty(ref _canDeleteSelectedData, value);
        }

        public bool CanCopySelectedData
        {
            get => _canCopySelectedData;
            set => SetProperty(ref _canCopySelectedData, value);
        }

        public bool CanDeleteImage
        {
            get => _canDeleteImage;
            set => SetProperty(ref _canDeleteImage, value);
        }

        /// <summary>
        /// Enables delete, copy and properties for measured or manual-average rows and disables
        /// them for everything else. CanDeleteImage is refreshed only when SelectedData is set,
        /// which the setter does just for RealSkinData. For a manual-average row, CanDeleteImage
        /// keeps its previous value.
        /// </summary>
        private void SetOneDataFuncActivationStatus()
        {
            if (SelectedRowSkinData?.Original is RealSkinData || SelectedRowSkinData?.Original is ManualAverageData)
            {
                CanDeleteSelectedData = true;
                CanCopySelectedData = true;
                CanShowDataProperty = true;
                if (SkinDataCollection.SelectedData != null)
                {
                    CanDeleteImage = SkinDataCollection.SelectedData.HasSampleImage;
                }
            }
            else
            {
                CanDeleteSelectedData = false;
                CanCopySelectedData = false;
                CanShowDataProperty = false;
                CanDeleteImage = false;
            }
        }

        /// <summary>
        /// Rebuilds the evaluation split from the check state. Evaluations first gets every checked
        /// measured and custom-average evaluation. Each checked selected row's evaluation then
        /// moves to SelectedEvaluations. For example, with A, B and C checked and B plus an
        /// unchecked D selected, Evaluations becomes {A, C} and SelectedEvaluations becomes {B}.
        /// Unlike UpdateCheckData, it does not recompute statistics.
        /// </summary>
        public void SetSelectedItems()
        {
            SkinDataCollection.SelectedEvaluations?.Clear();
            SkinDataCollection.Evaluations?.Clear();
            SkinDataCollection.Evaluations?.AddRange(SkinDataCollection.RealSkinDataList.Where(x => x.IsCheckedData).Select(x => x.SkinEvaluator.SkinEvaluation));
            SkinDataCollection.Evaluations?.AddRange(SkinDataCollection.CustomAverageDataList.Where(x => x.IsCheckedData).Select(x => x.SkinEvaluator.SkinEvaluation));

            foreach (SkinRowData data in _selectedItems.Where(x => x.Original.IsCheckedData))
            {
                if (data.Original is RealSkinData realData)
                {
                    SkinDataCollection.Evaluations.Remove(realData.SkinEvaluator.SkinEvaluation);
                    SkinDataCollection.SelectedEvaluations.Add(realData.SkinEvaluator.SkinEvaluation);
                }
                if (data.Original is ManualAverageData customData)
                {
                    SkinDataCollection.Evaluations.Remove(customData.SkinEvaluator.SkinEvaluation);
                    SkinDataCollection.SelectedEvaluations.Add(customData.SkinEvaluator.SkinEvaluation);
                }
            }
            // The list reference is unchanged, so the notification is raised explicitly for
            // bindings to re-read SelectedItems.
            RaisePropertyChanged("SelectedItems");
        }

        /// <summary>
        /// Also used after paste and manual averaging with the same collection, purely to rebuild
        /// the rows. The Changing/Changed events bracket the rebuild, the IsCheckAll recompute and
        /// the reselection of the last row.
        /// </summary>
        public void UpdateSkinDataCollection(SkinDataCollection collection)
        {
            MeasuredDataChanging?.Invoke(this, EventArgs.Empty);
            _skinDataCollection = collection;
            CreateDispSkinDataList(collection, _outlierCalculator);
            UpdateIsCheckAll();
            SelectedRowSkinData = DispSkinDataList.LastOrDefault();
            MeasuredDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rows are rebuilt because each SkinRowData takes the headers and the observation
        /// condition when it is constructed. Check states are untouched, so IsCheckAll is not
        /// recomputed here.
        /// </summary>
        public void UpdateListItemCollection(IEnumerable<SkinListItem> listItems, ObservationConditionItem item)
        {
            DispHeaderList = listItems;
            ObservationCondition = item;
            SetObservationConditionText();
            CreateDispSkinDataList(_skinDataCollection, _outlierCalculator);
            SelectedRowSkinData = DispSkinDataList.LastOrDefault();
        }

        public void UpdateColumnsWidthExecute()
        {
            UpdateColumnsWidth?.Invoke();
        }

        public void UpdateDataListExecute()
        {
            UpdateDataList?.Invoke();
        }

        /// <summary>
        /// The loop also covers rows 0 and 1, whose originals are the average and
        /// standard-deviation data. After the loop, the statistics, the summary rows and the
        /// selected-row flag are refreshed once. The last line overrides the value that
        /// UpdateCheckData inverted.
        /// </summary>
        private void ToggleAllExecute()
        {
            _toggling = true;
            foreach (var item in DispSkinDataList)
            {
                item.Original.IsCheckedData = IsCheckAll;
            }
            _toggling = false;
            SkinDataCollection.AverageData.IsCheckedData = IsCheckAll;
            UpdateCheckData();
            UpdateAverageDataAndStandardDeviationData();
            IsCheckSelectedRowSkinData = IsCheckAll;
        }

        /// <summary>
        /// Joins the localized label with a full-width colon to the observer and illuminant display
        /// strings, separated by a slash.
        /// </summary>
        private void SetObservationConditionText()
        {
            ObservationConditionText = $"{TheGlobalization.Default.T("IDS_CMSA_OBSCONSETTING_ILLOBS_SETTING_LABEL")}：{ObservationCondition.Observer.DispString()}/{ObservationCondition.Illuminant.DispString()}";
        }

        public void SetCurrentGroupNameText(string currentGroupName)
        {
            CurrentGroupNameText = currentGroupName;
        }

        /// <summary>
        /// Copies the originals of every selected row, not only the focused one. Paste is enabled
        /// once the clipboard holds at least one item.
        /// </summary>
        private void CopySelectedDataToClipBoard()
        {
            if (SelectedItems != null)
            {
                _appClipboard.RegisterToClipboard(SelectedItems.Select(x => x.Original));
                CanPasteData = _appClipboard.Count() > 0;
            }
        }

        private void DataPropertyExecute()
        {
            DataPropertyInvoked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Capacity is checked before anything is added. With MaxGroupDataCount 30 and DataCount
        /// 28, three clipboard items give 31 &gt; 30 and throw; two give 30 and pass. Each item is
        /// deep-copied and renamed with the localized copy suffix, then the rows are rebuilt.
        /// </summary>
        private void PasteDataOnClipBoard()
        {
            try
            {
                IEnumerable<ICalculableData> dataOnClipboard = _appClipboard.RetrieveDataOnClipBoard();
                if (_skinDataCollection.MaxGroupDataCount < dataOnClipboard.Count() + _skinDataCollection.DataCount)
                    throw new OverMaximumDataCountException("IDS_CMSA_CORE_OVER_MEASURED_DATA_COUNT_EXCEPTION_MSG");

                foreach (ICalculableData skinData in dataOnClipboard.OfType<ICalculableData>())
                {
                    ICalculableData newData = skinData.DeepCopy();
                    newData.SkinDataName = new MeasuredDataName(newData.SkinDataName.DisplayedString + TheGlobalization.Default.T("IDS_CMSA_CORE_MEASURED_DATA_NAME_COPY_ATTR"));
                    _skinDataCollection.AddMeasuredSkinData(newData as ISkinData);
                }
                UpdateSkinDataCollection(_skinDataCollection);
            }
            catch (WelrevelRuntimeException ex)
            {
                TheLogger.Error(ex.Message);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(ex.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR"), WelrevelStandardButton.OK, WelrevelStandardButton.OK), messageWindowRequest => { });
            }
        }

        /// <summary>
        /// The confirmation defaults to No. On Yes, the image of every selected row's original is
        /// deleted, then the rows are rebuilt and the last row selected.
        /// </summary>
        public void DeleteSelectedImagesExecute()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(TheGlobalization.Default.T("IDS_CMSA_CONFIRMATION_DELETE_IMAGE_MESSAGE"),
                TheGlobalization.Default.T("IDS_COMMON_CONFIRMATION"), WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High), request =>
                {
                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        foreach (var item in SelectedItems)
                        {
                            item.Original.DeleteImageIfExist();
                        }

                        CreateDispSkinDataList(_skinDataCollection, _outlierCalculator);
                        SelectedRowSkinData = DispSkinDataList.LastOrDefault();
                    }
                });
        }

        /// <summary>
        /// All selected originals go to the collection, which decides how the manual average is
        /// formed. Failures surface as WelrevelRuntimeException and are shown the same way as paste
        /// errors.
        /// </summary>
        private void AverageSelectedDataExecute()
        {
            try
            {
                List<ISkinData> selectedData = SelectedItems.Select(x => x.Original).ToList();
                _skinDataCollection.AddManualAverageData(selectedData);
                UpdateSkinDataCollection(_skinDataCollection);
            }
            catch (WelrevelRuntimeException ex)
            {
                TheLogger.Error(ex.Message);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(ex.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR"), WelrevelStandardButton.OK, WelrevelStandardButton.OK), messageWindowRequest => { });
            }
        }

        /// <summary>
        /// Measured rows get labels "1", "2" and so on. Each row is checked for being out of range
        /// against the first entry of SkinDataList, so the first row is compared with itself. With
        /// an empty list the lambda never runs and index 0 is not read. Three entries yield five
        /// rows: average, deviation, 1, 2, 3.
        /// </summary>
        private void CreateDispSkinDataList(SkinDataCollection skinDataCollection, OutlierCalculator outlierCalculator)
        {
            List<SkinRowData> displayedSkinDatalist = new();
            displayedSkinDatalist.AddRange(skinDataCollection.SkinDataList.Select((x, i) =>
                            new SkinRowData(x, DispHeaderList, _observationCondition, (i + 1).ToString(), outlierCalculator.IsOutOfRange(skinDataCollection.SkinDataList[0], x, _observationCondition))));

            SkinRowData averageRowData = new SkinRowData(skinDataCollection.AverageData, DispHeaderList, _observationCondition, SkinDataTypeEnum.AverageData.ToDispString());
            SkinRowData standardDeviationRowData = new SkinRowData(skinDataCollection.StandardDeviationData, DispHeaderList, _observationCondition, SkinDataTypeEnum.StandardDeviationData.ToDispString());
            displayedSkinDatalist.Insert(0, averageRowData);
            displayedSkinDatalist.Insert(1, standardDeviationRowData);
            // Originals outlive a rebuild. Unsubscribing first keeps the handler from being
            // attached twice, which would run every check-box update twice per change.
            if (DispSkinDataList != null)
            {
                foreach (SkinRowData data in DispSkinDataList)
                {
                    data.Original.PropertyChanged -= Original_PropertyChanged;
                }
            }
            // The same ObservableCollection instance is cleared and refilled, so bindings to
            // DispSkinDataList stay attached.
            DispSkinDataList.Clear();
            DispSkinDataList.AddRange(displayedSkinDatalist);
            foreach (SkinRowData data in DispSkinDataList)
            {
                data.Original.PropertyChanged += Original_PropertyChanged;
            }
        }

        /// <summary>
        /// Only check-box changes outside ToggleAllExecute are handled here. The evaluation split
        /// is rebuilt before IsCheckAll, and the summary rows are replaced last so they show the
        /// refreshed statistics.
        /// </summary>
        private void Original_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsCheckedData" && !_toggling)
            {
                _isSelectedDataCheckBox = true;
                UpdateCheckData();
                _isSelectedDataCheckBox = false;
                UpdateIsCheckAll();
                UpdateAverageDataAndStandardDeviationData();
            }
        }

        /// <summary>
        /// A null SelectedItems skips everything. With an empty selection, only checked measured
        /// data goes into Evaluations; custom averages are not added in that branch. Statistics are
        /// updated before SelectedEvaluations is cleared.
        /// </summary>
        private void UpdateCheckData()
        {
            if (SelectedItems == null)
            {
                return;
            }
            if (!SelectedItems.Any())
            {
                SkinDataCollection.Evaluations.Clear();
                SkinDataCollection.Evaluations?.AddRange(SkinDataCollection.RealSkinDataList.Where(x => x.IsCheckedData).Select(x => x.SkinEvaluator.SkinEvaluation));
                SkinDataCollection.UpdateStatisticData();
                SkinDataCollection.SelectedEvaluations.Clear();
                IsCheckSelectedRowSkinData = _isSelectedDataCheckBox ? !IsCheckSelectedRowSkinData : IsCheckAll;
                return;
            }

            // Same split as SetSelectedItems: checked evaluations go to Evaluations, and checked
            // selected rows move theirs to SelectedEvaluations.
            SkinDataCollection.Evaluations.Clear();
            SkinDataCollection.Evaluations?.AddRange(SkinDataCollection.RealSkinDataList.Where(x => x.IsCheckedData).Select(x => x.SkinEvaluator.SkinEvaluation));
            SkinDataCollection.Evaluations?.AddRange(SkinDataCollection.CustomAverageDataList.Where(x => x.IsCheckedData).Select(x => x.SkinEvaluator.SkinEvaluation));
            SkinDataCollection.SelectedEvaluations.Clear();

            foreach (SkinRowData data in SelectedItems.Where(x => x.Original.IsCheckedData))
            {
                if (data.Original is RealSkinData realData)
                {
                    SkinDataCollection.Evaluations.Remove(realData.SkinEvaluator.SkinEvaluation);
                    SkinDataCollection.SelectedEvaluations.Add(realData.SkinEvaluator.SkinEvaluation);
                }
                if (data.Original is ManualAverageData customData)
                {
                    SkinDataCollection.Evaluations.Remove(customData.SkinEvaluator.SkinEvaluation);
                    SkinDataCollection.SelectedEvaluations.Add(customData.SkinEvaluator.SkinEvaluation);
                }
            }

            // When the focused row is measured data, its check state is copied onto the average
            // data.
            if (SelectedRowSkinData?.Original.SkinDataType == SkinDataTypeEnum.MeasuredSkinData)
            {
                SkinDataCollection.AverageData.IsCheckedData = SelectedRowSkinData.Original.IsCheckedData;
            }
            // An unchecked group average has its AverageEvaluation cleared before the statistics
            // are recomputed.
            if (SkinDataCollection.AverageData is GroupAverageSkinData groupAverage && !groupAverage.IsCheckedData)
            {
                SkinDataCollection.AverageEvaluation = null;
            }
            SkinDataCollection.UpdateStatisticData();
            IsCheckSelectedRowSkinData = !IsCheckSelectedRowSkinData;
        }

        /// <summary>
        /// New row objects replace indices 0 and 1, so the view receives a replacement for the
        /// recomputed statistics. The handler moves from the old originals to the new ones. This
        /// relies on the two summary rows that CreateDispSkinDataList always inserts.
        /// </summary>
        private void UpdateAverageDataAndStandardDeviationData()
        {
            if (DispSkinDataList != null)
            {
                DispSkinDataList[0].Original.PropertyChanged -= Original_PropertyChanged;
                DispSkinDataList[1].Original.PropertyChanged -= Original_PropertyChanged;
            }
            DispSkinDataList[0] = new SkinRowData(SkinDataCollection.AverageData, DispHeaderList, _observationCondition, SkinDataTypeEnum.AverageData.ToDispString());
            DispSkinDataList[1] = new SkinRowData(SkinDataCollection.StandardDeviationData, DispHeaderList, _observationCondition, SkinDataTypeEnum.StandardDeviationData.ToDispString());
            DispSkinDataList[0].Original.PropertyChanged += Original_PropertyChanged;
            DispSkinDataList[1].Original.PropertyChanged += Original_PropertyChanged;
        }

        /// <summary>
        /// Takes effect on the next rebuild only; existing rows keep the out-of-range state
        /// computed earlier.
        /// </summary>
        public void UpdateOutlinerCalculator(OutlierCalculator calculator)
        {
            _outlierCalculator = calculator;
        }

        /// <summary>
        /// Only measured and average rows count; the standard-deviation row is ignored. For
        /// example, average checked plus measured rows checked, unchecked and checked gives false.
        /// </summary>
        private void UpdateIsCheckAll()
        {
            IsCheckAll = DispSkinDataList.Where(i => IsCheckableData(i.Original.SkinDataType)).All(x => x.Original.IsCheckedData);
        }

        /// <summary>
        /// The guard tests only the focused row, but deletion covers every row in SelectedItems
        /// once the No-default confirmation returns Yes.
        /// </summary>
        private void DeleteSelectedDataExecute()
        {
            if (SelectedRowSkinData == null)
            {
                return;
            }

            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(TheGlobalization.Default.T("IDS_CMSA_CONFIRMATION_DELETE_DATA_MESSAGE"),
                TheGlobalization.Default.T("IDS_COMMON_CONFIRMATION"), WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High), request =>
                {
                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        _skinDataCollection.DeleteSomeSkinData(SelectedItems.Select(x => x.Original).ToList());
                        CreateDispSkinDataList(_skinDataCollection, _outlierCalculator);
                        SelectedRowSkinData = DispSkinDataList.LastOrDefault();
                    }
                });
        }

        /// <summary>
        /// The waiter is disposed by the using block even when the check throws. Only
        /// ValidValueImplementationException is caught and shown.
        /// </summary>
        private void ExtractValidDataExecute()
        {
            try
            {
                using (_waiterFactory.CreateInstance())
                {
                    ValidValuesExtractor.CheckValidData(SelectedItems.Select(x => x.Original), ObservationCondition);
                }
            }
            catch (ValidValueImplementationException e)
            {
                TheLogger.Error(e.Message);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(e.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR"), WelrevelStandardButton.OK, WelrevelStandardButton.OK), messageWindowRequest => { });
            }
        }

        /// <summary>
        /// Decides which rows take part in the select-all state.
        /// </summary>
        private bool IsCheckableData(SkinDataTypeEnum dataType)
        {
            return dataType == SkinDataTypeEnum.MeasuredSkinData || dataType == SkinDataTypeEnum.AverageData;
        }

        /// <summary>
        /// ExportSkinDataList is created here, and DataListPrint relies on it existing.
        /// </summary>
        private void Initialize()
        {
            CreateDispSkinDataList(_skinDataCollection, _outlierCalculator);
            UpdateIsCheckAll();
            SelectedRowSkinData = DispSkinDataList.LastOrDefault();
            ExportSkinDataList = new List<SkinRowData>();
        }

        /// <summary>
        /// Only measured rows are exported, in display order; the average and standard-deviation
        /// rows are left out. The list is refilled on each call before CallPrint is raised.
        /// </summary>
        public void DataListPrint(bool isHorizontal, PaperKindEnum paperKind, int marginTop, int marginRight, int marginBottom, int marginLeft)
        {
            ExportSkinDataList.Clear();
            ExportSkinDataList.AddRange(DispSkinDataList.Where(x => x.Original.SkinDataType == SkinDataTypeEnum.MeasuredSkinData));
            CallPrint?.Invoke(null, new SkinDataListPrintEvenArgs(isHorizontal, paperKind, marginTop, marginRight, marginBottom, marginLeft));
        }
    }
}
