using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary> Settings class. </summary>
    public class Settings
    {
        /// <summary> The tag 1. </summary>
        private string _tag1;

        /// <summary> The total judgment pass background color. </summary>
        private uint _totalJudgmentPassBackgroundColor;

        /// <summary> The total judgment pass text color. </summary>
        private uint _totalJudgmentPassTextColor;

        /// <summary> The total judgment fail background color. </summary>
        private uint _totalJudgmentFailBackgroundColor;

        /// <summary> The total judgment fail text color. </summary>
        private uint _totalJudgmentFailTextColor;

        /// <summary> The pass string. </summary>
        private string _passString;

        /// <summary> The fail string. </summary>
        private string _failString;

        /// <summary> The item judgment pass text color. </summary>
        private uint _itemJudgmentPassTextColor;

        /// <summary> The item judgment fail text color. </summary>
        private uint _itemJudgmentFailTextColor;

        /// <summary> The item judgment pass background color. </summary>
        private uint _itemJudgmentPassBackgroundColor;

        /// <summary> The item judgment fail background color. </summary>
        private uint _itemJudgmentFailBackgroundColor;

        /// <summary> The item judgment warning text color. </summary>
        private uint _itemJudgmentWarningTextColor;

        /// <summary> The item judgment warning background color. </summary>
        private uint _itemJudgmentWarningBackgroundColor;

        /// <summary> The warning string. </summary>
        private string _warningString;

        /// <summary> The total judgment warning text color. </summary>
        private uint _totalJudgmentWarningTextColor;

        /// <summary> The total judgment warning background color. </summary>
        private uint _totalJudgmentWarningBackgroundColor;

        /// <summary> The warning level. </summary>
        private int _warningLevel;

        /// <summary> The warning flag. </summary>
        private ushort _warningFlag;

        /// <summary> List of user formula indexes. </summary>
        private List<UserFormula> _userFormulaIndexList;

        /// <summary> The flag to use auto-generated name for target. </summary>
        private ushort _targetAutoNamingFlag;

        /// <summary> The flag to use auto-generated name for sample. </summary>
        private ushort _sampleAutoNamingFlag;

        /// <summary> The target combo select. </summary>
        private int _targetComboSelect;

        /// <summary> The auto naming string for target. </summary>
        private string _TargetAutoNamingString;

        /// <summary> The element counter for Target. </summary>
        private int _TargetNumberCounter;

        /// <summary> The sample combo select. </summary>
        private int _sampleComboSelect;

        /// <summary> The auto naming string for sample. </summary>
        private string _sampleAutoNamingString;

        /// <summary> The element counter for sample. </summary>
        private int _sampleNumberCounter;

        /// <summary> The target settingtype. </summary>
        private int _targetSettingtype;

        /// <summary> The tree view background color. </summary>
        private uint _treeViewBackgroundColor;

        /// <summary> The show statistics flag in list. </summary>
        private ushort _showStatisticsFlagInList;

        /// <summary> The statistics maximum flag in list. </summary>
        private ushort _statisticsMaxFlagInList;

        /// <summary> The statistics minimum flag in list. </summary>
        private ushort _statisticsMinFlagInList;

        /// <summary> The statistics mean flag in list. </summary>
        private ushort _statisticsMeanFlagInList;

        /// <summary> The statistics standard deviation flag in list. </summary>
        private ushort _statisticsStdDevFlagInList;

        /// <summary> The statistics no fail flag in list. </summary>
        private ushort _statisticsNoFailFlagInList;

        /// <summary> The statistics pass ratio flag in list. </summary>
        private ushort _statisticsPassRatioFlagInList;

        /// <summary> The statistics range check flag in list. </summary>
        private ushort _statisticsRangeCheckFlagInList;

        /// <summary> The show linked target flag in list. </summary>
        private ushort _showLinkedTargetFlagInList;

        /// <summary> The automatic adjust column width flag. </summary>
        private ushort _autoAdjustColumnWidthFlag;

        /// <summary> The list view linked target background color. </summary>
        private uint _listViewLinkedTargetBackgroundColor;

        /// <summary> The list view statistics background color. </summary>
        private uint _listViewStatisticsBackgroundColor;

        /// <summary> The list view data background color. </summary>
        private uint _listViewDataBackgroundColor;

        /// <summary> The canvas view background color. </summary>
        private uint _canvasViewBackgroundColor;

        /// <summary> The canvas view grid color. </summary>
        private uint _canvasViewGridColor;

        /// <summary> The canvas view grid flag. </summary>
        private ushort _canvasViewGridFlag;

        /// <summary> The edit mode flag. </summary>
        private ushort _editModeFlag;

        /// <summary> The print view background color. </summary>
        private uint _printViewBackgroundColor;

        /// <summary> The print view grid color. </summary>
        private uint _printViewGridColor;

        /// <summary> The print view grid flag. </summary>
        private ushort _printViewGridFlag;

        /// <summary> The status window background color. </summary>
        private uint _statusWindowBackgroundColor;

        /// <summary> The skin select number. </summary>
        private int _skinSelectNumber;

        /// <summary> The header flag. </summary>
        private ushort _headerFlag;

        /// <summary> The print image select flag. </summary>
        private int _printImageSelectFlag;

        /// <summary> The footer flag. </summary>
        private ushort _footerFlag;

        /// <summary> The print margin left. </summary>
        private int _printMarginLeft;

        /// <summary> The print margin right. </summary>
        private int _printMarginRight;

        /// <summary> The print margin top. </summary>
        private int _printMarginTop;

        /// <summary> The print margin bottom. </summary>
        private int _printMarginBottom;

        /// <summary> The direction. </summary>
        private ushort _direction;

        /// <summary> The header string. </summary>
        private string _headerString;

        /// <summary> The footer string. </summary>
        private string _footerString;

        /// <summary> List of list items. </summary>
        private List<Item> _listItemList;

        /// <summary> The list zoom ratio. </summary>
        private int _listZoomRatio;

        /// <summary> The l text color light. </summary>
        private uint _lTextColorLight;

        /// <summary> Color of the l background light. </summary>
        private uint _lBackgroundColorLight;

        /// <summary> The c text color less saturated 1. </summary>
        private uint _cTextColorLessSaturated1;

        /// <summary> Color of the c background less saturated 1. </summary>
        private uint _cBackgroundColorLessSaturated1;

        /// <summary> The l text color dark. </summary>
        private uint _lTextColorDark;

        /// <summary> Color of the l background dark. </summary>
        private uint _lBackgroundColorDark;

        /// <summary> The c text color less saturated 2. </summary>
        private uint _cTextColorLessSaturated2;

        /// <summary> Color of the c background less saturated 2. </summary>
        private uint _cBackgroundColorLessSaturated2;

        /// <summary> The h text color redder. </summary>
        private uint _hTextColorRedder;

        /// <summary> Color of the h background redder. </summary>
        private uint _hBackgroundColorRedder;

        /// <summary> The h text color yellower. </summary>
        private uint _hTextColorYellower;

        /// <summary> Color of the h background yellower. </summary>
        private uint _hBackgroundColorYellower;

        /// <summary> The h text color greener. </summary>
        private uint _hTextColorGreener;

        /// <summary> Color of the h background greener. </summary>
        private uint _hBackgroundColorGreener;

        /// <summary> The h text color bluer. </summary>
        private uint _hTextColorBluer;

        /// <summary> Color of the h background bluer. </summary>
        private uint _hBackgroundColorBluer;

        /// <summary> The a text color less red. </summary>
        private uint _aTextColorLessRed;

        /// <summary> Color of the a background less red. </summary>
        private uint _aBackgroundColorLessRed;

        /// <summary> The b text color less yellow. </summary>
        private uint _bTextColorLessYellow;

        /// <summary> Color of the b background less yellow. </summary>
        private uint _bBackgroundColorLessYellow;

        /// <summary> The a text colorllessgreen. </summary>
        private uint _aTextColorLlessGreen;

        /// <summary> Color of the a background less green. </summary>
        private uint _aBackgroundColorLessGreen;

        /// <summary> The b text color less blue. </summary>
        private uint _bTextColorLessBlue;

        /// <summary> Color of the b background less blue. </summary>
        private uint _bBackgroundColorLessBlue;

        /// <summary> The dummy 1. </summary>
        private int _dummy1;

        /// <summary> The color assessment text. </summary>
        private byte _colorAssessmentText;

        /// <summary> The byte dummy 1. </summary>
        private byte _byteDummy1;

        /// <summary> The byte dummy 2. </summary>
        private byte _byteDummy2;

        /// <summary> The byte dummy 3. </summary>
        private byte _byteDummy3;

        /// <summary> The dummy 2. </summary>
        private int _dummy2;

        /// <summary> The dummy 3. </summary>
        private int _dummy3;

        /// <summary> The tag 2. </summary>
        private string _tag2;

        /// <summary> List of list item tolerance data lists. </summary>
        private List<List<ToleranceCountNMap>> _listItemToleranceDataList;

        /// <summary> List of default bank tole lists. </summary>
        private List<List<float>> _defaultBankToleList;

        /// <summary> The header rectangle left. </summary>
        private int _rectHeaderLeft;

        /// <summary> The header rectangle top. </summary>
        private int _rectHeaderTop;

        /// <summary> The header rectangle right. </summary>
        private int _rectHeaderRight;

        /// <summary> The header rectangle bottom. </summary>
        private int _rectHeaderBottom;

        /// <summary> The footer rectangle left. </summary>
        private int _rectFooterLeft;

        /// <summary> The footer rectangle top. </summary>
        private int _rectFooterTop;

        /// <summary> The footer rectangle right. </summary>
        private int _rectFooterRight;

        /// <summary> The footer rectangle bottom. </summary>
        private int _rectFooterBottom;

        /// <summary> The view display header footer flag. </summary>
        private byte _viewDisplayHeaderFooterFlag;

        /// <summary> The view display print layout flag. </summary>
        private byte _viewDisplayPrintLayoutFlag;

        /// <summary> The view grid interval. </summary>
        private int _viewGridInterval;

        /// <summary> The print grid interval. </summary>
        private int _printGridInterval;

        /// <summary> List of code checks. </summary>
        private List<bool> _codeCheckList;

        /// <summary> List of labels or titles. </summary>
        private List<string> _labelOrTitleList;

        /// <summary> List of code title data targets. </summary>
        private List<string> _codeTitleDataTargetList;

        /// <summary> List of code title data samples. </summary>
        private List<string> _codeTitleDataSampleList;

        /// <summary> List of number checks. </summary>
        private List<bool> _numberCheckList;

        /// <summary> List of numeric titles. </summary>
        private List<string> _numericTitleList;

        /// <summary> List of numeric title data targets. </summary>
        private List<string> _numericTitleDataTargetList;

        /// <summary> List of numeric title data samples. </summary>
        private List<string> _numericTitleDataSampleList;

        /// <summary> The visual check flag. </summary>
        private ushort _visualCheckFlag;

        /// <summary> The visual check priority flag. </summary>
        private ushort _visualCheckPriorityFlag;

        /// <summary> The F 555 parameter value 1. </summary>
        private float _f555ParamValue1;

        /// <summary> The F 555 parameter value 2. </summary>
        private float _f555ParamValue2;

        /// <summary> The F 555 parameter value 3. </summary>
        private float _f555ParamValue3;

        /// <summary> The label show in. </summary>
        private int _presetDataModelLabelShowIn;

        /// <summary> Full pathname of the label file. </summary>
        private string _presetDataModelLabelPath;

        /// <summary> The preset data model label with history list. </summary>
        private List<SupplementaryInformation> _presetDataModelLabelWithHistoryList;

        /// <summary> The number show in. </summary>
        private int _presetDataModelNumberShowIn;

        /// <summary> Full pathname of the file number. </summary>
        private string _presetDataModelNumberPath;

        /// <summary> The preset data model number with history list. </summary>
        private List<SupplementaryInformation> _presetDataModelNumberWithHistoryList;

        /// <summary> The printed selected item. </summary>
        private byte _printedSelectedItem;

        /// <summary> The signal color index ok string. </summary>
        private string _signalColorIndexOkString;

        /// <summary> The signal color index ng string. </summary>
        private string _signalColorIndexNgString;

        /// <summary> The signal color index os string color. </summary>
        private int _signalColorIndexOSStringColor;

        /// <summary> The signal color index ok back ground color. </summary>
        private int _signalColorIndexOkBackGroundColor;

        /// <summary> The signal color index ng string color. </summary>
        private int _signalColorIndexNgStringColor;

        /// <summary> The color of the signal color index ng string. </summary>
        private int _signalColorIndexNGStringColor;

        /// <summary> List of signal color indices. </summary>
        private List<SignalColorIndex> _signalColorIndexList;

        /// <summary> The signal color index judgement. </summary>
        private uint _signalColorIndexJudgement;

        /// <summary> List of optional tolerances. </summary>
        private List<OptionalTolerance> _optionalToleranceList;

        /// <summary> The CCS selection count for target mode. </summary>
        private int _forTargetSelectionCountInCcsMode;

        /// <summary> The parameter for matched processing. </summary>
        private int _matchParam;

        /// <summary> The maximum value comparison for auto target and ccs. </summary>
        private float _maxValueComparisonForAutoTargetAndCcs;

        /// <summary> The group traits based upon bank selection. </summary>
        private string _toSetGroupTraitsBasedUponBankSelection;

        /// <summary> The statistics maximum flag in graph. </summary>
        private int _statisticsMaxFlagInGraph;

        /// <summary> The statistics minimum flag in graph. </summary>
        private int _statisticsMinFlagInGraph;

        /// <summary> The statistics mean flag in graph. </summary>
        private int _statisticsMeanFlagInGraph;

        /// <summary> The statistics standard deviation flag in graph. </summary>
        private int _statisticsStdDevFlagInGraph;

        /// <summary> The statistics range check flag in graph. </summary>
        private int _statRangeCheckFlagInGraph;

        /// <summary> Number of all statistics. </summary>
        private int _allStatCount;

        #region Getter / Setter

        /// <summary> Gets or sets the first tag. </summary>
        /// <value> The first tag. </value>
        public string tag1
        {
            get => this._tag1;
            set => this._tag1 = value;
        }

        /// <summary> Gets or sets the total judgment pass background color. </summary>
        /// <value> The total judgment pass background color. </value>
        public uint totalJudgmentPassBackgroundColor
        {
            get => this._totalJudgmentPassBackgroundColor;
            set => this._totalJudgmentPassBackgroundColor = value;
        }

        /// <summary> Gets or sets the total judgment pass text color. </summary>
        /// <value> The total judgment pass text color. </value>
        public uint totalJudgmentPassTextColor
        {
            get => this._totalJudgmentPassTextColor;
            set => this._totalJudgmentPassTextColor = value;
        }

        /// <summary> Gets or sets the total judgment fail background color. </summary>
        /// <value> The total judgment fail background color. </value>
        public uint totalJudgmentFailBackgroundColor
        {
            get => this._totalJudgmentFailBackgroundColor;
            set => this._totalJudgmentFailBackgroundColor = value;
        }

        /// <summary> Gets or sets the total judgment text color of the fail. </summary>
        /// <value> The total judgment text color of the fail. </value>
        public uint totalJudgmentFailTextColor
        {
            get => this._totalJudgmentFailTextColor;
            set => this._totalJudgmentFailTextColor = value;
        }

        /// <summary> Gets or sets the pass string. </summary>
        /// <value> The pass string. </value>
        public string passString
        {
            get => this._passString;
            set => this._passString = value;
        }

        /// <summary> Gets or sets the fail string. </summary>
        /// <value> The fail string. </value>
        public string failString
        {
            get => this._failString;
            set => this._failString = value;
        }

        /// <summary> Gets or sets the item judgment text color of the pass. </summary>
        /// <value> The item judgment text color of the pass. </value>
        public uint itemJudgmentPassTextColor
        {
            get => this._itemJudgmentPassTextColor;
            set => this._itemJudgmentPassTextColor = value;
        }

        /// <summary> Gets or sets the item judgment text color of the fail. </summary>
        /// <value> The item judgment text color of the fail. </value>
        public uint itemJudgmentFailTextColor
        {
            get => this._itemJudgmentFailTextColor;
            set => this._itemJudgmentFailTextColor = value;
        }

        /// <summary> Gets or sets the item judgment background color of the pass. </summary>
        /// <value> The item judgment background color of the pass. </value>
        public uint itemJudgmentPassBackgroundColor
        {
            get => this._itemJudgmentPassBackgroundColor;
            set => this._itemJudgmentPassBackgroundColor = value;
        }

        /// <summary> Gets or sets the item judgment background color of the fail. </summary>
        /// <value> The item judgment background color of the fail. </value>
        public uint itemJudgmentFailBackgroundColor
        {
            get => this._itemJudgmentFailBackgroundColor;
            set => this._itemJudgmentFailBackgroundColor = value;
        }

        /// <summary> Gets or sets the item judgment text color of the warning. </summary>
        /// <value> The item judgment text color of the warning. </value>
        public uint itemJudgmentWarningTextColor
        {
            get => this._itemJudgmentWarningTextColor;
            set => this._itemJudgmentWarningTextColor = value;
        }

        /// <summary> Gets or sets the item judgment background color of the warning. </summary>
        /// <value> The item judgment background color of the warning. </value>
        public uint itemJudgmentWarningBackgroundColor
        {
            get => this._itemJudgmentWarningBackgroundColor;
            set => this._itemJudgmentWarningBackgroundColor = value;
        }

        /// <summary> Gets or sets the warning string. </summary>
        /// <value> The warning string. </value>
        public string warningString
        {
            get => this._warningString;
            set => this._warningString = value;
        }

        /// <summary> Gets or sets the total judgment text color of the warning. </summary>
        /// <value> The total judgment text color of the warning. </value>
        public uint totalJudgmentWarningTextColor
        {
            get => this._totalJudgmentWarningTextColor;
            set => this._totalJudgmentWarningTextColor = value;
        }

        /// <summary> Gets or sets the total judgment background color of the warning. </summary>
        /// <value> The total judgment background color of the warning. </value>
        public uint totalJudgmentWarningBackgroundColor
        {
            get => this._totalJudgmentWarningBackgroundColor;
            set => this._totalJudgmentWarningBackgroundColor = value;
        }

        /// <summary> Gets or sets the warning level. </summary>
        /// <value> The warning level. </value>
        public int warningLevel
        {
            get => this._warningLevel;
            set => this._warningLevel = value;
        }

        /// <summary> Gets or sets the warning flag. </summary>
        /// <value> The warning flag. </value>
        public ushort warningFlag
        {
            get => this._warningFlag;
            set => this._warningFlag = value;
        }

        /// <summary> Gets or sets a list of user formula indices. </summary>
        /// <value> A list of user formula indices. </value>
        public List<UserFormula> userFormulaIndexList
        {
            get => this._userFormulaIndexList;
            set => this._userFormulaIndexList = value;
        }

        /// <summary> Gets or sets the target automatic naming flag. </summary>
        /// <value> The target automatic naming flag. </value>
        public ushort targetAutoNamingFlag
        {
            get => this._targetAutoNamingFlag;
            set => this._targetAutoNamingFlag = value;
        }

        /// <summary> Gets or sets the sample automatic naming flag. </summary>
        /// <value> The sample automatic naming flag. </value>
        public ushort sampleAutoNamingFlag
        {
            get => this._sampleAutoNamingFlag;
            set => this._sampleAutoNamingFlag = value;
        }

        /// <summary> Gets or sets the target combo select. </summary>
        /// <value> The target combo select. </value>
        public int targetComboSelect
        {
            get => this._targetComboSelect;
            set => this._targetComboSelect = value;
        }

        /// <summary> Gets or sets the target automatic naming string. </summary>
        /// <value> The target automatic naming string. </value>
        public string TargetAutoNamingString
        {
            get => this._TargetAutoNamingString;
            set => this._TargetAutoNamingString = value;
        }

        /// <summary> Gets or sets the target number counter. </summary>
        /// <value> The target number counter. </value>
        public int TargetNumberCounter
        {
            get => this._TargetNumberCounter;
            set => this._TargetNumberCounter = value;
        }

        /// <summary> Gets or sets the sample combo select. </summary>
        /// <value> The sample combo select. </value>
        public int sampleComboSelect
        {
            get => this._sampleComboSelect;
            set => this._sampleComboSelect = value;
        }

        /// <summary> Gets or sets the sample automatic naming string. </summary>
        /// <value> The sample automatic naming string. </value>
        public string sampleAutoNamingString
        {
            get => this._sampleAutoNamingString;
            set => this._sampleAutoNamingString = value;
        }

        /// <summary> Gets or sets the sample number counter. </summary>
        /// <value> The sample number counter. </value>
        public int sampleNumberCounter
        {
            get => this._sampleNumberCounter;
            set => this._sampleNumberCounter = value;
        }

        /// <summary> Gets or sets the type of the target settings. </summary>
        /// <value> The type of the target settings. </value>
        public int targetSettingtype
        {
            get => this._targetSettingtype;
            set => this._targetSettingtype = value;
        }

        /// <summary> Gets or sets the tree view background color. </summary>
        /// <value> The tree view background color. </value>
        public uint treeViewBackgroundColor
        {
            get => this._treeViewBackgroundColor;
            set => this._treeViewBackgroundColor = value;
        }

        /// <summary> Gets or sets the show statistics flag in list. </summary>
        /// <value> The show statistics flag in list. </value>
        public ushort showStatisticsFlagInList
        {
            get => this._showStatisticsFlagInList;
            set => this._showStatisticsFlagInList = value;
        }

        /// <summary> Gets or sets the statistics maximum flag in list. </summary>
        /// <value> The statistics maximum flag in list. </value>
        public ushort statisticsMaxFlagInList
        {
            get => this._statisticsMaxFlagInList;
            set => this._statisticsMaxFlagInList = value;
        }

        /// <summary> Gets or sets the statistics minimum flag in list. </summary>
        /// <value> The statistics minimum flag in list. </value>
        public ushort statisticsMinFlagInList
        {
            get => this._statisticsMinFlagInList;
            set => this._statisticsMinFlagInList = value;
        }

        /// <summary> Gets or sets the statistics mean flag in list. </summary>
        /// <value> The statistics mean flag in list. </value>
        public ushort statisticsMeanFlagInList
        {
            get => this._statisticsMeanFlagInList;
            set => this._statisticsMeanFlagInList = value;
        }

        /// <summary> Gets or sets the statistics standard deviation flag in list. </summary>
        /// <value> The statistics standard deviation flag in list. </value>
        public ushort statisticsStdDevFlagInList
        {
            get => this._statisticsStdDevFlagInList;
            set => this._statisticsStdDevFlagInList = value;
        }

        /// <summary> Gets or sets the statistics no fail flag in list. </summary>
        /// <value> The statistics no fail flag in list. </value>
        public ushort statisticsNoFailFlagInList
        {
            get => this._statisticsNoFailFlagInList;
            set => this._statisticsNoFailFlagInList = value;
        }

        /// <summary> Gets or sets the statistics pass ratio flag in list. </summary>
        /// <value> The statistics pass ratio flag in list. </value>
        public ushort statisticsPassRatioFlagInList
        {
            get => this._statisticsPassRatioFlagInList;
            set => this._statisticsPassRatioFlagInList = value;
        }

        /// <summary> Gets or sets the statistics range check flag in list. </summary>
        /// <value> The statistics range check flag in list. </value>
        public ushort statisticsRangeCheckFlagInList
        {
            get => this._statisticsRangeCheckFlagInList;
            set => this._statisticsRangeCheckFlagInList = value;
        }

        /// <summary> Gets or sets the show linked target flag in list. </summary>
        /// <value> The show linked target flag in list. </value>
        public ushort showLinkedTargetFlagInList
        {
            get => this._showLinkedTargetFlagInList;
            set => this._showLinkedTargetFlagInList = value;
        }

        /// <summary> Gets or sets the automatic adjust column width flag. </summary>
        /// <value> The automatic adjust column width flag. </value>
        public ushort autoAdjustColumnWidthFlag
        {
            get => this._autoAdjustColumnWidthFlag;
            set => this._autoAdjustColumnWidthFlag = value;
        }

        /// <summary> Gets or sets the list view linked target background color. </summary>
        /// <value> The list view linked target background color. </value>
        public uint listViewLinkedTargetBackgroundColor
        {
            get => this._listViewLinkedTargetBackgroundColor;
            set => this._listViewLinkedTargetBackgroundColor = value;
        }

        /// <summary> Gets or sets the list view statistics background color. </summary>
        /// <value> The list view statistics background color. </value>
        public uint listViewStatisticsBackgroundColor
        {
            get => this._listViewStatisticsBackgroundColor;
            set => this._listViewStatisticsBackgroundColor = value;
        }

        /// <summary> Gets or sets the list view data background color. </summary>
        /// <value> The list view data background color. </value>
        public uint listViewDataBackgroundColor
        {
            get => this._listViewDataBackgroundColor;
            set => this._listViewDataBackgroundColor = value;
        }

        /// <summary> Gets or sets the canvas view background color. </summary>
        /// <value> The canvas view background color. </value>
        public uint canvasViewBackgroundColor
        {
            get => this._canvasViewBackgroundColor;
            set => this._canvasViewBackgroundColor = value;
        }

        /// <summary> Gets or sets the color of the canvas view grid. </summary>
        /// <value> The color of the canvas view grid. </value>
        public uint canvasViewGridColor
        {
            get => this._canvasViewGridColor;
            set => this._canvasViewGridColor = value;
        }

        /// <summary> Gets or sets the canvas view grid flag. </summary>
        /// <value> The canvas view grid flag. </value>
        public ushort canvasViewGridFlag
        {
            get => this._canvasViewGridFlag;
            set => this._canvasViewGridFlag = value;
        }

        /// <summary> Gets or sets the edit mode flag. </summary>
        /// <value> The edit mode flag. </value>
        public ushort editModeFlag
        {
            get => this._editModeFlag;
            set => this._editModeFlag = value;
        }

        /// <summary> Gets or sets the print view background color. </summary>
        /// <value> The print view background color. </value>
        public uint printViewBackgroundColor
        {
            get => this._printViewBackgroundColor;
            set => this._printViewBackgroundColor = value;
        }

        /// <summary> Gets or sets the color of the print view grid. </summary>
        /// <value> The color of the print view grid. </value>
        public uint printViewGridColor
        {
            get => this._printViewGridColor;
            set => this._printViewGridColor = value;
        }

        /// <summary> Gets or sets the print view grid flag. </summary>
        /// <value> The print view grid flag. </value>
        public ushort printViewGridFlag
        {
            get => this._printViewGridFlag;
            set => this._printViewGridFlag = value;
        }

        /// <summary> Gets or sets the status window background color. </summary>
        /// <value> The status window background color. </value>
        public uint statusWindowBackgroundColor
        {
            get => this._statusWindowBackgroundColor;
            set => this._statusWindowBackgroundColor = value;
        }

        /// <summary> Gets or sets the skin select number. </summary>
        /// <value> The skin select number. </value>
        public int skinSelectNumber
        {
            get => this._skinSelectNumber;
            set => this._skinSelectNumber = value;
        }

        /// <summary> Gets or sets the header flag. </summary>
        /// <value> The header flag. </value>
        public ushort headerFlag
        {
            get => this._headerFlag;
            set => this._headerFlag = value;
        }

        /// <summary> Gets or sets the print image select flag. </summary>
        /// <value> The print image select flag. </value>
        public int printImageSelectFlag
        {
            get => this._printImageSelectFlag;
            set => this._printImageSelectFlag = value;
        }

        /// <summary> Gets or sets the footer flag. </summary>
        /// <value> The footer flag. </value>
        public ushort footerFlag
        {
            get => this._footerFlag;
            set => this._footerFlag = value;
        }

        /// <summary> Gets or sets the print margin left. </summary>
        /// <value> The print margin left. </value>
        public int printMarginLeft
        {
            get => this._printMarginLeft;
            set => this._printMarginLeft = value;
        }

        /// <summary> Gets or sets the print margin right. </summary>
        /// <value> The print margin right. </value>
        public int printMarginRight
        {
            get => this._printMarginRight;
            set => this._printMarginRight = value;
        }

        /// <summary> Gets or sets the print margin top. </summary>
        /// <value> The print margin top. </value>
        public int printMarginTop
        {
            get => this._printMarginTop;
            set => this._printMarginTop = value;
        }

        /// <summary> Gets or sets the print margin bottom. </summary>
        /// <value> The print margin bottom. </value>
        public int printMarginBottom
        {
            get => this._printMarginBottom;
            set => this._printMarginBottom = value;
        }

        /// <summary> Gets or sets the direction. </summary>
        /// <value> The direction. </value>
        public ushort direction
        {
            get => this._direction;
            set => this._direction = value;
        }

        /// <summary> Gets or sets the header string. </summary>
        /// <value> The header string. </value>
        public string headerString
        {
            get => this._headerString;
            set => this._headerString = value;
        }

        /// <summary> Gets or sets the footer string. </summary>
        /// <value> The footer string. </value>
        public string footerString
        {
            get => this._footerString;
            set => this._footerString = value;
        }

        /// <summary> Gets or sets a list of list items. </summary>
        /// <value> A list of list items. </value>
        public List<Item> listItemList
        {
            get => this._listItemList;
            set => this._listItemList = value;
        }

        /// <summary> Gets or sets the list zoom ratio. </summary>
        /// <value> The list zoom ratio. </value>
        public int listZoomRatio
        {
            get => this._listZoomRatio;
            set => this._listZoomRatio = value;
        }

        /// <summary> Gets or sets the color of the l text. </summary>
        /// <value> The color of the l text. </value>
        public uint lTextColorLight
        {
            get => this._lTextColorLight;
            set => this._lTextColorLight = value;
        }

        /// <summary> Gets or sets the color of the l background. </summary>
        /// <value> The color of the l background. </value>
        public uint lBackgroundColorLight
        {
            get => this._lBackgroundColorLight;
            set => this._lBackgroundColorLight = value;
        }

        /// <summary> Gets or sets the color of the c text. </summary>
        /// <value> The color of the c text. </value>
        public uint cTextColorLessSaturated1
        {
            get => this._cTextColorLessSaturated1;
            set => this._cTextColorLessSaturated1 = value;
        }

        /// <summary> Gets or sets the color of the c background. </summary>
        /// <value> The color of the c background. </value>
        public uint cBackgroundColorLessSaturated1
        {
            get => this._cBackgroundColorLessSaturated1;
            set => this._cBackgroundColorLessSaturated1 = value;
        }

        /// <summary> Gets or sets the color of the l text. </summary>
        /// <value> The color of the l text. </value>
        public uint lTextColorDark
        {
            get => this._lTextColorDark;
            set => this._lTextColorDark = value;
        }

        /// <summary> Gets or sets the color of the l background. </summary>
        /// <value> The color of the l background. </value>
        public uint lBackgroundColorDark
        {
            get => this._lBackgroundColorDark;
            set => this._lBackgroundColorDark = value;
        }

        /// <summary> Gets or sets the color of the c text. </summary>
        /// <value> The color of the c text. </value>
        public uint cTextColorLessSaturated2
        {
            get => this._cTextColorLessSaturated2;
            set => this._cTextColorLessSaturated2 = value;
        }

        /// <summary> Gets or sets the color of the c background. </summary>
        /// <value> The color of the c background. </value>
        public uint cBackgroundColorLessSaturated2
        {
            get => this._cBackgroundColorLessSaturated2;
            set => this._cBackgroundColorLessSaturated2 = value;
        }

        /// <summary> Gets or sets the color of the h text. </summary>
        /// <value> The color of the h text. </value>
        public uint hTextColorRedder
        {
            get => this._hTextColorRedder;
            set => this._hTextColorRedder = value;
        }

        /// <summary> Gets or sets the color of the h background. </summary>
        /// <value> The color of the h background. </value>
        public uint hBackgroundColorRedder
        {
            get => this._hBackgroundColorRedder;
            set => this._hBackgroundColorRedder = value;
        }

        /// <summary> Gets or sets the color of the h text. </summary>
        /// <value> The color of the h text. </value>
        public uint hTextColorYellower
        {
            get => this._hTextColorYellower;
            set => this._hTextColorYellower = value;
        }

        /// <summary> Gets or sets the color of the h background. </summary>
        /// <value> The color of the h background. </value>
        public uint hBackgroundColorYellower
        {
            get => this._hBackgroundColorYellower;
            set => this._hBackgroundColorYellower = value;
        }

        /// <summary> Gets or sets the color of the h text. </summary>
        /// <value> The color of the h text. </value>
        public uint hTextColorGreener
        {
            get => this._hTextColorGreener;
            set => this._hTextColorGreener = value;
        }

        /// <summary> Gets or sets the color of the h background. </summary>
        /// <value> The color of the h background. </value>
        public uint hBackgroundColorGreener
        {
            get => this._hBackgroundColorGreener;
            set => this._hBackgroundColorGreener = value;
        }

        /// <summary> Gets or sets the color of the h text. </summary>
        /// <value> The color of the h text. </value>
        public uint hTextColorBluer
        {
            get => this._hTextColorBluer;
            set => this._hTextColorBluer = value;
        }

        /// <summary> Gets or sets the color of the h background. </summary>
        /// <value> The color of the h background. </value>
        public uint hBackgroundColorBluer
        {
            get => this._hBackgroundColorBluer;
            set => this._hBackgroundColorBluer = value;
        }

        /// <summary> Gets or sets the color of the a text. </summary>
        /// <value> The color of the a text. </value>
        public uint aTextColorLessRed
        {
            get => this._aTextColorLessRed;
            set => this._aTextColorLessRed = value;
        }

        /// <summary> Gets or sets the color of the a background. </summary>
        /// <value> The color of the a background. </value>
        public uint aBackgroundColorLessRed
        {
            get => this._aBackgroundColorLessRed;
            set => this._aBackgroundColorLessRed = value;
        }

        /// <summary> Gets or sets the color of the b text. </summary>
        /// <value> The color of the b text. </value>
        public uint bTextColorLessYellow
        {
            get => this._bTextColorLessYellow;
            set => this._bTextColorLessYellow = value;
        }

        /// <summary> Gets or sets the color of the b background. </summary>
        /// <value> The color of the b background. </value>
        public uint bBackgroundColorLessYellow
        {
            get => this._bBackgroundColorLessYellow;
            set => this._bBackgroundColorLessYellow = value;
        }

        /// <summary> Gets or sets the color of the a text. </summary>
        /// <value> The color of the a text. </value>
        public uint aTextColorLlessGreen
        {
            get => this._aTextColorLlessGreen;
            set => this._aTextColorLlessGreen = value;
        }

        /// <summary> Gets or sets the color of the a background. </summary>
        /// <value> The color of the a background. </value>
        public uint aBackgroundColorLessGreen
        {
            get => this._aBackgroundColorLessGreen;
            set => this._aBackgroundColorLessGreen = value;
        }

        /// <summary> Gets or sets the color of the b text. </summary>
        /// <value> The color of the b text. </value>
        public uint bTextColorLessBlue
        {
            get => this._bTextColorLessBlue;
            set => this._bTextColorLessBlue = value;
        }

        /// <summary> Gets or sets the color of the b background. </summary>
        /// <value> The color of the b background. </value>
        public uint bBackgroundColorLessBlue
        {
            get => this._bBackgroundColorLessBlue;
            set => this._bBackgroundColorLessBlue = value;
        }

        /// <summary> Gets or sets the first dummy. </summary>
        /// <value> The first dummy. </value>
        public int dummy1
        {
            get => this._dummy1;
            set => this._dummy1 = value;
        }

        /// <summary> Gets or sets the color assessment text. </summary>
        /// <value> The color assessment text. </value>
        public byte colorAssessmentText
        {
            get => this._colorAssessmentText;
            set => this._colorAssessmentText = value;
        }

        /// <summary> Gets or sets the first byte dummy. </summary>
        /// <value> The first byte dummy. </value>
        public byte byteDummy1
        {
            get => this._byteDummy1;
            set => this._byteDummy1 = value;
        }

        /// <summary> Gets or sets the second byte dummy. </summary>
        /// <value> The second byte dummy. </value>
        public byte byteDummy2
        {
            get => this._byteDummy2;
            set => this._byteDummy2 = value;
        }

        /// <summary> Gets or sets the third byte dummy. </summary>
        /// <value> The third byte dummy. </value>
        public byte byteDummy3
        {
            get => this._byteDummy3;
            set => this._byteDummy3 = value;
        }

        /// <summary> Gets or sets the second dummy. </summary>
        /// <value> The second dummy. </value>
        public int dummy2
        {
            get => this._dummy2;
            set => this._dummy2 = value;
        }

        /// <summary> Gets or sets the third dummy. </summary>
        /// <value> The third dummy. </value>
        public int dummy3
        {
            get => this._dummy3;
            set => this._dummy3 = value;
        }

        /// <summary> Gets or sets the tag 2. </summary>
        /// <value> The tag 2. </value>
        public string tag2
        {
            get => this._tag2;
            set => this._tag2 = value;
        }

        /// <summary> Gets or sets a list of list item tolerance data lists. </summary>
        /// <value> A list of list item tolerance data lists. </value>
        public List<List<ToleranceCountNMap>> listItemToleranceDataList
        {
            get => this._listItemToleranceDataList;
            set => this._listItemToleranceDataList = value;
        }

        /// <summary> Gets or sets a list of default bank toles. </summary>
        /// <value> A list of default bank toles. </value>
        public List<List<float>> defaultBankToleList
        {
            get => this._defaultBankToleList;
            set => this._defaultBankToleList = value;
        }

        /// <summary> Gets or sets the rectangle header left. </summary>
        /// <value> The rectangle header left. </value>
        public int rectHeaderLeft
        {
            get => this._rectHeaderLeft;
            set => this._rectHeaderLeft = value;
        }

        /// <summary> Gets or sets the rectangle header top. </summary>
        /// <value> The rectangle header top. </value>
        public int rectHeaderTop
        {
            get => this._rectHeaderTop;
            set => this._rectHeaderTop = value;
        }

        /// <summary> Gets or sets the rectangle header right. </summary>
        /// <value> The rectangle header right. </value>
        public int rectHeaderRight
        {
            get => this._rectHeaderRight;
            set => this._rectHeaderRight = value;
        }

        /// <summary> Gets or sets the rectangle header bottom. </summary>
        /// <value> The rectangle header bottom. </value>
        public int rectHeaderBottom
        {
            get => this._rectHeaderBottom;
            set => this._rectHeaderBottom = value;
        }

        /// <summary> Gets or sets the footer rectangle left. </summary>
        /// <value> The rectangle footer left. </value>
        public int rectFooterLeft
        {
            get => this._rectFooterLeft;
            set => this._rectFooterLeft = value;
        }

        /// <summary> Gets or sets the rectangle footer top. </summary>
        /// <value> The rectangle footer top. </value>
        public int rectFooterTop
        {
            get => this._rectFooterTop;
            set => this._rectFooterTop = value;
        }

        /// <summary> Gets or sets the rectangle footer right. </summary>
        /// <value> The rectangle footer right. </value>
        public int rectFooterRight
        {
            get => this._rectFooterRight;
            set => this._rectFooterRight = value;
        }

        /// <summary> Gets or sets the rectangle footer bottom. </summary>
        /// <value> The rectangle footer bottom. </value>
        public int rectFooterBottom
        {
            get => this._rectFooterBottom;
            set => this._rectFooterBottom = value;
        }

        /// <summary> Gets or sets the view display header footer flag. </summary>
        /// <value> The view display header footer flag. </value>
        public byte viewDisplayHeaderFooterFlag
        {
            get => this._viewDisplayHeaderFooterFlag;
            set => this._viewDisplayHeaderFooterFlag = value;
        }

        /// <summary> Gets or sets the view display print layout flag. </summary>
        /// <value> The view display print layout flag. </value>
        public byte viewDisplayPrintLayoutFlag
        {
            get => this._viewDisplayPrintLayoutFlag;
            set => this._viewDisplayPrintLayoutFlag = value;
        }

        /// <summary> Gets or sets the view grid interval. </summary>
        /// <value> The view grid interval. </value>
        public int viewGridInterval
        {
            get => this._viewGridInterval;
            set => this._viewGridInterval = value;
        }

        /// <summary> Gets or sets the print grid interval. </summary>
        /// <value> The print grid interval. </value>
        public int printGridInterval
        {
            get => this._printGridInterval;
            set => this._printGridInterval = value;
        }

        /// <summary> Gets or sets a list of code checks. </summary>
        /// <value> A list of code checks. </value>
        public List<bool> codeCheckList
        {
            get => this._codeCheckList;
            set => this._codeCheckList = value;
        }

        /// <summary> Gets or sets a list of label or titles. </summary>
        /// <value> A list of label or titles. </value>
        public List<string> labelOrTitleList
        {
            get => this._labelOrTitleList;
            set => this._labelOrTitleList = value;
        }

        /// <summary> Gets or sets a list of code title data targets. </summary>
        /// <value> A list of code title data targets. </value>
        public List<string> codeTitleDataTargetList
        {
            get => this._codeTitleDataTargetList;
            set => this._codeTitleDataTargetList = value;
        }

        /// <summary> Gets or sets a list of code title data samples. </summary>
        /// <value> A list of code title data samples. </value>
        public List<string> codeTitleDataSampleList
        {
            get => this._codeTitleDataSampleList;
            set => this._codeTitleDataSampleList = value;
        }

        /// <summary> Gets or sets a list of number checks. </summary>
        /// <value> A list of number checks. </value>
        public List<bool> numberCheckList
        {
            get => this._numberCheckList;
            set => this._numberCheckList = value;
        }

        /// <summary> Gets or sets a list of numeric titles. </summary>
        /// <value> A list of numeric titles. </value>
        public List<string> numericTitleList
        {
            get => this._numericTitleList;
            set => this._numericTitleList = value;
        }

        /// <summary> Gets or sets a list of numeric title data targets. </summary>
        /// <value> A list of numeric title data targets. </value>
        public List<string> numericTitleDataTargetList
        {
            get => this._numericTitleDataTargetList;
            set => this._numericTitleDataTargetList = value;
        }

        /// <summary> Gets or sets a list of numeric title data samples. </summary>
        /// <value> A list of numeric title data samples. </value>
        public List<string> numericTitleDataSampleList
        {
            get => this._numericTitleDataSampleList;
            set => this._numericTitleDataSampleList = value;
        }

        /// <summary> Gets or sets the visual check flag. </summary>
        /// <value> The visual check flag. </value>
        public ushort visualCheckFlag
        {
            get => this._visualCheckFlag;
            set => this._visualCheckFlag = value;
        }

        /// <summary> Gets or sets the visual check priority flag. </summary>
        /// <value> The visual check priority flag. </value>
        public ushort visualCheckPriorityFlag
        {
            get => this._visualCheckPriorityFlag;
            set => this._visualCheckPriorityFlag = value;
        }

        /// <summary> Gets or sets the first F 555 parameter value. </summary>
        /// <value> The first F 555 parameter value. </value>
        public float f555ParamValue1
        {
            get => this._f555ParamValue1;
            set => this._f555ParamValue1 = value;
        }

        /// <summary> Gets or sets the second F 555 parameter value. </summary>
        /// <value> The second F 555 parameter value. </value>
        public float f555ParamValue2
        {
            get => this._f555ParamValue2;
            set => this._f555ParamValue2 = value;
        }

        /// <summary> Gets or sets the third F 555 parameter value. </summary>
        /// <value> The third F 555 parameter value. </value>
        public float f555ParamValue3
        {
            get => this._f555ParamValue3;
            set => this._f555ParamValue3 = value;
        }

        /// <summary> Gets or sets the preset data model label show in. </summary>
        /// <value> The preset data model label show in. </value>
        public int presetDataModelLabelShowIn
        {
            get => this._presetDataModelLabelShowIn;
            set => this._presetDataModelLabelShowIn = value;
        }

        /// <summary> Gets or sets the preset data model label path. </summary>
        /// <value> The preset data model label path. </value>
        public string presetDataModelLabelPath
        {
            get => this._presetDataModelLabelPath;
            set => this._presetDataModelLabelPath = value;
        }

        /// <summary> Gets or sets the preset data model label with history list. </summary>
        /// <value> The preset data model label with history list. </value>
        public List<SupplementaryInformation> presetDataModelLabelWithHistoryList
        {
            get => this._presetDataModelLabelWithHistoryList;
            set => this._presetDataModelLabelWithHistoryList = value;
        }

        /// <summary> Gets or sets the preset data model number show in. </summary>
        /// <value> The preset data model number show in. </value>
        public int presetDataModelNumberShowIn
        {
            get => this._presetDataModelNumberShowIn;
            set => this._presetDataModelNumberShowIn = value;
        }

        /// <summary> Gets or sets the preset data model number path. </summary>
        /// <value> The preset data model number path. </value>
        public string presetDataModelNumberPath
        {
            get => this._presetDataModelNumberPath;
            set => this._presetDataModelNumberPath = value;
        }

        /// <summary> Gets or sets the preset data model number with history list. </summary>
        /// <value> The preset data model number with history list. </value>
        public List<SupplementaryInformation> presetDataModelNumberWithHistoryList
        {
            get => this._presetDataModelNumberWithHistoryList;
            set => this._presetDataModelNumberWithHistoryList = value;
        }

        /// <summary> Gets or sets the printed selected item. </summary>
        /// <value> The printed selected item. </value>
        public byte printedSelectedItem
        {
            get => this._printedSelectedItem;
            set => this._printedSelectedItem = value;
        }

        /// <summary> Gets or sets information describing the signal color index OK. </summary>
        /// <value> Information describing the signal color index OK. </value>
        public string signalColorIndexOkString
        {
            get => this._signalColorIndexOkString;
            set => this._signalColorIndexOkString = value;
        }

        /// <summary> Gets or sets information describing the signal color index NG. </summary>
        /// <value> Information describing the signal color index NG. </value>
        public string signalColorIndexNgString
        {
            get => this._signalColorIndexNgString;
            set => this._signalColorIndexNgString = value;
        }

        /// <summary> Gets or sets the color of the signal color index OS string. </summary>
        /// <value> The color of the signal color index OS string. </value>
        public int signalColorIndexOSStringColor
        {
            get => this._signalColorIndexOSStringColor;
            set => this._signalColorIndexOSStringColor = value;
        }

        /// <summary> Gets or sets the color of the signal color index okbackground. </summary>
        /// <value> The color of the signal color index okbackground. </value>
        public int signalColorIndexOkBackGroundColor
        {
            get => this._signalColorIndexOkBackGroundColor;
            set => this._signalColorIndexOkBackGroundColor = value;
        }

        /// <summary> Gets or sets the color of the signal color index ng string. </summary>
        /// <value> The color of the signal color index ng string. </value>
        public int signalColorIndexNgStringColor
        {
            get => this._signalColorIndexNgStringColor;
            set => this._signalColorIndexNgStringColor = value;
        }

        /// <summary> Gets or sets the signal color index NG string color. </summary>
        /// <value> The signal color index NG string color. </value>
        public int signalColorIndexNGStringColor
        {
            get => this._signalColorIndexNGStringColor;
            set => this._signalColorIndexNGStringColor = value;
        }

        /// <summary> Gets or sets a list of signal color indices. </summary>
        /// <value> A list of signal color indices. </value>
        public List<SignalColorIndex> signalColorIndexList
        {
            get => this._signalColorIndexList;
            set => this._signalColorIndexList = value;
        }

        /// <summary> Gets or sets the signal color index judgement. </summary>
        /// <value> The signal color index judgement. </value>
        public uint signalColorIndexJudgement
        {
            get => this._signalColorIndexJudgement;
            set => this._signalColorIndexJudgement = value;
        }

        /// <summary> Gets or sets a list of optional tolerances. </summary>
        /// <value> A list of optional tolerances. </value>
        public List<OptionalTolerance> optionalToleranceList
        {
            get => this._optionalToleranceList;
            set => this._optionalToleranceList = value;
        }

        /// <summary> Gets or sets the number of for target selections in ccsmode. </summary>
        /// <value> The number of for target selections in ccsmode. </value>
        public int forTargetSelectionCountInCcsMode
        {
            get => this._forTargetSelectionCountInCcsMode;
            set => this._forTargetSelectionCountInCcsMode = value;
        }

        /// <summary> Gets or sets the match parameter. </summary>
        /// <value> The match parameter. </value>
        public int matchParam
        {
            get => this._matchParam;
            set => this._matchParam = value;
        }

        /// <summary> Gets or sets the maximum value comparison for automatic target and ccs. </summary>
        /// <value> The maximum value comparison for automatic target and ccs. </value>
        public float maxValueComparisonForAutoTargetAndCcs
        {
            get => this._maxValueComparisonForAutoTargetAndCcs;
            set => this._maxValueComparisonForAutoTargetAndCcs = value;
        }

        /// <summary> Gets or sets the system for set group traits based upon bank selection. </summary>
        /// <value> The system for set group traits based upon bank selection. </value>
        public string toSetGroupTraitsBasedUponBankSelection
        {
            get => this._toSetGroupTraitsBasedUponBankSelection;
            set => this._toSetGroupTraitsBasedUponBankSelection = value;
        }

        /// <summary> Gets or sets the statistics maximum flag in graph. </summary>
        /// <value> The statistics maximum flag in graph. </value>
        public int statisticsMaxFlagInGraph
        {
            get => this._statisticsMaxFlagInGraph;
            set => this._statisticsMaxFlagInGraph = value;
        }

        /// <summary> Gets or sets the statistics minimum flag in graph. </summary>
        /// <value> The statistics minimum flag in graph. </value>
        public int statisticsMinFlagInGraph
        {
            get => this._statisticsMinFlagInGraph;
            set => this._statisticsMinFlagInGraph = value;
        }

        /// <summary> Gets or sets the statistics mean flag in graph. </summary>
        /// <value> The statistics mean flag in graph. </value>
        public int statisticsMeanFlagInGraph
        {
            get => this._statisticsMeanFlagInGraph;
            set => this._statisticsMeanFlagInGraph = value;
        }

        /// <summary> Gets or sets the statistics standard deviation flag in graph. </summary>
        /// <value> The statistics standard deviation flag in graph. </value>
        public int statisticsStdDevFlagInGraph
        {
            get => this._statisticsStdDevFlagInGraph;
            set => this._statisticsStdDevFlagInGraph = value;
        }

        /// <summary> Gets or sets the statistics range check flag in graph. </summary>
        /// <value> The statistics range check flag in graph. </value>
        public int statRangeCheckFlagInGraph
        {
            get => this._statRangeCheckFlagInGraph;
            set => this._statRangeCheckFlagInGraph = value;
        }

        /// <summary> Gets or sets number of all statistics. </summary>
        /// <value> Number of all statistics. </value>
        public int allStatCount
        {
            get => this._allStatCount;
            set => this._allStatCount = value;
        }

        #endregion

        /// <summary> Gets the settings. </summary>
        /// <param name="mesFileDataStream"> The mes file data stream. </param>
        /// <param name="fileVersionNum">    The file version number. </param>
        /// <param name="encode">            The encode. </param>
        /// <returns> The settings. </returns>
        public Settings getSettings(BinaryReader mesFileDataStream, int fileVersionNum, int encode)
        {
            // Stays null until the whole block has been read, so callers get either a fully read
            // object or null and never a half-filled one.
            Settings settings = null;
            string message = string.Empty;
            // Only the method name goes into the log message; it marks where reading stopped when
            // an error is reported.
            string nameSpaceAndClass = MethodBase.GetCurrentMethod().Name;

            try
            {
                // A new instance is filled and returned; the instance this method is called on is
                // never changed.
                settings = new Settings();

                // Every field below is read in strict file order with no markers or lengths
                // between them. Reordering, adding or dropping a read shifts all later fields and
                // corrupts everything after that point.
                settings.tag1 = MesFileData.getStringData(mesFileDataStream, encode);
                // Colours are read as raw unsigned 32-bit values and stored unchanged; no channel
                // order is applied here.
                settings.totalJudgmentPassBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.totalJudgmentPassTextColor = mesFileDataStream.ReadUInt32();
                settings.totalJudgmentFailBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.totalJudgmentFailTextColor = mesFileDataStream.ReadUInt32();
                // Strings are read through the shared helper with the caller's encoding, so how
                // many bytes each string takes depends on that helper and on encode.
                settings.passString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.failString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.itemJudgmentPassTextColor = mesFileDataStream.ReadUInt32();
                settings.itemJudgmentFailTextColor = mesFileDataStream.ReadUInt32();
                settings.itemJudgmentPassBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.itemJudgmentFailBackgroundColor = mesFileDataStream.ReadUInt32();
                // In the file the total-judgment warning background comes before its text colour,
                // which is the reverse of the item colours around it. The read order must match
                // the file, not the field declarations.
                settings.totalJudgmentWarningBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.totalJudgmentWarningTextColor = mesFileDataStream.ReadUInt32();
                settings.warningString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.itemJudgmentWarningTextColor = mesFileDataStream.ReadUInt32();
                settings.itemJudgmentWarningBackgroundColor = mesFileDataStream.ReadUInt32();
                // Warning level and flag are stored as read, with no range check.
                settings.warningLevel = mesFileDataStream.ReadInt32();
                settings.warningFlag = mesFileDataStream.ReadUInt16();
                // The count is unsigned 32-bit and is trusted as written. A zero count gives an
                // empty list rather than null.
                uint useridx_count = mesFileDataStream.ReadUInt32();
                settings.userFormulaIndexList = new List<UserFormula>();
                // Each entry is an Int32 id followed by three strings (before, after, title) in
                // that order. A count larger than the remaining data ends in a read exception and
                // a null result.
                for (int i = 0; i < useridx_count; i++)
                {
                    UserFormula userFormulaIndex = new UserFormula();
                    userFormulaIndex.userFormulaId = mesFileDataStream.ReadInt32();
                    userFormulaIndex.userFormulaBeforeString =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    userFormulaIndex.userFormulaAfterString =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    userFormulaIndex.userFormulaTitleString =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    settings.userFormulaIndexList.Add(userFormulaIndex);
                }

                settings.targetAutoNamingFlag = mesFileDataStream.ReadUInt16();
                settings.sampleAutoNamingFlag = mesFileDataStream.ReadUInt16();
                settings.targetComboSelect = mesFileDataStream.ReadInt32();
                settings.TargetAutoNamingString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.TargetNumberCounter = mesFileDataStream.ReadInt32();
                settings.sampleComboSelect = mesFileDataStream.ReadInt32();
                settings.sampleAutoNamingString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.sampleNumberCounter = mesFileDataStream.ReadInt32();
                settings.targetSettingtype = mesFileDataStream.ReadInt32();
                settings.treeViewBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.showStatisticsFlagInList = mesFileDataStream.ReadUInt16();
                settings.statisticsMaxFlagInList = mesFileDataStream.ReadUInt16();
                // Files below version 2100000 leave out these seven UInt16 statistics flags. For
                // those files the fields keep their default of 0, and the next read moves straight
                // on to the column-width flag.
                if (fileVersionNum >= 2100000)
                {
                    settings.statisticsMinFlagInList = mesFileDataStream.ReadUInt16();
                    settings.statisticsMeanFlagInList = mesFileDataStream.ReadUInt16();
                    settings.statisticsStdDevFlagInList = mesFileDataStream.ReadUInt16();
                    settings.statisticsNoFailFlagInList = mesFileDataStream.ReadUInt16();
                    settings.statisticsPassRatioFlagInList = mesFileDataStream.ReadUInt16();
                    settings.statisticsRangeCheckFlagInList = mesFileDataStream.ReadUInt16();
                    settings.showLinkedTargetFlagInList = mesFileDataStream.ReadUInt16();
                }

                // Read in every version, right after the optional list-statistics flags.
                settings.autoAdjustColumnWidthFlag = mesFileDataStream.ReadUInt16();
                settings.listViewLinkedTargetBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.listViewStatisticsBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.listViewDataBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.canvasViewBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.canvasViewGridColor = mesFileDataStream.ReadUInt32();
                settings.canvasViewGridFlag = mesFileDataStream.ReadUInt16();
                settings.editModeFlag = mesFileDataStream.ReadUInt16();
                settings.printViewBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.printViewGridColor = mesFileDataStream.ReadUInt32();
                settings.printViewGridFlag = mesFileDataStream.ReadUInt16();
                settings.statusWindowBackgroundColor = mesFileDataStream.ReadUInt32();
                settings.skinSelectNumber = mesFileDataStream.ReadInt32();
                settings.headerFlag = mesFileDataStream.ReadUInt16();
                // The print image selection is an Int32 in the file, unlike the UInt16 header and
                // footer flags on either side of it. The read width must match the file.
                settings.printImageSelectFlag = mesFileDataStream.ReadInt32();
                settings.footerFlag = mesFileDataStream.ReadUInt16();
                settings.printMarginLeft = mesFileDataStream.ReadInt32();
                settings.printMarginRight = mesFileDataStream.ReadInt32();
                settings.printMarginTop = mesFileDataStream.ReadInt32();
                settings.printMarginBottom = mesFileDataStream.ReadInt32();
                // Direction is a UInt16 and is not checked against any set of values.
                settings.direction = mesFileDataStream.ReadUInt16();
                settings.headerString = MesFileData.getStringData(mesFileDataStream, encode);
                settings.footerString = MesFileData.getStringData(mesFileDataStream, encode);
                // A signed count: zero or a negative value skips the loop and leaves an empty
                // list.
                int item_count = mesFileDataStream.ReadInt32();
                settings.listItemList = new List<Item>();
                // Each item is three Int32 values, 12 bytes in all, in the order id, digit,
                // statistics digit. For example, 4 items take 48 bytes after the count.
                for (int i = 0; i < item_count; i++)
                {
                    Item item = new Item();
                    item.itemId = mesFileDataStream.ReadInt32();
                    item.digit = mesFileDataStream.ReadInt32();
                    item.statisticsDigit = mesFileDataStream.ReadInt32();
                    settings.listItemList.Add(item);
                }

                // From here on, 24 UInt32 colours follow in text/background pairs: L light, C less
                // saturated 1, L dark, C less saturated 2, then H redder, yellower, greener,
                // bluer, then a and b for less red, less yellow, less green and less blue.
                // Together they take 96 bytes.
                settings.listZoomRatio = mesFileDataStream.ReadInt32();
                settings.lTextColorLight = mesFileDataStream.ReadUInt32();
                settings.lBackgroundColorLight = mesFileDataStream.ReadUInt32();
                settings.cTextColorLessSaturated1 = mesFileDataStream.ReadUInt32();
                settings.cBackgroundColorLessSaturated1 = mesFileDataStream.ReadUInt32();
                settings.lTextColorDark = mesFileDataStream.ReadUInt32();
                settings.lBackgroundColorDark = mesFileDataStream.ReadUInt32();
                settings.cTextColorLessSaturated2 = mesFileDataStream.ReadUInt32();
                settings.cBackgroundColorLessSaturated2 = mesFileDataStream.ReadUInt32();
                settings.hTextColorRedder = mesFileDataStream.ReadUInt32();
                settings.hBackgroundColorRedder = mesFileDataStream.ReadUInt32();
                settings.hTextColorYellower = mesFileDataStream.ReadUInt32();
                settings.hBackgroundColorYellower = mesFileDataStream.ReadUInt32();
                settings.hTextColorGreener = mesFileDataStream.ReadUInt32();
                settings.hBackgroundColorGreener = mesFileDataStream.ReadUInt32();
                settings.hTextColorBluer = mesFileDataStream.ReadUInt32();
                settings.hBackgroundColorBluer = mesFileDataStream.ReadUInt32();
                settings.aTextColorLessRed = mesFileDataStream.ReadUInt32();
                settings.aBackgroundColorLessRed = mesFileDataStream.ReadUInt32();
                settings.bTextColorLessYellow = mesFileDataStream.ReadUInt32();
                settings.bBackgroundColorLessYellow = mesFileDataStream.ReadUInt32();
                settings.aTextColorLlessGreen = mesFileDataStream.ReadUInt32();
                settings.aBackgroundColorLessGreen = mesFileDataStream.ReadUInt32();
                settings.bTextColorLessBlue = mesFileDataStream.ReadUInt32();
                settings.bBackgroundColorLessBlue = mesFileDataStream.ReadUInt32();
                // The dummy and byte-dummy fields are read only to keep the stream position in
                // step; the layout here is Int32, four single bytes, then two Int32 values, 16
                // bytes in all.
                settings.dummy1 = mesFileDataStream.ReadInt32();
                // The colour assessment text is a single byte, placed between the dummy values.
                settings.colorAssessmentText = mesFileDataStream.ReadByte();
                settings.byteDummy1 = mesFileDataStream.ReadByte();
                settings.byteDummy2 = mesFileDataStream.ReadByte();
                settings.byteDummy3 = mesFileDataStream.ReadByte();
                settings.dummy2 = mesFileDataStream.ReadInt32();
                settings.dummy3 = mesFileDataStream.ReadInt32();
                // A second tag string comes before the tolerance tables.
                settings.tag2 = MesFileData.getStringData(mesFileDataStream, encode);
                // A two-level table: an outer count of items, then for each item its own count of
                // tolerance entries. Zero or negative counts give empty lists at either level.
                int item_tTMap_count = mesFileDataStream.ReadInt32();
                settings.listItemToleranceDataList = new List<List<ToleranceCountNMap>>();
                for (int i = 0; i < item_tTMap_count; i++)
                {
                    int tTMap_count = mesFileDataStream.ReadInt32();
                    List<ToleranceCountNMap> listTolCount = new List<ToleranceCountNMap>();
                    for (int j = 0; j < tTMap_count; j++)
                    {
                        // Each tolerance entry is an Int32 index, an upper and a lower Single, and
                        // a UInt16 judgment flag, 14 bytes per entry. For example, 3 entries take
                        // 42 bytes after their count.
                        ToleranceCountNMap tolCount = new ToleranceCountNMap();
                        tolCount.structTagToleranceIndex = mesFileDataStream.ReadInt32();
                        tolCount.toleranceUpperValue = mesFileDataStream.ReadSingle();
                        tolCount.toleranceLowerValue = mesFileDataStream.ReadSingle();
                        tolCount.toleranceJudgmentFlag = mesFileDataStream.ReadUInt16();
                        listTolCount.Add(tolCount);
                    }

                    // The inner list is added even when it is empty, so outer positions keep
                    // lining up with the file's item order.
                    settings.listItemToleranceDataList.Add(listTolCount);
                }

                // Another two-level table: a count of rows, then for each row a count of Single
                // values.
                int defaultBankToleList_count = mesFileDataStream.ReadInt32();
                settings.defaultBankToleList = new List<List<float>>();
                for (int i = 0; i < defaultBankToleList_count; i++)
                {
                    // Each row has its own length, so rows do not have to be the same size. For
                    // example, counts 2 then 5 read 2 and 5 floats in turn.
                    int item_taking_value_count = mesFileDataStream.ReadInt32();
                    List<float> listDefaultItemTakingVal = new List<float>();
                    for (int j = 0; j < item_taking_value_count; j++)
                    {
                        listDefaultItemTakingVal.Add(mesFileDataStream.ReadSingle());
                    }

                    // Empty rows are kept so that row positions match the file.
                    settings.defaultBankToleList.Add(listDefaultItemTakingVal);
                }

                // The header rectangle is read as left, top, right, bottom, followed by the footer
                // rectangle in the same order. No check is made that right is at least left or
                // that bottom is at least top.
                settings.rectHeaderLeft = mesFileDataStream.ReadInt32();
                settings.rectHeaderTop = mesFileDataStream.ReadInt32();
                settings.rectHeaderRight = mesFileDataStream.ReadInt32();
                settings.rectHeaderBottom = mesFileDataStream.ReadInt32();
                settings.rectFooterLeft = mesFileDataStream.ReadInt32();
                settings.rectFooterTop = mesFileDataStream.ReadInt32();
                settings.rectFooterRight = mesFileDataStream.ReadInt32();
                settings.rectFooterBottom = mesFileDataStream.ReadInt32();
                // The two view display flags are single bytes here, unlike the UInt16 flags used
                // elsewhere in the block.
                settings.viewDisplayHeaderFooterFlag = mesFileDataStream.ReadByte();
                settings.viewDisplayPrintLayoutFlag = mesFileDataStream.ReadByte();
                settings.viewGridInterval = mesFileDataStream.ReadInt32();
                settings.printGridInterval = mesFileDataStream.ReadInt32();
                // A run of count-prefixed lists follows: code checks, labels, code title targets,
                // code title samples, number checks, numeric titles, numeric title targets,
                // numeric title samples. Each has its own count, and nothing here makes them equal
                // in length.
                int item_bool_count = mesFileDataStream.ReadInt32();
                settings.codeCheckList = new List<bool>();
                for (int i = 0; i < item_bool_count; i++)
                {
                    // ReadBoolean takes one byte per value, and any non-zero byte reads as true.
                    settings.codeCheckList.Add(mesFileDataStream.ReadBoolean());
                }

                int item_itemCaption_count = mesFileDataStream.ReadInt32();
                settings.labelOrTitleList = new List<string>();
                for (int i = 0; i < item_itemCaption_count; i++)
                {
                    settings.labelOrTitleList.Add(MesFileData.getStringData(mesFileDataStream, encode));
                }

                int item_codeTitleTarget_count = mesFileDataStream.ReadInt32();
                settings.codeTitleDataTargetList = new List<string>();
                for (int i = 0; i < item_codeTitleTarget_count; i++)
                {
                    settings.codeTitleDataTargetList.Add(
                        MesFileData.getStringData(mesFileDataStream, encode));
                }

                int item_codeTitleSample_count = mesFileDataStream.ReadInt32();
                settings.codeTitleDataSampleList = new List<string>();
                for (int i = 0; i < item_codeTitleSample_count; i++)
                {
                    settings.codeTitleDataSampleList.Add(
                        MesFileData.getStringData(mesFileDataStream, encode));
                }

                // A separate count for the number checks; it is not tied to the count of code
                // checks read above.
                int item_bool_count1 = mesFileDataStream.ReadInt32();
                settings.numberCheckList = new List<bool>();
                for (int i = 0; i < item_bool_count1; i++)
                {
                    settings.numberCheckList.Add(mesFileDataStream.ReadBoolean());
                }

                int item_numberTitle_count = mesFileDataStream.ReadInt32();
                settings.numericTitleList = new List<string>();
                for (int i = 0; i < item_numberTitle_count; i++)
                {
                    settings.numericTitleList.Add(MesFileData.getStringData(mesFileDataStream, encode));
                }

                int item_numberTitleTarget_count = mesFileDataStream.ReadInt32();
                settings.numericTitleDataTargetList = new List<string>();
                for (int i = 0; i < item_numberTitleTarget_count; i++)
                {
                    settings.numericTitleDataTargetList.Add(
                        MesFileData.getStringData(mesFileDataStream, encode));
                }

                int item_numberTitleSample_count = mesFileDataStream.ReadInt32();
                settings.numericTitleDataSampleList = new List<string>();
                for (int i = 0; i < item_numberTitleSample_count; i++)
                {
                    settings.numericTitleDataSampleList.Add(
                        MesFileData.getStringData(mesFileDataStream, encode));
                }

                settings.visualCheckFlag = mesFileDataStream.ReadUInt16();
                settings.visualCheckPriorityFlag = mesFileDataStream.ReadUInt16();
                // Three Single values, stored as read.
                settings.f555ParamValue1 = mesFileDataStream.ReadSingle();
                settings.f555ParamValue2 = mesFileDataStream.ReadSingle();
                settings.f555ParamValue3 = mesFileDataStream.ReadSingle();
                // The label preset group is laid out as: show-in Int32, path string, then a count
                // of entries.
                settings.presetDataModelLabelShowIn = mesFileDataStream.ReadInt32();
                settings.presetDataModelLabelPath = MesFileData.getStringData(mesFileDataStream, encode);
                int prepartDataModelLabelWithHistList_count = mesFileDataStream.ReadInt32();
                settings.presetDataModelLabelWithHistoryList = new List<SupplementaryInformation>();
                for (int i = 0; i < prepartDataModelLabelWithHistList_count; i++)
                {
                    // Each entry is a title string, a count of history strings, the history
                    // strings themselves, and finally one byte for the numerical field. That byte
                    // comes after the history strings, so it cannot be read until all of them have
                    // been read.
                    SupplementaryInformation supplementaryInformation = new SupplementaryInformation();

                    supplementaryInformation.supplementaryInformationTitle =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    // A history count of zero or below gives an empty history list, not null.
                    int historyCount = mesFileDataStream.ReadInt32();
                    List<string> historyList = new List<string>();
                    for (int j = 0; j < historyCount; j++)
                    {
                        historyList.Add(MesFileData.getStringData(mesFileDataStream, encode));
                    }

                    supplementaryInformation.historyList = historyList;
                    supplementaryInformation.numerical = mesFileDataStream.ReadByte();
                    settings.presetDataModelLabelWithHistoryList.Add(supplementaryInformation);
                }

                // The number preset group has the same layout as the label group above.
                settings.presetDataModelNumberShowIn = mesFileDataStream.ReadInt32();
                settings.presetDataModelNumberPath = MesFileData.getStringData(mesFileDataStream, encode);
                int prepartDataModelNumWithHistList_count = mesFileDataStream.ReadInt32();
                settings.presetDataModelNumberWithHistoryList = new List<SupplementaryInformation>();
                for (int i = 0; i < prepartDataModelNumWithHistList_count; i++)
                {
                    // Each entry has the same layout as the label entries: title, history count,
                    // history strings, then the numerical byte.
                    SupplementaryInformation supplementaryInformation = new SupplementaryInformation();
                    supplementaryInformation.supplementaryInformationTitle =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    int historyCount = mesFileDataStream.ReadInt32();
                    List<string> historyList = new List<string>();
                    for (int j = 0; j < historyCount; j++)
                    {
                        historyList.Add(MesFileData.getStringData(mesFileDataStream, encode));
                    }

                    supplementaryInformation.historyList = historyList;
                    supplementaryInformation.numerical = mesFileDataStream.ReadByte();
                    settings.presetDataModelNumberWithHistoryList.Add(supplementaryInformation);
                }

                // A single byte that ends the part of the block shared by all versions.
                settings.printedSelectedItem = mesFileDataStream.ReadByte();
                // Files below version 2100000 end the block here. All signal colour, optional
                // tolerance and graph statistics fields then keep their defaults, and their list
                // fields stay null instead of empty.
                if (fileVersionNum >= 2100000)
                {
                    settings.signalColorIndexOkString = MesFileData.getStringData(mesFileDataStream, encode);
                    settings.signalColorIndexNgString = MesFileData.getStringData(mesFileDataStream, encode);
                    // Four Int32 colour values follow, signed unlike the UInt32 colours earlier in
                    // the block, and are stored unchanged in the same order.
                    settings.signalColorIndexOSStringColor = mesFileDataStream.ReadInt32();
                    settings.signalColorIndexOkBackGroundColor = mesFileDataStream.ReadInt32();
                    settings.signalColorIndexNgStringColor = mesFileDataStream.ReadInt32();
                    settings.signalColorIndexNGStringColor = mesFileDataStream.ReadInt32();
                    // The count is unsigned and the loop index is uint to match. A count of zero
                    // gives an empty list.
                    uint signalColorIndexList_count = mesFileDataStream.ReadUInt32();
                    settings.signalColorIndexList = new List<SignalColorIndex>();
                    for (uint i = 0; i < signalColorIndexList_count; i++)
                    {
                        // Each entry is an Int32 number followed by a title string.
                        SignalColorIndex signalColorIndex = new SignalColorIndex();
                        signalColorIndex.signalColorIndexNumber = mesFileDataStream.ReadInt32();
                        signalColorIndex.signalColorIndexTitle =
                            MesFileData.getStringData(mesFileDataStream, encode);
                        settings.signalColorIndexList.Add(signalColorIndex);
                    }

                    // The judgment value is read between the signal colour index list and the
                    // optional tolerance list.
                    settings.signalColorIndexJudgement = mesFileDataStream.ReadUInt32();
                    uint optionalToleranceList_Count = mesFileDataStream.ReadUInt32();
                    settings.optionalToleranceList = new List<OptionalTolerance>();
                    for (uint i = 0; i < optionalToleranceList_Count; i++)
                    {
                        // Each optional tolerance is read as: Int32 mapping index, title string,
                        // UInt16 selected flag, a count of polygon points, the points themselves,
                        // and an Int32 observer last.
                        OptionalTolerance optionalTolerance = new OptionalTolerance();
                        optionalTolerance.optionalToleranceMappingIndexNumber =
                            mesFileDataStream.ReadInt32();
                        optionalTolerance.optionalToleranceTitle =
                            MesFileData.getStringData(mesFileDataStream, encode);
                        optionalTolerance.flagForSelectedTolerance = mesFileDataStream.ReadUInt16();
                        int polygonalTolerancestructList_Count = mesFileDataStream.ReadInt32();
                        optionalTolerance.polygonalTolerancestructList = new List<PolygonalTolerancestruct>();
                        for (int j = 0; j < polygonalTolerancestructList_Count; j++)
                        {
                            // Each polygon point is x and y as Single values followed by an Int32
                            // wavelength, 12 bytes per point. For example, 4 points take 48 bytes.
                            PolygonalTolerancestruct polygonalTolerancestruct = new PolygonalTolerancestruct();
                            polygonalTolerancestruct.xValueInPolygonalStruct = mesFileDataStream.ReadSingle();
                            polygonalTolerancestruct.yValueInPolygonalStruct = mesFileDataStream.ReadSingle();
                            polygonalTolerancestruct.wavelength = mesFileDataStream.ReadInt32();
                            optionalTolerance.polygonalTolerancestructList.Add(polygonalTolerancestruct);
                        }

                        // The observer comes after the polygon points, so the whole point list has
                        // to be read first.
                        optionalTolerance.observer = mesFileDataStream.ReadInt32();
                        settings.optionalToleranceList.Add(optionalTolerance);
                    }

                    // These scalars and the graph statistics flags that follow are read only for
                    // version 2100000 and above.
                    settings.forTargetSelectionCountInCcsMode = mesFileDataStream.ReadInt32();
                    settings.matchParam = mesFileDataStream.ReadInt32();
                    settings.maxValueComparisonForAutoTargetAndCcs = mesFileDataStream.ReadSingle();
                    settings.toSetGroupTraitsBasedUponBankSelection =
                        MesFileData.getStringData(mesFileDataStream, encode);
                    // The graph statistics flags are Int32 values, whereas the matching list flags
                    // are UInt16.
                    settings.statisticsMaxFlagInGraph = mesFileDataStream.ReadInt32();
                    settings.statisticsMinFlagInGraph = mesFileDataStream.ReadInt32();
                    settings.statisticsMeanFlagInGraph = mesFileDataStream.ReadInt32();
                    settings.statisticsStdDevFlagInGraph = mesFileDataStream.ReadInt32();
                    settings.statRangeCheckFlagInGraph = mesFileDataStream.ReadInt32();
                    settings.allStatCount = mesFileDataStream.ReadInt32();
                }
            }
            catch (Exception ex)
            {
                // The log text joins a common heading, the exception message and the stack trace,
                // and ends with '&'.
                message = Properties.Resources.OpenMesFile_COMMON + Environment.NewLine + Properties.Resources.OpenMesFile_ERROR_LINE +
                          ex.Message + Environment.NewLine + Environment.NewLine + Properties.Resources.OpenMesFile_ERROR_METHOD + ex.StackTrace + '&';
                TheLogger.Error(Properties.Resources.OpenMesFile_ERROR_BEGIN + nameSpaceAndClass + message, Properties.Resources.SETTING_CALIBRATION_TITLE, Properties.Resources.SETTING_CALIBRATION_DOC_URL, 1635);
                // Any read failure, including a stream that ends too early, is logged and turns
                // into a null return, so callers must check for null. Nothing is rethrown.
                settings = null;
            }

            return settings;
        }
    }
}
