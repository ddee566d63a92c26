/*
 * Bundles everything the list-item settings window needs to open: its view and selection modes,
 * the session, the current and recent items with the user data, the default observation condition,
 * the window setting, and a set of option flags and file paths. Every field is readonly and set
 * only in the constructor, and every property has only a getter, so an instance can't change after
 * it is built. The window reads the values through the properties.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;



namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingParameter
    {
        #region フィールド
        /// <summary>
        /// ウィンドウ機能(表示又は編集)
        /// </summary>
        private readonly ListItemSettingsViewModel.ViewTypeEnum _viewtype;

        /// <summary>
        /// セレクトモード(単一か複数)
        /// </summary>
        private readonly ListItemSettingsViewModel.SelectionModeEnum _selectMode;

        /// <summary>
        /// このウィンドウで最後に選択された測定条件項目
        /// </summary>
        private readonly ListItemHistory _recentlyUsed;

        /// <summary>
        /// 現在選択されている項目
        /// </summary>
        private readonly ListItemCollection _currentSelected;

        /// <summary>
        /// ユーザー光源
        /// </summary>
        private readonly UserIlluminantCollection _userIll;

        /// <summary>
        /// カスタム計算式項目
        /// </summary>
        private readonly UserEquationCollection _userEQ;

        /// <summary>
        /// 作業者情報・データ固有情報リスト
        /// </summary>
        private readonly UserDefinedInformationList _userDefinedInformationList;


        /// <summary>
        /// セッション情報
        /// </summary>
        private readonly SessionInfo _sessionInfo;


        /// <summary>
        /// 測定条件項目のデフォルト値
        /// </summary>
        private readonly ObservationConditionItem _defaultObs;

        /// <summary>
        /// 測定条件のウィンドウ設定(絶対値, UV波長)
        /// </summary>
        private readonly ListWindowSetting _listWindowSetting;

        /// <summary>
        /// Read through ExistDataTag. It is false unless the caller passes true.
        /// </summary>
        private readonly bool _existDataTag;

        /// <summary>
        /// Read through ShowOnlyAbsolute. It is false unless the caller passes true.
        /// </summary>
        private readonly bool _showOnlyAbsolute;

        /// <summary>
        /// 項目が空の状態で完了を押した場合に無条件に保存するかどうか
        /// </summary>
        private readonly bool _allowEmpltyListItem;

        /// <summary>
        /// 保存ファイルパスを設定できるか否か
        /// </summary>
        private readonly bool _savePathEnabled;

        /// <summary>
        /// 読込ファイルパスを設定できるか否か
        /// </summary>
        private readonly bool _loadPathEnabled;

        /// <summary>
        /// 初期表示ファイルパス
        /// </summary>
        private readonly string _savepath;

        /// <summary>
        /// 初期表示ファイルパス
        /// </summary>
        private readonly string _loadpath;

        #endregion

        #region プロパティ

        /// <summary>
        /// Each property returns its field just as the constructor stored it. None can be
        /// reassigned, so every holder of this instance sees the same values.
        /// </summary>
        public ListItemSettingsViewModel.ViewTypeEnum ViewType { get => _viewtype; }
        public ListItemSettingsViewModel.SelectionModeEnum SelectMode { get => _selectMode; }

        public ListItemHistory RecentlyUsedListItem { get => _recentlyUsed; }
        public ListItemCollection CurrentSelectedListItem { get => _currentSelected; }
        public UserIlluminantCollection UserIlluminantList { get => _userIll; }
        public UserEquationCollection UserEquationList { get => _userEQ; }
        public UserDefinedInformationList UserDefinedInformationList => _userDefinedInformationList;
        public SessionInfo SessionInfo { get => _sessionInfo; }
        public ObservationConditionItem DefaultObservationCondition { get => _defaultObs; }
        public ListWindowSetting ListWindowSetting { get => _listWindowSetting; }
        public bool ExistDataTag { get => _existDataTag; }
        public bool ShowOnlyAbsolute { get => _showOnlyAbsolute; }

        public bool AllowEmpltyListItem { get => _allowEmpltyListItem; }
        public bool SavePathEnabled { get => _savePathEnabled; }
        public bool LoadPathEnabled { get => _loadPathEnabled; }
        /// <summary>
        /// Null unless the caller passes a path, because the constructor default is null. LoadPath
        /// works the same way.
        /// </summary>
        public string SavePath { get => _savepath; }

        public string LoadPath { get => _loadpath; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// The argument order differs from the field order: sessionInfo comes third, and
        /// currentSeleced comes before recentlyUsed. The five trailing bools share one type, and so
        /// do the two strings, so a positional mix-up among them compiles without error; named
        /// arguments keep them apart. The reference arguments are stored without null checks.
        /// </summary>
        public ListItemSettingParameter(ListItemSettingsViewModel.ViewTypeEnum viewType, ListItemSettingsViewModel.SelectionModeEnum selectMode
            , SessionInfo sessionInfo
            , ListItemCollection currentSeleced, ListItemHistory recentlyUsed, UserIlluminantCollection userIll, UserEquationCollection userEQ, UserDefinedInformationList userDef
            , ObservationConditionItem defaultObs, ListWindowSetting listWindowSetting
            , bool existDataTag = false, bool showOnlyAbsolute = false, bool allowEmpltyListItem = false
            , bool savePathEnabled = false, bool loadPathEnabled = false, string savepath = null, string loadpath = null)
        {
            // If only the ten required arguments are passed, every flag is false and both paths
            // are null, so SavePathEnabled and LoadPathEnabled read false.
            this._viewtype = viewType;
            this._selectMode = selectMode;
            this._recentlyUsed = recentlyUsed;
            this._currentSelected = currentSeleced;
            this._userIll = userIll;
            this._userDefinedInformationList = userDef;
            this._userEQ = userEQ;
            this._sessionInfo = sessionInfo;
            this._existDataTag = existDataTag;
            this._defaultObs = defaultObs;
            this._listWindowSetting = listWindowSetting;
            this._showOnlyAbsolute = showOnlyAbsolute;
            this._allowEmpltyListItem = allowEmpltyListItem;
            this._savePathEnabled = savePathEnabled;
            this._loadPathEnabled = loadPathEnabled;
            this._savepath = savepath;
            this._loadpath = loadpath;
        }
        #endregion
    }
}
