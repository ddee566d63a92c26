/*
 * Drives a WPF panel that shows an optional finder image and up to six graphs: hue/value,
 * melanin/Hb, ITA, and three two-axis graphs, each plotting a pair of Lab or LCh values. A
 * GraphSettingParameters object is copied into bindable display flags and a six-entry DetailInfo
 * list. An edit dialog returns a changed list, and UpdateDetailSetting pushes that list into the
 * graph models and back into the settings. The centre commands re-range the hue graph, and any
 * two-axis graph whose axes are manual, around the first selected evaluation, or restore fixed
 * default ranges. The graph model properties are assigned from outside and must be set before any
 * method that reaches them runs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using System;
namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// SkinDataDetailDisplayAreaViewModel
    /// </summary>
    public class SkinDataDetailDisplayAreaViewModel : BindableBase
    {
        #region field
        /// <summary>
        /// DetailInfo
        /// </summary>
        private ObservableCollection<DisplayedSkinDataDetailInfo> _detailInfo;
        /// <summary>
        /// IsDisplayFinderImage
        /// </summary>
        private bool _isDisplayFinderImage;
        /// <summary>
        /// IsDisplayHueValueGraph
        /// </summary>
        private bool _isDisplayHueValueGraph;
        /// <summary>
        /// IsDisplayMelaninHbGraph
        /// </summary>
        private bool _isDisplayMelaninHbGraph;
        /// <summary>
        /// IsDisplayItaGraph
        /// </summary>
        private bool _isDisplayItaGraph;
        /// <summary>
        /// IsDisplayTwoAxisGraph1
        /// </summary>
        private bool _isDisplayTwoAxisGraph1;
        /// <summary>
        /// IsDisplayTwoAxisGraph2
        /// </summary>
        private bool _isDisplayTwoAxisGraph2;
        /// <summary>
        /// IsDisplayTwoAxisGraph3
        /// </summary>
        private bool _isDisplayTwoAxisGraph3;
        /// <summary>
        /// CanSetCenterValue
        /// </summary>
        private bool _canSetCenterValue;
        /// <summary>
        /// CanResetCenterValue
        /// </summary>
        private bool _canResetCenterValue;
        /// <summary>
        /// ShrinkMode
        /// </summary>
        private bool _shrinkMode;
        /// <summary>
        /// ScalingMode
        /// </summary>
        private bool _scalingMode;
        /// <summary>
        /// IsFInderImage
        /// </summary>
        private bool _isFinderImage;
        /// <summary>
        /// IsMinimize
        /// </summary>
        private bool _isMinimize;
        /// <summary>
        /// IsMaximize
        /// </summary>
        private bool _isMaximize;
        /// <summary>
        /// CurrentGroupNameText
        /// </summary>
        private string _currentGroupNameText;
        /// <summary>
        /// ObservationConditionText
        /// </summary>
        private string _observationConditionText;
        /// <summary>
        /// SampleImage
        /// </summary>
        private Bitmap _sampleImage;
        /// <summary>
        /// HueValueGraphModel
        /// </summary>
        private HueValueGraphModel _hueValueGraphModel;
        /// <summary>
        /// MelaninHbGraphModel
        /// </summary>
        private MelaninHbGraphModel _melaninHbGraphModel;
        /// <summary>
        /// TwoAxisGraphModel
        /// </summary>
        private TwoAxisGraphModel _twoAxisGraphModel1;
        /// <summary>
        /// TwoAxisGraphModel2
        /// </summary>
        private TwoAxisGraphModel _twoAxisGraphModel2;
        /// <summary>
        /// TwoAxisGraphModel3
        /// </summary>
        private TwoAxisGraphModel _twoAxisGraphModel3;
        /// <summary>
        /// GraphItems
        /// </summary>
        private ObservableCollection<ICanvasItemModel> _graphItems;
        /// <summary>
        /// AppSetting
        /// </summary>
        private AppSetting _appSetting;
        /// <summary>
        /// GraphSettingParameters
        /// </summary>
        private GraphSettingParameters _graphSettingParameters;
        /// <summary>
        /// CallPrint event
        /// </summary>
        public event EventHandler CallPrint;
        /// <summary>
        /// DetailSettingCompleted event
        /// </summary>
        public event EventHandler DetailSettingCompleted;
        /// <summary>
        /// ObservationConditionItem
        /// </summary>
        private ObservationConditionItem _observationConditionItem;
        #endregion

        #region Command
        /// <summary>
        /// SetCenterValueCommand
        /// </summary>
        public ICommand SetCenterValueCommand { get; private set; }
        /// <summary>
        /// ResetCenterValueCommand
        /// </summary>
        public ICommand ResetCenterValueCommand { get; private set; }
        /// <summary>
        /// DetailSettingCommand
        /// </summary>
        public ICommand DetailSettingCommand { get; private set; }
        /// <summary>
        /// SetScalingModeCommand
        /// </summary>
        public ICommand SetScalingModeCommand { get; private set; }
        /// <summary>
        /// SetShrinkModeCommand
        /// </summary>
        public ICommand SetShrinkModeCommand { get; private set; }
        /// <summary>
        /// CopyFinderImageCommand
        /// </summary>
        public ICommand CopyFinderImageCommand { get; private set; }
        /// <summary>
        /// ExcuteMinimizeCommand
        /// </summary>
        public ICommand ExcuteMinimizeCommand { get; private set; }
        /// <summary>
        /// ExcuteMaximizeCommand
        /// </summary>
        public ICommand ExcuteMaximizeCommand { get; private set; }
        #endregion

        /// <summary>
        /// SkinDataCollection
        /// </summary>
        public SkinDataCollection SkinDataCollection { get; set; }
        /// <summary>
        /// DetailDisplayAreaViewModel
        /// </summary>
        /// <param name="appSetting">AppSettingSource</param>
        /// <param name="skinDataCollection">SkinDataCollection</param>
        public SkinDataDetailDisplayAreaViewModel(AppSetting appSetting, SkinDataCollection skinDataCollection)
        {
            // Kept so that DetailSetting can call SaveAs on it once a dialog edit has been
            // accepted.
            _appSetting = appSetting;
            SkinDataCollection = skinDataCollection;
            // The starting observation condition comes from the app history.
            // UpdateObservationCondition replaces it, and SetListItemForTwoAxisGraph builds every
            // new two-axis list item from whichever condition is current.
            _observationConditionItem = appSetting.ObservationConditionAppHistory;
            // All three interaction requests exist before LoadInitialGraphSetting runs, so every
            // request property is non-null as soon as construction finishes.
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            DisplayedSkinDataDeteailRequest = new WelrevelInteractionRequest<DisplayedSkinDataDeteailRequest>();
            GraphPopupDialogRequest = new WelrevelInteractionRequest<GraphPopupDialogRequest>();

            // Each command wraps a parameterless method and has no can-execute predicate. Enabling
            // the centre buttons is instead exposed through the CanSetCenterValue and
            // CanResetCenterValue properties.
            SetCenterValueCommand = new DelegateCommand(SetCenterValue);
            ResetCenterValueCommand = new DelegateCommand(ResetCenterValue);
            DetailSettingCommand = new DelegateCommand(DetailSetting);
            SetShrinkModeCommand = new DelegateCommand(SetShrinkMode);
            SetScalingModeCommand = new DelegateCommand(SetScalingMode);
            CopyFinderImageCommand = new DelegateCommand(CopyToClipBoard);
            ExcuteMinimizeCommand = new DelegateCommand(ExecuteMinimize);
            ExcuteMaximizeCommand = new DelegateCommand(ExecuteMaximize);
            GraphItems = new ObservableCollection<ICanvasItemModel>();
            // This call has to come after SkinDataCollection is assigned, because it reads
            // SelectedEvaluations whenever a hue or two-axis flag in the settings is on. During
            // construction every display flag is still false, so the ResetCenterValue it begins
            // with touches no graph model.
            LoadInitialGraphSetting(appSetting.GraphSettingParametersAppHistory);
        }

        #region property
        /// <summary>
        /// HueValueGraphModel
        /// </summary>
        public HueValueGraphModel HueValueGraphModel
        {
            get { return _hueValueGraphModel; }
            // SetCenterValue and ResetCenterValue dereference this model only while the hue graph
            // is shown. UpdateDetailSetting dereferences it whenever DetailInfo has a Hue entry,
            // even a hidden one.
            set { SetProperty(ref _hueValueGraphModel, value); }
        }

        /// <summary>
        /// MelaninHbGraphModel
        /// </summary>
        public MelaninHbGraphModel MelaninHbGraphModel
        {
            get { return _melaninHbGraphModel; }
            // This model is reached only from UpdateDetailSetting's Melanin branch, which sets its
            // ellipse visibility and redraws it whether or not the graph is shown.
            set { SetProperty(ref _melaninHbGraphModel, value); }
        }

        /// <summary>
        /// TwoAxisGraphModel1
        /// </summary>
        public TwoAxisGraphModel TwoAxisGraphModel1
        {
            get { return _twoAxisGraphModel1; }
            // UpdateObservationCondition reads and updates all three two-axis models
            // unconditionally. The centre commands reach a model only while its graph is shown and
            // its X maximum is not on Auto.
            set { SetProperty(ref _twoAxisGraphModel1, value); }
        }

        /// <summary>
        /// TwoAxisGraphModel2
        /// </summary>
        public TwoAxisGraphModel TwoAxisGraphModel2
        {
            get { return _twoAxisGraphModel2; }
            // This model is handled the same way as TwoAxisGraphModel1, through the TwoAxis2 entry
            // of DetailInfo.
            set { SetProperty(ref _twoAxisGraphModel2, value); }
        }

        /// <summary>
        /// TwoAxisGraphModel3
        /// </summary>
        public TwoAxisGraphModel TwoAxisGraphModel3
        {
            get { return _twoAxisGraphModel3; }
            // This model is handled the same way as TwoAxisGraphModel1, through the TwoAxis3 entry
            // of DetailInfo.
            set { SetProperty(ref _twoAxisGraphModel3, value); }
        }

        /// <summary>
        /// GraphItems
        /// </summary>
        public ObservableCollection<ICanvasItemModel> GraphItems
        {
            get { return _graphItems; }
            set { SetProperty(ref _graphItems, value); }
        }

        /// <summary>
        /// MyMessageWindowRequest
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; private set; }

        /// <summary>
        /// DisplayedSkinDataDeteailRequest
        /// </summary>
        public WelrevelInteractionRequest<DisplayedSkinDataDeteailRequest> DisplayedSkinDataDeteailRequest { get; private set; }

        /// <summary>
        /// Assigned once in the constructor, like the other two requests, and read-only from
        /// outside the class.
        /// </summary>
        public WelrevelInteractionRequest<GraphPopupDialogRequest> GraphPopupDialogRequest { get; private set; }
        /// <summary>
        /// CanSetCenterValue
        /// </summary>
        public bool CanSetCenterValue
        {
            get { return _canSetCenterValue; }
            // Recomputed by UpdateSelectedItem, both Load methods and DetailSetting: true when a
            // hue or two-axis graph is shown and exactly one evaluation is selected.
            // SetListItemForTwoAxisGraph also reads it before it re-centres a model.
            set { SetProperty(ref _canSetCenterValue, value); }
        }

        /// <summary>
        /// CanResetCenterValue
        /// </summary>
        public bool CanResetCenterValue
        {
            get { return _canResetCenterValue; }
            // Depends only on whether a hue or two-axis graph is shown, not on the selection. For
            // that reason UpdateSelectedItem never changes it.
            set { SetProperty(ref _canResetCenterValue, value); }
        }

        /// <summary>
        /// DetailInfo
        /// </summary>
        public ObservableCollection<DisplayedSkinDataDetailInfo> DetailInfo
        {
            get { return _detailInfo; }
            // The two Load methods build six entries in the order Hue, Melanin, ITA, TwoAxis1,
            // TwoAxis2, TwoAxis3. DetailSetting replaces the list wholesale with the dialog
            // result. Each entry's GraphEnum picks its branch in UpdateDetailSetting, and
            // ResetCenterValue finds the two-axis entries by it.
            set { SetProperty(ref _detailInfo, value); }
        }

        /// <summary>
        /// SampleImage
        /// </summary>
        public Bitmap SampleImage
        {
            get { return _sampleImage; }
            set
            {
                // IsFinderImage mirrors whether an image is present: false for null, true
                // otherwise. It is updated before SetProperty, so its change notification fires
                // before SampleImage's own.
                IsFinderImage = false;
                if (value != null)
                    IsFinderImage = true;
                SetProperty(ref _sampleImage, value);
            }
        }
        #region visible

        /// <summary>
        /// IsDisplayFinderImage
        /// </summary>
        public bool IsDisplayFinderImage
        {
            get { return _isDisplayFinderImage; }
            set
            {
                SetProperty(ref _isDisplayFinderImage, value);
                // The value is written into the settings object on every set, even when
                // SetProperty sees no change. _graphSettingParameters must therefore be assigned
                // before this setter first runs, which both Load methods do.
                _graphSettingParameters.IsDisplayFInderImage = value;
            }
        }

        /// <summary>
        /// IsDisplayHueValueGraph
        /// </summary>
        public bool IsDisplayHueValueGraph
        {
            get { return _isDisplayHueValueGraph; }
            // Unlike the finder-image flag, this and the other graph flags do not write themselves
            // back to the settings. UpdateDetailSetting and the Load methods keep the settings in
            // step.
            set { SetProperty(ref _isDisplayHueValueGraph, value); }
        }

        /// <summary>
        /// IsDisplayMelaninHbGraph
        /// </summary>
        public bool IsDisplayMelaninHbGraph
        {
            get { return _isDisplayMelaninHbGraph; }
            // Shown or hidden, the melanin graph never affects the centre flags or the centre
            // commands.
            set { SetProperty(ref _isDisplayMelaninHbGraph, value); }
        }

        /// <summary>
        /// IsDisplayItaGraph
        /// </summary>
        public bool IsDisplayItaGraph
        {
            get { return _isDisplayItaGraph; }
            // The ITA graph has no model in this class; only this flag and its settings entry
            // record it.
            set { SetProperty(ref _isDisplayItaGraph, value); }
        }

        /// <summary>
        /// IsDisplayTwoAxisGraph1
        /// </summary>
        public bool IsDisplayTwoAxisGraph1
        {
            get { return _isDisplayTwoAxisGraph1; }
            // The three two-axis flags, together with the hue flag, decide whether centring is
            // offered at all.
            set { SetProperty(ref _isDisplayTwoAxisGraph1, value); }
        }

        /// <summary>
        /// IsDisplayTwoAxisGraph2
        /// </summary>
        public bool IsDisplayTwoAxisGraph2
        {
            get { return _isDisplayTwoAxisGraph2; }
            set { SetProperty(ref _isDisplayTwoAxisGraph2, value); }
        }

        /// <summary>
        /// IsDisplayTwoAxisGraph3
        /// </summary>
        public bool IsDisplayTwoAxisGraph3
        {
            get { return _isDisplayTwoAxisGraph3; }
            set { SetProperty(ref _isDisplayTwoAxisGraph3, value); }
        }

        /// <summary>
        /// ShrinkMode
        /// </summary>
        public bool ShrinkMode
        {
            get { return _shrinkMode; }
            // Every method here that sets ShrinkMode also sets ScalingMode to its opposite. The
            // setters themselves do not enforce that.
            set { SetProperty(ref _shrinkMode, value); }
        }

        /// <summary>
        /// ScalingMode
        /// </summary>
        public bool ScalingMode
        {
            get { return _scalingMode; }
            set { SetProperty(ref _scalingMode, value); }
        }

        /// <summary>
        /// IsFinderImage
        /// </summary>
        public bool IsFinderImage
        {
            get { return _isFinderImage; }
            // Set only as a side effect of SampleImage, so it stays true exactly while an image is
            // held.
            set { SetProperty(ref _isFinderImage, value); }
        }

        /// <summary>
        /// CurrentGroupNameText
        /// </summary>
        public string CurrentGroupNameText
        {
            get { return _currentGroupNameText; }
            // Filled through SetCurrentGroupNameText.
            set { SetProperty(ref _currentGroupNameText, value); }
        }

        /// <summary>
        /// ObservationConditionText
        /// </summary>
        public string ObservationConditionText
        {
            get { return _observationConditionText; }
            // Filled through SetObservationConditionText, which formats the observer and
            // illuminant.
            set { SetProperty(ref _observationConditionText, value); }
        }

        /// <summary>
        /// IsMinimize
        /// </summary>
        public bool IsMinimize
        {
            get { return _isMinimize; }
            // IsMinimize and IsMaximize are kept opposite by ExecuteMinimize, ExecuteMaximize and
            // LoadInitialGraphSetting. LoadDocumentGraphSetting leaves both unchanged.
            set { SetProperty(ref _isMinimize, value); }
        }

        /// <summary>
        /// IsMaximize
        /// </summary>
        public bool IsMaximize
        {
            get { return _isMaximize; }
            set { SetProperty(ref _isMaximize, value); }
        }
        #endregion
        #endregion

        #region public method

        /// <summary>
        /// UpdateSelectedItem
        /// </summary>
        /// <param name="selectedEvaluations">SkinDataEvaluations</param>
        public void UpdateSelectedItem(IEnumerable<Evaluation> selectedEvaluations)
        {
            // A null selection always disables centring. Otherwise centring is enabled only for
            // exactly one item while a centrable graph is shown: 1 item gives true, 0 or 3 give
            // false. If only melanin or ITA graphs are shown, the previous value is left as it
            // was. The count comes from the argument, but SetCenterValue centres on
            // SkinDataCollection's first selected evaluation.
            if (selectedEvaluations == null)
                CanSetCenterValue = false;
            else if (IsDisplayHueValueGraph ||
                IsDisplayTwoAxisGraph1 ||
                IsDisplayTwoAxisGraph2 ||
                IsDisplayTwoAxisGraph3)
                CanSetCenterValue = selectedEvaluations.Count() == 1;
        }

        /// <summary>
        /// CopyToClipBoard
        /// </summary>
        private void CopyToClipBoard()
        {
            // Does nothing when no image is held; otherwise the bitmap object is handed to the WPF
            // clipboard.
            if (SampleImage != null)
                Clipboard.SetDataObject(SampleImage);
        }
        /// <summary>
        /// UpdateObservationCondition
        /// </summary>
        /// <param name="item">ObservationCondition</param>
        public void UpdateObservationCondition(ObservationConditionItem item)
        {
            // Stored first, so that later SetListItemForTwoAxisGraph calls also build their items
            // with the new condition.
            _observationConditionItem = item;
            // Each axis keeps its current Id and both display strings, and only the observation
            // condition changes. First X, then Y, are rebuilt from the model's own ListItemX and
            // ListItemY.
            TwoAxisGraphModel1.UpdateListItem(new ColorListItem(TwoAxisGraphModel1.ListItemX.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel1.ListItemX.DispString(), TwoAxisGraphModel1.ListItemX.DispString_Selected()),
                                   new ColorListItem(TwoAxisGraphModel1.ListItemY.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel1.ListItemY.DispString(), TwoAxisGraphModel1.ListItemY.DispString_Selected()));
            // Graph 2 is updated the same way, whether or not it is shown.
            TwoAxisGraphModel2.UpdateListItem(new ColorListItem(TwoAxisGraphModel2.ListItemX.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel2.ListItemX.DispString(), TwoAxisGraphModel2.ListItemX.DispString_Selected()),
                                   new ColorListItem(TwoAxisGraphModel2.ListItemY.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel2.ListItemY.DispString(), TwoAxisGraphModel2.ListItemY.DispString_Selected()));
            // Graph 3 is updated likewise, so all three two-axis models must be assigned before
            // this method is called.
            TwoAxisGraphModel3.UpdateListItem(new ColorListItem(TwoAxisGraphModel3.ListItemX.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel3.ListItemX.DispString(), TwoAxisGraphModel3.ListItemX.DispString_Selected()),
                                   new ColorListItem(TwoAxisGraphModel3.ListItemY.Id, item, ListItemScope.EachBank,
                                   TwoAxisGraphModel3.ListItemY.DispString(), TwoAxisGraphModel3.ListItemY.DispString_Selected()));
        }

        /// <summary>
        /// LoadInitialGraphSetting
        /// </summary>
        /// <param name="graphSetting">GraphSettingParameters</param>
        public void LoadInitialGraphSetting(GraphSettingParameters graphSetting)
        {
            // Runs before the new settings are read, so it acts on the previous display flags and
            // the previous DetailInfo. On the first call from the constructor every flag is false
            // and nothing happens.
            ResetCenterValue();
            // Must come before IsDisplayFinderImage is set below, because that setter writes into
            // this object.
            _graphSettingParameters = graphSetting;
            ShrinkMode = _graphSettingParameters.ShrinkMode;
            // Derived from the same setting so that exactly one mode is on: ShrinkMode true gives
            // ScalingMode false.
            ScalingMode = !_graphSettingParameters.ShrinkMode;
            // The setter writes the value straight back into the settings it was read from, which
            // leaves them unchanged.
            IsDisplayFinderImage = _graphSettingParameters.IsDisplayFInderImage;
            IsDisplayHueValueGraph = _graphSettingParameters.IsDisplayHueValueGraph;
            IsDisplayMelaninHbGraph = _graphSettingParameters.IsDisplayMelaninHbGraph;
            IsDisplayItaGraph = _graphSettingParameters.IsDisplayItaGraph;
            IsDisplayTwoAxisGraph1 = _graphSettingParameters.IsDisplayTwoAxisGraph1;
            IsDisplayTwoAxisGraph2 = _graphSettingParameters.IsDisplayTwoAxisGraph2;
            IsDisplayTwoAxisGraph3 = _graphSettingParameters.IsDisplayTwoAxisGraph3;
            IsMinimize = _graphSettingParameters.IsMinimize;
            // Derived like ScalingMode: a stored IsMinimize of false shows the maximized state.
            IsMaximize = !_graphSettingParameters.IsMinimize;
            // The first three entries get localized titles; the two-axis entries get empty titles.
            // Hue and Melanin carry their reliability-ellipse settings, and the two-axis entries
            // carry their auto-range flag and category. ITA carries neither. The display flags
            // come from the properties just set, so the list matches them.
            DetailInfo = new ObservableCollection<DisplayedSkinDataDetailInfo>()
            {
                new DisplayedSkinDataDetailInfo(IsDisplayHueValueGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_HUE_VALUE_GRAPH"),
                                              true, true,
                                              false,
                                              _graphSettingParameters.IsDisplayReliabilityEllipseHueValueGraph,
                                              false,
                                              GraphEnum.Hue),
                new DisplayedSkinDataDetailInfo(IsDisplayMelaninHbGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_HB_MELANINE_GRAPH"),
                                              true, true,
                                              false,
                                              _graphSettingParameters.IsDisplayReliabilityEllipseMelaninHbGraph,
                                              false,
                                              GraphEnum.Melanin),
                 new DisplayedSkinDataDetailInfo(IsDisplayItaGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_ITA_GRAPH"),
                                              true, false,
                                              false, false, false, GraphEnum.ITA),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph1,
                                              string.Empty, false, false,
                                              true, false, _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph1, GraphEnum.TwoAxis1, _graphSettingParameters.TwoAxisGraph1Category),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph2,
                                              string.Empty, false, false,
                                              true, false, _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph2, GraphEnum.TwoAxis2, _graphSettingParameters.TwoAxisGraph2Category),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph3,
                                              string.Empty, false, false,
                                              true, false, _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph3, GraphEnum.TwoAxis3, _graphSettingParameters.TwoAxisGraph3Category),

            };

            // Only the hue and two-axis graphs support centring. For example, with only the ITA
            // graph shown, both flags end up false.
            if (IsDisplayHueValueGraph ||
                IsDisplayTwoAxisGraph1 ||
                IsDisplayTwoAxisGraph2 ||
                IsDisplayTwoAxisGraph3)
            {
                // Reads the collection's current selection rather than a parameter. Unlike
                // LoadDocumentGraphSetting, this method does not call UpdateDetailSetting, so the
                // graph models are not refreshed here.
                CanSetCenterValue = SkinDataCollection.SelectedEvaluations.Count() == 1;
                CanResetCenterValue = true;
            }
            else
            {
                CanSetCenterValue = false;
                CanResetCenterValue = false;
            }
        }
        #endregion

        #region privatemethod

        /// <summary>
        /// SetCenterValue
        /// </summary>
        private void SetCenterValue()
        {
            // The centre is taken from the first selected evaluation. FirstOrDefault passes the
            // type's default when the selection is empty, and the hue branch does not check Auto.
            if (IsDisplayHueValueGraph)
            {
                // The model sees IsNeedReliabilityEllipseTemplateUpdate as true only while
                // SetCenterValue runs; it is lowered again straight afterwards.
                HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = true;
                HueValueGraphModel.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = false;
            }

            // A two-axis chart is centred only while its range is manual. Only AxisX.Max.Auto is
            // checked, because SetAutoAdjustSetting always sets all four Auto flags together.
            if (IsDisplayTwoAxisGraph1 && !TwoAxisGraphModel1.AxisX.Max.Auto)
                TwoAxisGraphModel1.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());

            // Same rule for graph 2: it is skipped when hidden or when its axes are on Auto.
            if (IsDisplayTwoAxisGraph2 && !TwoAxisGraphModel2.AxisX.Max.Auto)
                TwoAxisGraphModel2.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());

            // Same rule for graph 3. Each graph is checked on its own, so one click can centre
            // several of them.
            if (IsDisplayTwoAxisGraph3 && !TwoAxisGraphModel3.AxisX.Max.Auto)
                TwoAxisGraphModel3.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
        }

        /// <summary>
        /// ResetCenterValue
        /// </summary>
        private void ResetCenterValue()
        {
            // The hue graph gets a fixed manual range of X 35 to 55 and Y 5 to 8. Only the
            // ManualValue fields are written, and its Auto flags are not consulted.
            if (IsDisplayHueValueGraph)
            {
                HueValueGraphModel.AxisX.Min.ManualValue = 35;
                HueValueGraphModel.AxisX.Max.ManualValue = 55;
                HueValueGraphModel.AxisY.Min.ManualValue = 5;
                HueValueGraphModel.AxisY.Max.ManualValue = 8;
                // The template flag is raised around the redraw, so the model sees it only during
                // DpiChangedUpdate.
                HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = true;
                HueValueGraphModel.DpiChangedUpdate();
                HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = false;
            }

            // The category is taken from the entry's applied SetTwoAxisGraphCategory, not from the
            // pending selection in the dialog. For example, an applied a_b restores X 0 to 30 and
            // Y 0 to 30.
            if (IsDisplayTwoAxisGraph1 && !TwoAxisGraphModel1.AxisX.Max.Auto)
            {
                InitializeTwoAxisData(DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis1).Select(x => x.SetTwoAxisGraphCategory).FirstOrDefault(), TwoAxisGraphModel1);
                // The redraw follows the range reset so that the new limits are shown.
                TwoAxisGraphModel1.DpiChangedUpdate();
                // Clearing IsCenterValueSetting stops SetListItemForTwoAxisGraph from re-centring
                // this graph on later setting changes.
                TwoAxisGraphModel1.IsCenterValueSetting = false;
            }

            if (IsDisplayTwoAxisGraph2 && !TwoAxisGraphModel2.AxisX.Max.Auto)
            {
                // Graph 2 follows the same reset steps as graph 1.
                InitializeTwoAxisData(DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis2).Select(x => x.SetTwoAxisGraphCategory).FirstOrDefault(), TwoAxisGraphModel2);
                TwoAxisGraphModel2.DpiChangedUpdate();
                TwoAxisGraphModel2.IsCenterValueSetting = false;
            }
            if (IsDisplayTwoAxisGraph3 && !TwoAxisGraphModel3.AxisX.Max.Auto)
            {
                // Graph 3 follows the same reset steps as graph 1.
                InitializeTwoAxisData(DetailInfo.Where(x => x.GraphEnum == GraphEnum.TwoAxis3).Select(x => x.SetTwoAxisGraphCategory).FirstOrDefault(), TwoAxisGraphModel3);
                TwoAxisGraphModel3.DpiChangedUpdate();
                TwoAxisGraphModel3.IsCenterValueSetting = false;
            }
        }

        /// <summary>
        /// DetailSetting
        /// </summary>
        public void DetailSetting()
        {
            // The dialog receives deep clones, so edits made before a cancel never reach the live
            // DetailInfo entries.
            ObservableCollection<DisplayedSkinDataDetailInfo> detailInfo = new ObservableCollection<DisplayedSkinDataDetailInfo>();
            foreach (var item in DetailInfo)
                detailInfo.Add(item.DeepClone());
            // The current finder-image flag travels with the clones, so the dialog can edit it
            // too.
            DisplayedSkinDataDeteailRequest request = new DisplayedSkinDataDeteailRequest(detailInfo, IsDisplayFinderImage);
            DisplayedSkinDataDeteailRequest.Raise(request);
            // The result is read as soon as Raise returns. When IsResult is false, only the centre
            // flags below are recomputed.
            if (request.IsResult)
            {
                // The returned list replaces DetailInfo before UpdateDetailSetting runs, because
                // that method iterates DetailInfo.
                DetailInfo = request.DetailInfo;
                // Through its setter, this also stores the flag in the current settings.
                IsDisplayFinderImage = request.IsDisplayFinderImage;
                // Pushes each entry into its graph model and into _graphSettingParameters before
                // anything is saved.
                UpdateDetailSetting();
                // Saves through the app settings once the new values are in place; the argument is
                // passed through unchanged.
                _appSetting.SaveAs("");
                // Raised only after an accepted edit has been applied and saved.
                DetailSettingCompleted?.Invoke(this, EventArgs.Empty);
            }
            // Recomputed after every dialog, whether accepted or cancelled, because the display
            // flags may have changed.
            if (IsDisplayHueValueGraph ||
                IsDisplayTwoAxisGraph1 ||
                IsDisplayTwoAxisGraph2 ||
                IsDisplayTwoAxisGraph3)
            {
                CanSetCenterValue = SkinDataCollection.SelectedEvaluations.Count() == 1;
                CanResetCenterValue = true;
            }
            else
            {
                CanSetCenterValue = false;
                CanResetCenterValue = false;
            }
        }

        /// <summary>
        /// SetShrinkMode
        /// </summary>
        private void SetShrinkMode()
        {
            // The setting is written before the two flags, so a save made afterwards records the
            // chosen mode.
            _graphSettingParameters.ShrinkMode = true;
            ShrinkMode = true;
            ScalingMode = false;
        }

        /// <summary>
        /// SetScalingMode
        /// </summary>
        private void SetScalingMode()
        {
            // Mirror of SetShrinkMode; afterwards exactly one of the two modes is on.
            _graphSettingParameters.ShrinkMode = false;
            ShrinkMode = false;
            ScalingMode = true;
        }

        /// <summary>
        /// ExecuteMinimize
        /// </summary>
        private void ExecuteMinimize()
        {
            // Stores the state in the settings, then sets the two opposite view flags.
            _graphSettingParameters.IsMinimize = true;
            IsMinimize = true;
            IsMaximize = false;
        }

        /// <summary>
        /// ExecuteMaximize
        /// </summary>
        private void ExecuteMaximize()
        {
            // Mirror of ExecuteMinimize.
            _graphSettingParameters.IsMinimize = false;
            IsMinimize = false;
            IsMaximize = true;
        }
        /// <summary>
        /// UpdateDetailSetting
        /// </summary>
        public void UpdateDetailSetting()
        {
            // Entries are applied in list order; an entry whose GraphEnum matches no case is
            // ignored. With duplicate GraphEnum values, the last entry's values win.
            foreach (var item in DetailInfo)
            {
                switch (item.GraphEnum)
                {
                    case GraphEnum.Hue:
                        // Each branch sets the bindable flag, updates the model, and copies the
                        // same values into the settings.
                        IsDisplayHueValueGraph = item.IsDisplay;
                        // The ellipse visibility is applied to the model even when the graph is
                        // hidden, and the redraw below shows it.
                        HueValueGraphModel.ReliabilityEllipseTemplateVisible = item.IsEllipseEnable;
                        _graphSettingParameters.IsDisplayHueValueGraph = item.IsDisplay;
                        _graphSettingParameters.IsDisplayReliabilityEllipseHueValueGraph = item.IsEllipseEnable;
                        // The same raise, redraw, lower pattern as in the centre methods, so the
                        // ellipse template is rebuilt only here.
                        HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = true;
                        HueValueGraphModel.DpiChangedUpdate();
                        HueValueGraphModel.IsNeedReliabilityEllipseTemplateUpdate = false;
                        break;
                    case GraphEnum.Melanin:
                        // Same shape as the hue branch, using the melanin model and melanin
                        // settings.
                        IsDisplayMelaninHbGraph = item.IsDisplay;
                        MelaninHbGraphModel.ReliabilityEllipseTemplateVisible = item.IsEllipseEnable;
                        _graphSettingParameters.IsDisplayMelaninHbGraph = item.IsDisplay;
                        _graphSettingParameters.IsDisplayReliabilityEllipseMelaninHbGraph = item.IsEllipseEnable;
                        MelaninHbGraphModel.IsNeedReliabilityEllipseTemplateUpdate = true;
                        MelaninHbGraphModel.DpiChangedUpdate();
                        MelaninHbGraphModel.IsNeedReliabilityEllipseTemplateUpdate = false;
                        break;
                    case GraphEnum.ITA:
                        // ITA has no model here, so only the flag and its setting change.
                        IsDisplayItaGraph = item.IsDisplay;
                        _graphSettingParameters.IsDisplayItaGraph = item.IsDisplay;
                        break;
                    case GraphEnum.TwoAxis1:
                        // The flag is set before SetListItemForTwoAxisGraph runs, even though that
                        // method does not read it.
                        IsDisplayTwoAxisGraph1 = item.IsDisplay;
                        // Applies the newly selected category: new list items, default ranges, an
                        // optional re-centre and a redraw. This happens even when the graph is
                        // hidden.
                        SetListItemForTwoAxisGraph(item.SelectedTwoAxisGraphCategory.Value, TwoAxisGraphModel1);
                        // Records the category as applied. ResetCenterValue later reads this
                        // field, not the selection.
                        item.SetTwoAxisGraphCategory = item.SelectedTwoAxisGraphCategory.Value;
                        // Runs after the default ranges are written, so all four axis limits
                        // switch to Auto or manual together on top of them.
                        SetAutoAdjustSetting(item.IsAutoAjustEnable, TwoAxisGraphModel1);
                        _graphSettingParameters.IsDisplayTwoAxisGraph1 = item.IsDisplay;
                        _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph1 = item.IsAutoAjustEnable;
                        _graphSettingParameters.TwoAxisGraph1Category = item.SelectedTwoAxisGraphCategory.Value;
                        // Feeds all evaluations, the selection and the average into the model, so
                        // the graph is redrawn on its new axes.
                        TwoAxisGraphModel1.UpdateEvaluations(SkinDataCollection.Evaluations, SkinDataCollection.SelectedEvaluations, SkinDataCollection.AverageEvaluation);
                        break;
                    case GraphEnum.TwoAxis2:
                        // Graph 2 repeats graph 1's steps, in the same order, with its own
                        // settings fields.
                        IsDisplayTwoAxisGraph2 = item.IsDisplay;
                        SetListItemForTwoAxisGraph(item.SelectedTwoAxisGraphCategory.Value, TwoAxisGraphModel2);
                        item.SetTwoAxisGraphCategory = item.SelectedTwoAxisGraphCategory.Value;
                        SetAutoAdjustSetting(item.IsAutoAjustEnable, TwoAxisGraphModel2);
                        _graphSettingParameters.IsDisplayTwoAxisGraph2 = item.IsDisplay;
                        _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph2 = item.IsAutoAjustEnable;
                        _graphSettingParameters.TwoAxisGraph2Category = item.SelectedTwoAxisGraphCategory.Value;
                        TwoAxisGraphModel2.UpdateEvaluations(SkinDataCollection.Evaluations, SkinDataCollection.SelectedEvaluations, SkinDataCollection.AverageEvaluation);
                        break;
                    case GraphEnum.TwoAxis3:
                        // Graph 3 repeats graph 1's steps, in the same order, with its own
                        // settings fields.
                        IsDisplayTwoAxisGraph3 = item.IsDisplay;
                        SetListItemForTwoAxisGraph(item.SelectedTwoAxisGraphCategory.Value, TwoAxisGraphModel3);
                        item.SetTwoAxisGraphCategory = item.SelectedTwoAxisGraphCategory.Value;
                        SetAutoAdjustSetting(item.IsAutoAjustEnable, TwoAxisGraphModel3);
                        _graphSettingParameters.IsDisplayTwoAxisGraph3 = item.IsDisplay;
                        _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph3 = item.IsAutoAjustEnable;
                        _graphSettingParameters.TwoAxisGraph3Category = item.SelectedTwoAxisGraphCategory.Value;
                        TwoAxisGraphModel3.UpdateEvaluations(SkinDataCollection.Evaluations, SkinDataCollection.SelectedEvaluations, SkinDataCollection.AverageEvaluation);
                        break;

                }
            }
        }

        /// <summary>
        /// LoadDocumentGraphSetting
        /// </summary>
        /// <param name="graphSetting">GraphSettingParameters</param>
        public void LoadDocumentGraphSetting(GraphSettingParameters graphSetting)
        {
            // Unlike LoadInitialGraphSetting, this method neither resets centre values first nor
            // touches IsMinimize or IsMaximize.
            _graphSettingParameters = graphSetting;
            ShrinkMode = _graphSettingParameters.ShrinkMode;
            ScalingMode = !_graphSettingParameters.ShrinkMode;
            // As in LoadInitialGraphSetting, this must come after the field assignment, because
            // the setter writes into the new settings.
            IsDisplayFinderImage = _graphSettingParameters.IsDisplayFInderImage;
            IsDisplayHueValueGraph = _graphSettingParameters.IsDisplayHueValueGraph;
            IsDisplayMelaninHbGraph = _graphSettingParameters.IsDisplayMelaninHbGraph;
            IsDisplayItaGraph = _graphSettingParameters.IsDisplayItaGraph;
            IsDisplayTwoAxisGraph1 = _graphSettingParameters.IsDisplayTwoAxisGraph1;
            IsDisplayTwoAxisGraph2 = _graphSettingParameters.IsDisplayTwoAxisGraph2;
            IsDisplayTwoAxisGraph3 = _graphSettingParameters.IsDisplayTwoAxisGraph3;
            // Same six entries in the same order as LoadInitialGraphSetting, so the GraphEnum
            // lookups keep working.
            DetailInfo = new ObservableCollection<DisplayedSkinDataDetailInfo>()
            {
                new DisplayedSkinDataDetailInfo(IsDisplayHueValueGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_HUE_VALUE_GRAPH"),
                                              true, true,
                                              false,
                                              _graphSettingParameters.IsDisplayReliabilityEllipseHueValueGraph,
                                              false, GraphEnum.Hue),
                new DisplayedSkinDataDetailInfo(IsDisplayMelaninHbGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_HB_MELANINE_GRAPH"),
                                              true, true,
                                              false,
                                              _graphSettingParameters.IsDisplayReliabilityEllipseMelaninHbGraph,
                                              false, GraphEnum.Melanin),
                 new DisplayedSkinDataDetailInfo(IsDisplayItaGraph,
                                              TheGlobalization.Default.T("IDS_CMSA_WPF_ITA_GRAPH"),
                                              true, false,
                                              false, false, false, GraphEnum.ITA),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph1,
                                              string.Empty, false, false,
                                              true, false,
                                              _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph1,
                                              GraphEnum.TwoAxis1, _graphSettingParameters.TwoAxisGraph1Category),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph2,
                                              string.Empty, false, false,
                                              true, false,
                                              _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph2,
                                              GraphEnum.TwoAxis2, _graphSettingParameters.TwoAxisGraph2Category),
                 new DisplayedSkinDataDetailInfo(IsDisplayTwoAxisGraph3,
                                              string.Empty, false, false,
                                              true, false,
                                              _graphSettingParameters.IsAutoRangeAjustTwoAxisGraph3,
                                              GraphEnum.TwoAxis3, _graphSettingParameters.TwoAxisGraph3Category)
            };

            // Computed before UpdateDetailSetting, because SetListItemForTwoAxisGraph checks
            // CanSetCenterValue when deciding whether to re-centre a two-axis graph.
            if (IsDisplayHueValueGraph ||
                IsDisplayTwoAxisGraph1 ||
                IsDisplayTwoAxisGraph2 ||
                IsDisplayTwoAxisGraph3)
            {
                CanSetCenterValue = SkinDataCollection.SelectedEvaluations.Count() == 1;
                CanResetCenterValue = true;
            }
            else
            {
                CanSetCenterValue = false;
                CanResetCenterValue = false;
            }
            // Pushes the document settings into every graph model. The values it writes back into
            // the settings are the ones just read from them.
            UpdateDetailSetting();
        }

        /// <summary>
        /// SetListItemForTwoAxisGraph
        /// </summary>
        /// <param name="listItem">TwoAxisGraphCategoryEnum</param>
        /// <param name="model">TwoAxisGraphModel</param>
        public void SetListItemForTwoAxisGraph(TwoAxisGraphCategoryEnum listItem, TwoAxisGraphModel model)
        {
            // A category not listed here leaves the model untouched, with no list items, range
            // reset or redraw.
            switch (listItem)
            {
                case TwoAxisGraphCategoryEnum.a_L:
                    // The first item is the X axis and the second the Y axis, matching how
                    // UpdateObservationCondition passes ListItemX and ListItemY. Here X is Lab a
                    // and Y is Lab L.
                    model.UpdateListItem(new ColorListItem((int)ListItemCode.Lab_a, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_A", "IDS_LISTITEM_LAB_A_SELECTED"),
                        new ColorListItem((int)ListItemCode.Lab_L, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_L", "IDS_LISTITEM_LAB_L_SELECTED"));
                    // Default ranges are restored before any re-centring, so a centred range
                    // always starts from these defaults.
                    InitializeTwoAxisData(listItem, model);
                    // The graph is re-centred only if it was centred before, centring is currently
                    // allowed, and something is selected. For example, with one item selected and
                    // IsCenterValueSetting true, a_L resets to X 0 to 30 and Y 50 to 80, then
                    // re-centres.
                    if (model.IsCenterValueSetting && CanSetCenterValue && SkinDataCollection.SelectedEvaluations.Any())
                        model.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                    // The redraw comes last, so it shows both the new items and the final range.
                    model.DpiChangedUpdate();
                    break;
                case TwoAxisGraphCategoryEnum.b_L:
                    // b_L puts Lab b on X and Lab L on Y.
                    model.UpdateListItem(new ColorListItem((int)ListItemCode.Lab_b, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_B", "IDS_LISTITEM_LAB_B_SELECTED"),
                        new ColorListItem((int)ListItemCode.Lab_L, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_L", "IDS_LISTITEM_LAB_L_SELECTED"));
                    InitializeTwoAxisData(listItem, model);
                    if (model.IsCenterValueSetting && CanSetCenterValue && SkinDataCollection.SelectedEvaluations.Any())
                        model.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                    model.DpiChangedUpdate();
                    break;
                // a_b puts Lab a on X and Lab b on Y.
                case TwoAxisGraphCategoryEnum.a_b:
                    model.UpdateListItem(new ColorListItem((int)ListItemCode.Lab_a, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_A", "IDS_LISTITEM_LAB_A_SELECTED"),
                        new ColorListItem((int)ListItemCode.Lab_b, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_B", "IDS_LISTITEM_LAB_B_SELECTED"));
                    InitializeTwoAxisData(listItem, model);
                    if (model.IsCenterValueSetting && CanSetCenterValue && SkinDataCollection.SelectedEvaluations.Any())
                        model.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                    model.DpiChangedUpdate();
                    break;
                case TwoAxisGraphCategoryEnum.C_L:
                    // C_L puts LCh C on X and Lab L on Y. The same resource key serves as both the
                    // plain and the selected string for C.
                    model.UpdateListItem(new ColorListItem((int)ListItemCode.LCh_C, _observationConditionItem, ListItemScope.EachBank, "IDS_CALCCOLOR_PARAMETER_C", "IDS_CALCCOLOR_PARAMETER_C"),
                        new ColorListItem((int)ListItemCode.Lab_L, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_L", "IDS_LISTITEM_LAB_L_SELECTED"));
                    InitializeTwoAxisData(listItem, model);
                    if (model.IsCenterValueSetting && CanSetCenterValue && SkinDataCollection.SelectedEvaluations.Any())
                        model.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                    model.DpiChangedUpdate();
                    break;
                case TwoAxisGraphCategoryEnum.h_L:
                    // h_L puts LCh h on X and Lab L on Y, again with one key for both strings of
                    // h.
                    model.UpdateListItem(new ColorListItem((int)ListItemCode.LCh_h, _observationConditionItem, ListItemScope.EachBank, "IDS_CALCCOLOR_PARAMETER_H", "IDS_CALCCOLOR_PARAMETER_H"),
                        new ColorListItem((int)ListItemCode.Lab_L, _observationConditionItem, ListItemScope.EachBank, "IDS_LISTITEM_LAB_L", "IDS_LISTITEM_LAB_L_SELECTED"));
                    InitializeTwoAxisData(listItem, model);
                    if (model.IsCenterValueSetting && CanSetCenterValue && SkinDataCollection.SelectedEvaluations.Any())
                        model.SetCenterValue(SkinDataCollection.SelectedEvaluations.FirstOrDefault());
                    model.DpiChangedUpdate();
                    break;
            }
        }

        /// <summary>
        /// SetAutoAdjustSetting
        /// </summary>
        /// <param name="isAutoAdjust">bool</param>
        /// <param name="twoAxisGraphModel">TwoAxisGraphModel</param>
        private void SetAutoAdjustSetting(bool isAutoAdjust, TwoAxisGraphModel twoAxisGraphModel)
        {
            // All four Auto flags are written together, so the axes are always either all
            // automatic or all manual. The centre methods rely on that. A redraw follows.
            twoAxisGraphModel.AxisX.Max.Auto = isAutoAdjust;
            twoAxisGraphModel.AxisX.Min.Auto = isAutoAdjust;
            twoAxisGraphModel.AxisY.Max.Auto = isAutoAdjust;
            twoAxisGraphModel.AxisY.Min.Auto = isAutoAdjust;
            twoAxisGraphModel.DpiChangedUpdate();
        }

        /// <summary>
        /// InitializeTwoAxisData
        /// </summary>
        /// <param name="listItem">TwoAxisGraphCategoryEnum</param>
        /// <param name="model">TwoAxisGraphModel</param>
        private void InitializeTwoAxisData(TwoAxisGraphCategoryEnum listItem, TwoAxisGraphModel model)
        {
            // AutoValue and ManualValue receive the same numbers, so the default range is
            // identical whichever one the axis uses. A category not listed here changes nothing.
            switch (listItem)
            {
                case TwoAxisGraphCategoryEnum.a_L:
                    // The axis titles are localized here from their own resource keys, which are
                    // separate from the list-item strings.
                    model.AxisTitleX.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_A");
                    model.AxisTitleY.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_L");
                    // a_L: X runs 0 to 30 with grid 5, giving 6 divisions; Y runs 50 to 80 with
                    // grid 5, also 6 divisions.
                    model.AxisX.Max.AutoValue = 30;
                    model.AxisX.Max.ManualValue = 30;
                    model.AxisX.Min.AutoValue = 0;
                    model.AxisX.Min.ManualValue = 0;
                    model.ScaleX.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleX.MainScale.GridSpacing.ManualValue = 5;
                    model.AxisY.Max.AutoValue = 80;
                    model.AxisY.Max.ManualValue = 80;
                    model.AxisY.Min.AutoValue = 50;
                    model.AxisY.Min.ManualValue = 50;
                    model.ScaleY.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleY.MainScale.GridSpacing.ManualValue = 5;
                    break;
                case TwoAxisGraphCategoryEnum.b_L:
                    // b_L uses exactly the same ranges and grid as a_L.
                    model.AxisTitleX.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_B");
                    model.AxisTitleY.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_L");
                    model.AxisX.Max.AutoValue = 30;
                    model.AxisX.Max.ManualValue = 30;
                    model.AxisX.Min.AutoValue = 0;
                    model.AxisX.Min.ManualValue = 0;
                    model.ScaleX.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleX.MainScale.GridSpacing.ManualValue = 5;
                    model.AxisY.Max.AutoValue = 80;
                    model.AxisY.Max.ManualValue = 80;
                    model.AxisY.Min.AutoValue = 50;
                    model.AxisY.Min.ManualValue = 50;
                    model.ScaleY.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleY.MainScale.GridSpacing.ManualValue = 5;
                    break;
                case TwoAxisGraphCategoryEnum.a_b:
                    // a_b: both axes run 0 to 30 with grid 5, so 6 divisions each.
                    model.AxisTitleX.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_A");
                    model.AxisTitleY.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_B");
                    model.AxisX.Max.AutoValue = 30;
                    model.AxisX.Max.ManualValue = 30;
                    model.AxisX.Min.AutoValue = 0;
                    model.AxisX.Min.ManualValue = 0;
                    model.ScaleX.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleX.MainScale.GridSpacing.ManualValue = 5;
                    model.AxisY.Max.AutoValue = 30;
                    model.AxisY.Max.ManualValue = 30;
                    model.AxisY.Min.AutoValue = 0;
                    model.AxisY.Min.ManualValue = 0;
                    model.ScaleY.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleY.MainScale.GridSpacing.ManualValue = 5;
                    break;
                case TwoAxisGraphCategoryEnum.C_L:
                    // C_L: X runs 0 to 50 with grid 10, giving 5 divisions; Y is the same as for
                    // a_L.
                    model.AxisTitleX.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LCH_C");
                    model.AxisTitleY.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_L");
                    model.AxisX.Max.AutoValue = 50;
                    model.AxisX.Max.ManualValue = 50;
                    model.AxisX.Min.AutoValue = 0;
                    model.AxisX.Min.ManualValue = 0;
                    model.ScaleX.MainScale.GridSpacing.AutoValue = 10;
                    model.ScaleX.MainScale.GridSpacing.ManualValue = 10;
                    model.AxisY.Max.AutoValue = 80;
                    model.AxisY.Max.ManualValue = 80;
                    model.AxisY.Min.AutoValue = 50;
                    model.AxisY.Min.ManualValue = 50;
                    model.ScaleY.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleY.MainScale.GridSpacing.ManualValue = 5;
                    break;
                case TwoAxisGraphCategoryEnum.h_L:
                    // h_L: X runs 0 to 90 with grid 15, giving 6 divisions; Y is the same as for
                    // a_L.
                    model.AxisTitleX.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LCH_H");
                    model.AxisTitleY.Label.Text = TheGlobalization.Default.T("IDS_LISTITEM_LAB_L");
                    model.AxisX.Max.AutoValue = 90;
                    model.AxisX.Max.ManualValue = 90;
                    model.AxisX.Min.AutoValue = 0;
                    model.AxisX.Min.ManualValue = 0;
                    model.ScaleX.MainScale.GridSpacing.AutoValue = 15;
                    model.ScaleX.MainScale.GridSpacing.ManualValue = 15;
                    model.AxisY.Max.AutoValue = 80;
                    model.AxisY.Max.ManualValue = 80;
                    model.AxisY.Min.AutoValue = 50;
                    model.AxisY.Min.ManualValue = 50;
                    model.ScaleY.MainScale.GridSpacing.AutoValue = 5;
                    model.ScaleY.MainScale.GridSpacing.ManualValue = 5;
                    break;
            }
        }

        /// <summary>
        /// DataListPrint
        /// </summary>
        public void DataListPrint()
        {
            // The view model only raises CallPrint; the null-conditional call makes this a no-op
            // when no handler is attached.
            CallPrint?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// SetCurrentGroupNameText
        /// </summary>
        /// <param name="currentGroupName">Current Group</param>
        public void SetCurrentGroupNameText(string currentGroupName)
        {
            // Passes the text straight to the bindable property, which raises the change
            // notification.
            CurrentGroupNameText = currentGroupName;
        }

        /// <summary>
        /// SetObservationConditionText
        /// </summary>
        /// <param name="obs">Observer</param>
        /// <param name="ill">Illuminant</param>
        public void SetObservationConditionText(ObserverEnum obs, IlluminantEnum ill)
        {
            // Builds the localized label, a full-width colon, then observer and illuminant joined
            // by a slash, as in "label：observer/illuminant".
            ObservationConditionText = TheGlobalization.Default.T("IDS_CMSA_OBSCONSETTING_ILLOBS_SETTING_LABEL") + "：" + obs.DispString() + "/" + ill.DispString();
        }

        #endregion
    }
}
