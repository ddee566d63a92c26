/*
 * Holds one canvas: its items plus its page, grid, header/footer and zoom settings. Its own
 * PropertyChanged handler keeps dependent values in step: the applied background color, the two
 * zoom values with their limit flags, and the group settings on items. Loading goes through
 * FromDTO, which picks a per-version reader that builds a fresh model and converts each item DTO.
 * Saving goes through ToDTO, which returns the version-4 shape. Undo and redo keep JSON snapshots
 * of ToDTO output in two stacks and rebuild a temporary model from a popped snapshot, returning
 * only its items; copy and paste pass item DTOs as JSON strings through CanvasClipboard.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
#region MonkeyTranslateGenerate
using static DradeVio.Welrevel.Libs.Core.QC.DataCollection;
#endregion MonkeyTranslateGenerate
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
#region MonkeyTranslateGenerate
#endregion MonkeyTranslateGenerate
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Bindable model of one canvas, built by hand for a new canvas or through FromDTO for a saved
    /// one; most setters go through Prism's SetProperty, so PropertyChanged fires only when the new
    /// value differs from the old one.
    /// </summary>
    public class CanvasModel : BindableBase
    {
        #region メンバ変数
        /// <summary>
        /// キャンバス名
        /// </summary>
        private string _name;

        /// <summary>
        /// アイテムのリスト
        /// </summary>
        private readonly ObservableCollection<ICanvasItemModel> _items;

        /// <summary>
        /// 編集中
        /// </summary>
        private bool _editing;

        /// <summary>
        /// 最小倍率
        /// </summary>
        private readonly double _minZoomFactor;
        /// <summary>
        /// 最大倍率
        /// </summary>
        private readonly double _maxZoomFactor;
        /// <summary>
        /// キャンバスの倍率
        /// </summary>
        private double _zoomFactor;
        /// <summary>
        /// スライダー表示用のキャンバスの倍率
        /// </summary>
        private double _zoomFactorDispSlider;
        /// <summary>
        /// 最大倍率時：true
        /// </summary>
        private bool _isMaxZoomFactor;
        /// <summary>
        /// 最小倍率時：true
        /// </summary>
        private bool _isMinZoomFactor;

        /// <summary>
        /// 実施順設定
        /// </summary>
        private GroupTraitsRelatedInDataCollection _groupTraitsRelatedInDataCollection;

        /// <summary>
        /// 選択フラグ
        /// </summary>
        private bool _isSelected;

        private PageOrientationEnum _pageOrientation;
        private PaperKindEnum _paperKind;
        private double _pageMarginTop;
        private double _pageMarginBottom;
        private double _pageMarginLeft;
        private double _pageMarginRight;
        private System.Windows.Point _centerPoint;
        private System.Drawing.Color _canvasBackground;
        /// <summary>
        /// Value actually used for display; SetCanvasColor copies CanvasBackground into it whenever
        /// the background or Editing changes.
        /// </summary>
        private System.Drawing.Color _canvasBackgroundApply;

        // ユーザー定義情報リスト
        private UserDefinedInformationList _userDefinedInformations;

        private PageSettingEnum _pageSetting;

        private bool _isShowGridLine;
        private System.Drawing.Color _gridLineColor;
        private int _gridSize;

        private bool _isPageNumber;
        private WelrevelFont _headerFooterFont;
        private bool _isShowHeader;
        private string _headerText;
        /// <summary>
        /// Stored as an int; version-1 DTOs hold it as DateFormatEnum and are converted on load.
        /// </summary>
        private int _dateFormat;
        private bool _isShowFooter;
        private string _footerText;
        private System.Drawing.Color _headerFooterFontColor;

        /// <summary>
        /// 初期化完了
        /// </summary>
        private bool _isCompletedInitialization = false;

        #region MonkeyTranslateGenerate
        /// <summary>
        /// アンドゥ用スタック
        /// </summary>
        private Stack<string> _canvasModelStackUndo = new Stack<string>();

        /// <summary>
        /// リドゥ用スタック
        /// </summary>
        private Stack<string> _canvasModelStackRedo = new Stack<string>();
        #endregion MonkeyTranslateGenerate

        /// <summary>
        /// アンドゥ可能回数
        /// </summary>
        private int _undoCount;

        /// <summary>
        /// リドゥ可能回数
        /// </summary>
        private int _redoCount;

        /// <summary>
        /// 最大アンドゥ回数
        /// </summary>
        private readonly int _maxUndoCount;

        /// <summary>
        /// プラグイン
        /// </summary>
        private SensorPluginCollection _sensorPluginCollection;

        /// <summary>
        /// 使用可能な機器名
        /// </summary>
        private InstrumentCollection _usableInstrumentNameCollection;
        #endregion メンバ変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">キャンバス名</param>
        public CanvasModel(string name)
        {
            // Limits and flags are set on fields first because they are readonly or must be ready
            // before any property setter runs.
            _minZoomFactor = 0.10;
            _maxZoomFactor = 4.00;
            _maxUndoCount = 10;
            // Both flags start true because the starting zoom of 1.00 lies strictly between 0.10
            // and 4.00; the handler that would compute them is not attached yet.
            _isMaxZoomFactor = true;
            _isMinZoomFactor = true;

            _name = name;
            // IsSelected has no change notification, so this assignment only sets the field.
            IsSelected = false;
            Editing = false;

            PageOrientation = PageOrientationEnum.Horizontal;
            PaperKind = PaperKindEnum.A4;
            // Float literals are widened to double by the property type.
            PageMarginTop = 20.00f;
            PageMarginBottom = 20.00f;
            PageMarginLeft = 20.00f;
            PageMarginRight = 20.00f;
            // Opaque white; alpha 255 in FromArgb means fully opaque.
            CanvasBackground = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            PageSetting = PageSettingEnum.Multi;

            IsShowGridLine = true;
            // Opaque light gray for the grid lines.
            GridLineColor = System.Drawing.Color.FromArgb(255, 230, 230, 230);
            GridSize = 10;

            IsShowHeader = false;
            HeaderText = "";
            DateFormat = 0;
            IsShowFooter = false;
            FooterText = "";
            HeaderFooterFontColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            IsPageNumber = true;

            //NOTE: ヘッダー、フッター文字数に制限を設けないため、フォントサイズは15で固定にしておく
            //NOTE2: ヘッダフッタに使用するフォントは、システムにはインストールされていない可能性があるため、
            // ここで取得するのではなく、WelrevelFontらを使用する
            HeaderFooterFont = new WelrevelFont(WelrevelFont.GetDefaultFont(), System.Drawing.FontStyle.Regular, 15.00f);

            // Property setters here run before the handler is subscribed, so the synchronisation
            // done in MyPropertyChanged does not happen for these defaults.
            CenterPoint = new System.Windows.Point(0.00f, 0.00f);
            ZoomFactor = 1.00f;
            // Set explicitly because the ZoomFactor change above is not yet observed; 1.00 × 100
            // gives 100.
            ZoomFactorDispSlider = ZoomFactor * 100.0f;

            _items = new ObservableCollection<ICanvasItemModel>();

            // Called directly for the same reason, so CanvasBackgroundApply starts out equal to
            // the white background.
            SetCanvasColor();
            // From here on, changes to CanvasBackground, Editing, ZoomFactor,
            // ZoomFactorDispSlider, UsableInstruments or Plugins trigger the follow-up updates in
            // MyPropertyChanged.
            PropertyChanged += MyPropertyChanged;
        }
        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// アイテムのリスト
        /// </summary>
        public ObservableCollection<ICanvasItemModel> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// キャンバス名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// アンドゥ可能回数
        /// </summary>
        public int UndoCount
        {
            get { return _undoCount; }
            set { SetProperty(ref _undoCount, value); }
        }

        /// <summary>
        /// リドゥ可能回数
        /// </summary>
        public int RedoCount
        {
            get { return _redoCount; }
            set { SetProperty(ref _redoCount, value); }
        }

        /// <summary>
        /// 選択フラグ
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            // Plain field write with no PropertyChanged, so bindings are not told about selection
            // changes made here.
            set { _isSelected = value; }
        }

        /// <summary>
        /// 編集中
        /// </summary>
        public bool Editing
        {
            get { return _editing; }
            set { SetProperty(ref _editing, value); }
        }

        /// <summary>
        /// 印刷方向
        /// </summary>
        public PageOrientationEnum PageOrientation
        {
            get { return _pageOrientation; }
            set { SetProperty(ref _pageOrientation, value); }
        }

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        public PaperKindEnum PaperKind
        {
            get { return _paperKind; }
            set { SetProperty(ref _paperKind, value); }
        }

        /// <summary>
        /// 用紙マージン上
        /// </summary>
        public double PageMarginTop
        {
            get { return _pageMarginTop; }
            set { SetProperty(ref _pageMarginTop, value); }
        }

        /// <summary>
        /// 用紙マージン下
        /// </summary>
        public double PageMarginBottom
        {
            get { return _pageMarginBottom; }
            set { SetProperty(ref _pageMarginBottom, value); }
        }

        /// <summary>
        /// 用紙マージン左
        /// </summary>
        public double PageMarginLeft
        {
            get { return _pageMarginLeft; }
            set { SetProperty(ref _pageMarginLeft, value); }
        }

        /// <summary>
        /// 用紙マージン右
        /// </summary>
        public double PageMarginRight
        {
            get { return _pageMarginRight; }
            set { SetProperty(ref _pageMarginRight, value); }
        }

        /// <summary>
        /// キャンバスの中心座標
        /// </summary>
        public System.Windows.Point CenterPoint
        {
            get { return _centerPoint; }
            set { SetProperty(ref _centerPoint, value); }
        }

        /// <summary>
        /// キャンバスの色
        /// </summary>
        public System.Drawing.Color CanvasBackground
        {
            get { return _canvasBackground; }
            set { SetProperty(ref _canvasBackground, value); }
        }

        /// <summary>
        /// キャンバスの色（反映用）
        /// </summary>
        public System.Drawing.Color CanvasBackgroundApply
        {
            get { return _canvasBackgroundApply; }
            set { SetProperty(ref _canvasBackgroundApply, value); }
        }

        /// <summary>
        /// プラグイン
        /// </summary>
        public SensorPluginCollection Plugins
        {
            get { return _sensorPluginCollection; }
            // A changed reference raises PropertyChanged, which makes MyPropertyChanged re-run
            // UpdateCanvasItemGroupSetting.
            set { SetProperty(ref _sensorPluginCollection, value); }
        }

        /// <summary>
        /// 使用可能な機器名
        /// </summary>
        public InstrumentCollection UsableInstruments
        {
            get { return _usableInstrumentNameCollection; }
            // Like Plugins, a changed value here re-runs UpdateCanvasItemGroupSetting through the
            // handler.
            set { SetProperty(ref _usableInstrumentNameCollection, value); }
        }

        /// <summary>
        /// ユーザー定義情報リスト取得
        /// </summary>
        public UserDefinedInformationList UserDefinedInformations { get => _userDefinedInformations; set => _userDefinedInformations = value; }

        /// <summary>
        /// キャンバスの倍率
        /// </summary>
        public double ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }
            set
            {
                // Rounded to two decimals before comparison, so 1.234 is stored as 1.23, and a
                // value that rounds to the current one raises no change.
                SetProperty(ref _zoomFactor, (Math.Round(value, 2, MidpointRounding.AwayFromZero)));
            }
        }
        /// <summary>
        /// アイテムの表示倍率
        /// </summary>
        public double ZoomFactorDispSlider
        {
            get
            {
                return _zoomFactorDispSlider;
            }
            set
            {
                // Rounded to two decimals as well; this keeps the round trip with ZoomFactor
                // stable, for example 1.23 × 100 gives 123.00000000000001, which rounds to 123,
                // and 123 / 100 gives back 1.23, so the mutual updates in the handler stop.
                SetProperty(ref _zoomFactorDispSlider, (Math.Round(value, 2, MidpointRounding.AwayFromZero)));
            }
        }
        /// <summary>
        /// 最小倍率
        /// </summary>
        public double MinZoomFactor
        {
            get
            {
                return _minZoomFactor;
            }
        }
        /// <summary>
        /// 最大倍率
        /// </summary>
        public double MaxZoomFactor
        {
            get
            {
                return _maxZoomFactor;
            }
        }
        /// <summary>
        /// MIN表示のスライダー倍率
        /// </summary>
        public double MinZoomFactorDispSlider
        {
            get
            {
                // 0.10 × 100 gives 10 as the slider's lower end.
                return _minZoomFactor * 100.0f;
            }
        }
        /// <summary>
        /// MAX表示のスライダー倍率
        /// </summary>
        public double MaxZoomFactorDispSlider
        {
            get
            {
                // 4.00 × 100 gives 400 as the slider's upper end.
                return _maxZoomFactor * 100.0f;
            }
        }
        /// <summary>
        /// 最大倍率表示用
        /// </summary>
        public bool IsMaxZoomFactor
        {
            get
            {
                return _isMaxZoomFactor;
            }
            set
            {
                SetProperty(ref _isMaxZoomFactor, value);
            }
        }
        /// <summary>
        /// 最小倍率表示用
        /// </summary>
        public bool IsMinZoomFactor
        {
            get
            {
                return _isMinZoomFactor;
            }
            set
            {
                SetProperty(ref _isMinZoomFactor, value);
            }
        }

        /// <summary>
        /// 実施順設定プロパティ
        /// </summary>
        public GroupTraitsRelatedInDataCollection GroupTraitsRelatedInDataCollection
        {
            get
            {
                // Lazy creation keeps the getter non-null even when UpdateCanvasItems has never
                // run.
                if(_groupTraitsRelatedInDataCollection == null)
                {
                    _groupTraitsRelatedInDataCollection = new GroupTraitsRelatedInDataCollection();
                }
                return _groupTraitsRelatedInDataCollection;
            }
        }

        /// <summary>
        /// ページ設定
        /// </summary>
        public PageSettingEnum PageSetting
        {
            get { return _pageSetting; }
            set { SetProperty(ref _pageSetting, value); }
        }

        #region グリッド線、ヘッダ・フッタ
        /// <summary>
        /// 記録紙を表示（透かし）取得/設定
        /// </summary>
        public bool IsShowGridLine
        {
            get { return _isShowGridLine; }
            set { SetProperty(ref _isShowGridLine, value); }
        }

        /// <summary>
        /// 記録紙色取得/設定
        /// </summary>
        public System.Drawing.Color GridLineColor
        {
            get { return _gridLineColor; }
            set { SetProperty(ref _gridLineColor, value); }
        }

        /// <summary>
        /// グリッド線間隔(px) 取得/設定
        /// </summary>
        public int GridSize
        {
            get { return _gridSize; }
            set { SetProperty(ref _gridSize, value); }
        }

        /// <summary>
        /// ヘッダーを表示チェックボックス取得/設定
        /// </summary>
        public bool IsShowHeader
        {
            get { return _isShowHeader; }
            set { SetProperty(ref _isShowHeader, value); }
        }

        /// <summary>
        /// ヘッダーテキスト取得/設定
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { SetProperty(ref _headerText, value); }
        }

        /// <summary>
        /// 日付形式取得/設定
        /// </summary>
        public int DateFormat
        {
            get { return _dateFormat; }
            set { SetProperty(ref _dateFormat, value); }
        }

        /// <summary>
        /// フッターを表示チェックボックス取得/設定
        /// </summary>
        public bool IsShowFooter
        {
            get { return _isShowFooter; }
            set { SetProperty(ref _isShowFooter, value); }
        }

        /// <summary>
        /// フッターテキスト取得/設定
        /// </summary>
        public string FooterText
        {
            get { return _footerText; }
            set { SetProperty(ref _footerText, value); }
        }

        /// <summary>
        /// ヘッダーフッター文字色
        /// </summary>
        public System.Drawing.Color HeaderFooterFontColor
        {
            get { return _headerFooterFontColor; }
            set { SetProperty(ref _headerFooterFontColor, value); }
        }

        /// <summary>
        /// ページ番号を表示する
        /// </summary>
        public bool IsPageNumber
        {
            get { return _isPageNumber; }
            set { SetProperty(ref _isPageNumber, value); }
        }

        /// <summary>
        /// ヘッダーフッターフォント設定
        /// </summary>
        public WelrevelFont HeaderFooterFont
        {
            get { return _headerFooterFont; }
            set { SetProperty(ref _headerFooterFont, value); }
        }
        #endregion グリッド線、ヘッダ・フッタ

        /// <summary>
        /// 初期化完了プロパティ
        /// </summary>
        public bool IsCompletedInitialization
        {
            get { return _isCompletedInitialization; }
            set { SetProperty(ref _isCompletedInitialization, value); }
        }
        #endregion プロパティ

        #region メソッド

        #region ToModelDTO
        /// <summary>
        /// ICanvasModelDTO --> CanvasModel
        /// </summary>
        /// <param name="dto">DTO元</param>
        /// <param name="userDef">ユーザー定義情報リスト</param>
        /// <returns>CanvasModel</returns>
        public static CanvasModel FromDTO(ICanvasModelDTO dto, UserDefinedInformationList userDef)
        {
            // A null DTO is reported as a read-data error rather than a null reference.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", string.Empty);
            }
            // Dispatch is on the Version the DTO reports; any version other than 1 to 4 throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, userDef);
                case 2:
                    return FromDTO_V2(dto, userDef);
                case 3:
                    return FromDTO_V3(dto, userDef);
                case 4:
                    return FromDTO_V4(dto, userDef);
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// ToCanvasModelDTO -> CanvasModel (V1)
        /// </summary>
        /// <param name="dto">DTO元</param>
        /// <param name="userDef">ユーザー定義情報リスト</param>
        /// <returns>CanvasModel</returns>
        private static CanvasModel FromDTO_V1(ICanvasModelDTO dto, UserDefinedInformationList userDef)
        {
            // The as-cast yields null when the object does not match its reported version, and
            // that case throws the same read-data error as a null DTO.
            CanvasModelDTO_V1 dtoTmp = dto as CanvasModelDTO_V1;
            if (dtoTmp == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", string.Empty);
            }

            // A new model starts from the constructor defaults, and every assignment below
            // overwrites one of them; the handler is already attached at this point, so these
            // setters trigger its follow-up updates.
            CanvasModel model = new CanvasModel(dtoTmp.Name);

            // Setting Editing or CanvasBackground fires the handler, which copies CanvasBackground
            // into CanvasBackgroundApply; the later direct assignment of CanvasBackgroundApply
            // therefore decides the final applied color for this version.
            model.Editing = dtoTmp.Editing;
            model.IsSelected = dtoTmp.IsSelected;

            model.PageOrientation = dtoTmp.PageOrientation;
            model.PaperKind = dtoTmp.PaperKind;
            model.PageMarginTop = dtoTmp.PageMarginTop;
            model.PageMarginBottom = dtoTmp.PageMarginBottom;
            model.PageMarginLeft = dtoTmp.PageMarginLeft;
            model.PageMarginRight = dtoTmp.PageMarginRight;
            // Each stored channel is cast to int for FromArgb, rebuilding an opaque or translucent
            // System.Drawing.Color with the same A, R, G and B.
            model.CanvasBackground = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.CanvasBackground.A,
                                                        (int)dtoTmp.CanvasBackground.R,
                                                        (int)dtoTmp.CanvasBackground.G,
                                                        (int)dtoTmp.CanvasBackground.B);
            model.CanvasBackgroundApply = dtoTmp.CanvasBackgroundApply;
            model.IsShowGridLine = dtoTmp.IsShowGridLine;
            model.GridLineColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.GridLineColor.A,
                                                        (int)dtoTmp.GridLineColor.R,
                                                        (int)dtoTmp.GridLineColor.G,
                                                        (int)dtoTmp.GridLineColor.B);
            model.GridSize = dtoTmp.GridSize;
            model.IsShowHeader = dtoTmp.IsShowHeader;
            model.HeaderText = dtoTmp.HeaderText;
            // Version 1 keeps the date format as DateFormatEnum, so it is cast to the int the
            // model uses.
            model.DateFormat = (int)dtoTmp.DateFormat;
            model.IsShowFooter = dtoTmp.IsShowFooter;
            model.FooterText = dtoTmp.FooterText;
            model.HeaderFooterFontColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.HeaderFooterFontColor.A,
                                                        (int)dtoTmp.HeaderFooterFontColor.R,
                                                        (int)dtoTmp.HeaderFooterFontColor.G,
                                                        (int)dtoTmp.HeaderFooterFontColor.B);
            model.IsPageNumber = dtoTmp.IsPageNumber;
            // Font is rebuilt through WelrevelFont.FromDTO rather than looked up here.
            model.HeaderFooterFont = WelrevelFont.FromDTO(dtoTmp.HeaderFooterFont);

            // Items are added in the DTO's list order, which ToDTO writes sorted by ascending
            // ZOrder; each is converted with the given user-defined information list.
            foreach (ICanvasItemModelDTO item in dtoTmp.Items)
            {
                // ICanvasItemModelにキャストして、要素に追加する
                model.Items.Add(ICanvasItemModelerFromDTO.FromDTO(item, userDef));
            }

            return model;
        }
        #region MonkeyTranslateGenerate
        /// <summary>
        /// ToCanvasModelDTO -> CanvasModel (V2)
        /// </summary>
        /// <param name="dto">DTO元</param>
        /// <param name="userDef">ユーザー定義情報リスト</param>
        /// <returns>CanvasModel</returns>
        private static CanvasModel FromDTO_V2(ICanvasModelDTO dto, UserDefinedInformationList userDef)
        {
            // Same shape check as the other readers: a DTO whose type does not match version 2
            // throws.
            CanvasModelDTO_V2 dtoTmp = dto as CanvasModelDTO_V2;
            if (dtoTmp == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", string.Empty);
            }

            CanvasModel model = new CanvasModel(dtoTmp.Name);

            model.Editing = dtoTmp.Editing;
            model.IsSelected = dtoTmp.IsSelected;

            model.PageOrientation = dtoTmp.PageOrientation;
            model.PaperKind = dtoTmp.PaperKind;
            model.PageMarginTop = dtoTmp.PageMarginTop;
            model.PageMarginBottom = dtoTmp.PageMarginBottom;
            model.PageMarginLeft = dtoTmp.PageMarginLeft;
            model.PageMarginRight = dtoTmp.PageMarginRight;
            model.CanvasBackground = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.CanvasBackground.A,
                                                        (int)dtoTmp.CanvasBackground.R,
                                                        (int)dtoTmp.CanvasBackground.G,
                                                        (int)dtoTmp.CanvasBackground.B);
            model.CanvasBackgroundApply = dtoTmp.CanvasBackgroundApply;
            model.IsShowGridLine = dtoTmp.IsShowGridLine;
            model.GridLineColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.GridLineColor.A,
                                                        (int)dtoTmp.GridLineColor.R,
                                                        (int)dtoTmp.GridLineColor.G,
                                                        (int)dtoTmp.GridLineColor.B);
            model.GridSize = dtoTmp.GridSize;
            model.IsShowHeader = dtoTmp.IsShowHeader;
            model.HeaderText = dtoTmp.HeaderText;
            // From version 2 on, the date format is stored as an int and copied without
            // conversion.
            model.DateFormat = dtoTmp.DateFormat;
            model.IsShowFooter = dtoTmp.IsShowFooter;
            model.FooterText = dtoTmp.FooterText;
            model.HeaderFooterFontColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.HeaderFooterFontColor.A,
                                                        (int)dtoTmp.HeaderFooterFontColor.R,
                                                        (int)dtoTmp.HeaderFooterFontColor.G,
                                                        (int)dtoTmp.HeaderFooterFontColor.B);
            model.IsPageNumber = dtoTmp.IsPageNumber;
            // As in version 1, the stored CanvasBackgroundApply survives because nothing
            // recomputes it after its assignment.
            model.HeaderFooterFont = WelrevelFont.FromDTO(dtoTmp.HeaderFooterFont);

            foreach (ICanvasItemModelDTO item in dtoTmp.Items)
            {
                // ICanvasItemModelにキャストして、要素に追加する
                model.Items.Add(ICanvasItemModelerFromDTO.FromDTO(item, userDef));
            }

            return model;
        }

        /// <summary>
        /// ToCanvasModelDTO -> CanvasModel (V3)
        /// </summary>
        /// <param name="dto">DTO元</param>
        /// <param name="userDef">ユーザー定義情報リスト</param>
        /// <returns>CanvasModel</returns>
        private static CanvasModel FromDTO_V3(ICanvasModelDTO dto, UserDefinedInformationList userDef)
        {
            CanvasModelDTO_V3 dtoTmp = dto as CanvasModelDTO_V3;
            if (dtoTmp == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", string.Empty);
            }

            // Unlike versions 1 and 2, the stored name is converted to IDString and passed through
            // TheGlobalization.Default.T before it becomes the canvas name.
            CanvasModel model = new CanvasModel(TheGlobalization.Default.T((IDString)dtoTmp.Name));

            model.Editing = dtoTmp.Editing;
            model.IsSelected = dtoTmp.IsSelected;

            model.PageOrientation = dtoTmp.PageOrientation;
            model.PaperKind = dtoTmp.PaperKind;
            model.PageMarginTop = dtoTmp.PageMarginTop;
            model.PageMarginBottom = dtoTmp.PageMarginBottom;
            model.PageMarginLeft = dtoTmp.PageMarginLeft;
            model.PageMarginRight = dtoTmp.PageMarginRight;
            model.CanvasBackground = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.CanvasBackground.A,
                                                        (int)dtoTmp.CanvasBackground.R,
                                                        (int)dtoTmp.CanvasBackground.G,
                                                        (int)dtoTmp.CanvasBackground.B);
            model.CanvasBackgroundApply = dtoTmp.CanvasBackgroundApply;
            model.IsShowGridLine = dtoTmp.IsShowGridLine;
            model.GridLineColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.GridLineColor.A,
                                                        (int)dtoTmp.GridLineColor.R,
                                                        (int)dtoTmp.GridLineColor.G,
                                                        (int)dtoTmp.GridLineColor.B);
            model.GridSize = dtoTmp.GridSize;
            model.IsShowHeader = dtoTmp.IsShowHeader;
            model.HeaderText = dtoTmp.HeaderText;
            model.DateFormat = dtoTmp.DateFormat;
            model.IsShowFooter = dtoTmp.IsShowFooter;
            model.FooterText = dtoTmp.FooterText;
            model.HeaderFooterFontColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.HeaderFooterFontColor.A,
                                                        (int)dtoTmp.HeaderFooterFontColor.R,
                                                        (int)dtoTmp.HeaderFooterFontColor.G,
                                                        (int)dtoTmp.HeaderFooterFontColor.B);
            // IsPageNumber is not read in this version, so it keeps the constructor's value of
            // true.
            model.HeaderFooterFont = WelrevelFont.FromDTO(dtoTmp.HeaderFooterFont);

            // Overwrites CanvasBackgroundApply with CanvasBackground, so from version 3 on, the
            // applied color always equals the background after loading, whatever the DTO stored.
            model.SetCanvasColor();

            foreach (ICanvasItemModelDTO item in dtoTmp.Items)
            {
                // ICanvasItemModelにキャストして、要素に追加する
                model.Items.Add(ICanvasItemModelerFromDTO.FromDTO(item, userDef));
            }

            return model;
        }

        /// <summary>
        /// ToCanvasModelDTO -> CanvasModel (V4)
        /// </summary>
        /// <param name="dto">DTO元</param>
        /// <param name="userDef">ユーザー定義情報リスト</param>
        /// <returns>CanvasModel</returns>
        private static CanvasModel FromDTO_V4(ICanvasModelDTO dto, UserDefinedInformationList userDef)
        {
            CanvasModelDTO_V4 dtoTmp = dto as CanvasModelDTO_V4;
            if (dtoTmp == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", string.Empty);
            }

            // Name handling matches version 3.
            CanvasModel model = new CanvasModel(TheGlobalization.Default.T((IDString)dtoTmp.Name));

            model.Editing = dtoTmp.Editing;
            model.IsSelected = dtoTmp.IsSelected;

            model.PageOrientation = dtoTmp.PageOrientation;
            model.PaperKind = dtoTmp.PaperKind;
            model.PageMarginTop = dtoTmp.PageMarginTop;
            model.PageMarginBottom = dtoTmp.PageMarginBottom;
            model.PageMarginLeft = dtoTmp.PageMarginLeft;
            model.PageMarginRight = dtoTmp.PageMarginRight;
            model.CanvasBackground = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.CanvasBackground.A,
                                                        (int)dtoTmp.CanvasBackground.R,
                                                        (int)dtoTmp.CanvasBackground.G,
                                                        (int)dtoTmp.CanvasBackground.B);
            model.CanvasBackgroundApply = dtoTmp.CanvasBackgroundApply;
            // PageSetting is read only from version 4; older versions keep the constructor's
            // Multi.
            model.PageSetting = dtoTmp.PageSetting;
            model.IsShowGridLine = dtoTmp.IsShowGridLine;
            model.GridLineColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.GridLineColor.A,
                                                        (int)dtoTmp.GridLineColor.R,
                                                        (int)dtoTmp.GridLineColor.G,
                                                        (int)dtoTmp.GridLineColor.B);
            model.GridSize = dtoTmp.GridSize;
            model.IsShowHeader = dtoTmp.IsShowHeader;
            model.HeaderText = dtoTmp.HeaderText;
            model.DateFormat = dtoTmp.DateFormat;
            model.IsShowFooter = dtoTmp.IsShowFooter;
            model.FooterText = dtoTmp.FooterText;
            model.HeaderFooterFontColor = System.Drawing.Color.FromArgb(
                                                        (int)dtoTmp.HeaderFooterFontColor.A,
                                                        (int)dtoTmp.HeaderFooterFontColor.R,
                                                        (int)dtoTmp.HeaderFooterFontColor.G,
                                                        (int)dtoTmp.HeaderFooterFontColor.B);
            // IsPageNumber is not read here either and stays true.
            model.HeaderFooterFont = WelrevelFont.FromDTO(dtoTmp.HeaderFooterFont);

            // As in version 3, the applied color is reset to the background before the items are
            // added.
            model.SetCanvasColor();

            foreach (ICanvasItemModelDTO item in dtoTmp.Items)
            {
                // ICanvasItemModelにキャストして、要素に追加する
                model.Items.Add(ICanvasItemModelerFromDTO.FromDTO(item, userDef));
            }

            return model;
        }
        #endregion MonkeyTranslateGenerate
        #endregion ToModelDTO

        #region キャンバス表示終了時の処理
        /// <summary>
        /// 編集終了時の処理
        /// </summary>
        public void EndProcess()
        {
            // キャンバスアイテムの編集終了処理
            CallAllCanvasitemEndProcess();

            // 編集ステータスをfalseにする
            Editing = false;
        }
        #endregion キャンバス表示終了時の処理

        #region ItemsUpdate
        /// <summary>
        /// データ定義に存在するアイテムをアップデート
        /// </summary>
        /// <param name="dataTree">選択データ</param>
        /// <param name="listItemCollection">リスト表示用</param>
        /// <param name="judgementSettings">判定設定</param>
        /// <param name="listWindowSetting">リストウィンドウ設定</param>
        /// <param name="sessionInfo">セッション情報</param>
        public void UpdateCanvasItems(DataTree dataTree, ListItemCollection listItemCollection, JudgementSettings judgementSettings, ListWindowSetting listWindowSetting, SessionInfo sessionInfo)
        {
            // 実施順設定更新
            GroupTraitsRelatedInDataCollection dataCollection = dataTree.DataCollection.GetAllGroupTraitsRelatedInDataCollection();
            // The field is checked directly so that a first call always copies the traits;
            // otherwise traits are replaced only when they differ from the ones read from the
            // DataTree, which also limits UpdateCanvasItemGroupSetting to real changes.
            if
            (
                _groupTraitsRelatedInDataCollection == null ||
                (GroupTraitsRelatedInDataCollection.Equals(dataCollection) == false)
            )
            {
                // The property getter creates the collection if needed, and ReplaceValue updates
                // it in place rather than swapping the reference.
                GroupTraitsRelatedInDataCollection.ReplaceValue(dataCollection);
                UpdateCanvasItemGroupSetting();
            }

            // Each item is matched against the type checks in order, and continue makes the first
            // match the only update it gets; items matching none fall through to the plain
            // UpdateData.
            foreach (ICanvasItemModel item in this.Items)
            {
                #region MonkeyTranslateGenerate
                // Data lists get every input, including the list display collection, the judgement
                // settings and the list window settings.
                if (item is DataListModel dataListModelItem)
                {
                    dataListModelItem.UpdateDataViewChanged(dataTree, listItemCollection, judgementSettings, listWindowSetting, sessionInfo);
                    continue;
                }

                // Multichannel graphs and numeric labels take the judgement settings in addition
                // to the tree and session.
                if (item is MultiChannelGraphModel mcgModelItem)
                {
                    mcgModelItem.UpdateData(dataTree, judgementSettings, sessionInfo);
                    continue;
                }

                if (item is XyGraphModel xyGraphModelItem)
                {
                    // XY graphs receive the list collection as a property before the plain
                    // UpdateData call, so that collection is in place when the update runs.
                    xyGraphModelItem.ListItemCollection = listItemCollection;
                    item.UpdateData(dataTree, sessionInfo);
                    continue;
                }

                if (item is NumericLabelModel numericLabelModelItem)
                {
                    numericLabelModelItem.UpdateData(dataTree, judgementSettings, sessionInfo);
                    continue;
                }
                #endregion MonkeyTranslateGenerate
                item.UpdateData(dataTree, sessionInfo);
            }
        }
        #endregion ItemsUpdate

        #region FromStringDTO
        /// <summary>
        /// プロジェクトファイルのシリアライズ（キャンバスごと）
        /// </summary>
        /// <returns>キャンバスのDTO</returns>
        public ICanvasModelDTO ToDTO()
        {
            // Editing is always written as false, so a canvas loaded from this output starts out
            // not editing; items come out sorted by ZOrder, and IsPageNumber is not part of this
            // shape.
            CanvasModelDTO_V4 dto = new CanvasModelDTO_V4
            (
                ConvertCanvasItemsToDto(),
                (string)_name,
                false,
                IsSelected,
                this.PageOrientation,
                this.PaperKind,
                this.PageMarginTop,
                this.PageMarginBottom,
                this.PageMarginLeft,
                this.PageMarginRight,
                this.CanvasBackground,
                this.CanvasBackgroundApply,
                this.PageSetting,
                IsShowGridLine,
                GridLineColor,
                GridSize,
                IsShowHeader,
                HeaderText,
                DateFormat,
                IsShowFooter,
                FooterText,
                HeaderFooterFontColor,
                HeaderFooterFont
            );
            CanvasModelDTO_V3 dtovTmp = new CanvasModelDTO_V3
            (
                ConvertCanvasItemsToDto(),
                (string)_name,
                false,
                IsSelected,
                this.PageOrientation,
                this.PaperKind,
                this.PageMarginTop,
                this.PageMarginBottom,
                this.PageMarginLeft,
                this.PageMarginRight,
                this.CanvasBackground,
                this.CanvasBackgroundApply,
                IsShowGridLine,
                GridLineColor,
                GridSize,
                IsShowHeader,
                HeaderText,
                DateFormat,
                IsShowFooter,
                FooterText,
                HeaderFooterFontColor,
                HeaderFooterFont
            );

            CanvasModelDTO_V2 dto_V2 = new CanvasModelDTO_V2
            (
                ConvertCanvasItemsToDto(),
                (string)_name,
                false,
                IsSelected,
                this.PageOrientation,
                this.PaperKind,
                this.PageMarginTop,
                this.PageMarginBottom,
                this.PageMarginLeft,
                this.PageMarginRight,
                this.CanvasBackground,
                this.CanvasBackgroundApply,
                IsShowGridLine,
                GridLineColor,
                GridSize,
                IsShowHeader,
                HeaderText,
                DateFormat,
                IsShowFooter,
                FooterText,
                HeaderFooterFontColor,
                IsPageNumber,
                HeaderFooterFont
            );

            CanvasModelDTO_V1 dtov_1Tmp = new CanvasModelDTO_V1
            (
                ConvertCanvasItemsToDto(),
                (string)_name,
                false,
                IsSelected,
                this.PageOrientation,
                this.PaperKind,
                this.PageMarginTop,
                this.PageMarginBottom,
                this.PageMarginLeft,
                this.PageMarginRight,
                this.CanvasBackground,
                this.CanvasBackgroundApply,
                IsShowGridLine,
                GridLineColor,
                GridSize,
                IsShowHeader,
                HeaderText,
                (DateFormatEnum)Enum.ToObject(typeof(DateFormatEnum), DateFormat),
                IsShowFooter,
                FooterText,
                HeaderFooterFontColor,
                IsPageNumber,
                HeaderFooterFont
            );

            // Only the version-4 DTO is returned, which matches the newest reader in FromDTO.
            return dto;
        }
        #endregion FromStringDTO

        #region アンドゥ・リドゥ
        /// <summary>
        /// アンドゥ用スタック格納
        /// </summary>
        public void StackUndo(bool isClearStackRedo = true)
        {
            // The snapshot is the JSON of the full ToDTO output, so undo state covers page
            // settings as well as items.
            var serializerModel = new JsonSerializer<ICanvasModelDTO>();
            ICanvasModelDTO dto = this.ToDTO();

            string canvasModelDto = serializerModel.Serialize(dto);

            // String != compares text, so pushing a state identical to the current top is skipped,
            // and the redo stack is then left untouched too.
            if (_canvasModelStackUndo.Count == 0 || _canvasModelStackUndo.Peek() != canvasModelDto)
            {
                // 最大アンドゥ回数に達している場合、最も古い履歴を削除する
                if (this.UndoCount == _maxUndoCount)
                {
                    // Enumerating a Stack goes from top to bottom; Reverse puts the oldest first,
                    // Skip(1) drops it, and the Stack constructor pushes the rest in order so the
                    // newest ends on top again; with 10 entries this leaves 9 before the push
                    // restores 10.
                    _canvasModelStackUndo = new Stack<string>(_canvasModelStackUndo.Reverse().Skip(1));
                }

                _canvasModelStackUndo.Push(canvasModelDto);

                // A fresh edit normally invalidates redo history; callers pass false when they
                // store the current state as part of an undo or redo step.
                if (isClearStackRedo)
                {
                    _canvasModelStackRedo.Clear();
                }
            }

            // Counts are refreshed on every call, including when the push was skipped.
            this.UndoCount = _canvasModelStackUndo.Count();
            this.RedoCount = _canvasModelStackRedo.Count();
        }

        /// <summary>
        /// リドゥ用スタック格納
        /// </summary>
        public void StackRedo()
        {
            var serializerModel = new JsonSerializer<ICanvasModelDTO>();
            ICanvasModelDTO dto = this.ToDTO();

            string canvasModelDto = serializerModel.Serialize(dto);

            // Same duplicate check as StackUndo, but with no depth limit and no effect on the undo
            // stack.
            if (_canvasModelStackRedo.Count == 0 || _canvasModelStackRedo.Peek() != canvasModelDto)
            {
                _canvasModelStackRedo.Push(canvasModelDto);
            }

            this.UndoCount = _canvasModelStackUndo.Count();
            this.RedoCount = _canvasModelStackRedo.Count();
        }

        /// <summary>
        /// アンドゥ実行
        /// </summary>
        /// <returns>アイテムのリスト</returns>
        public IEnumerable<ICanvasItemModel> UndoCanvasItems()
        {
            // An empty stack yields an empty sequence and leaves both counts as they are.
            if (_canvasModelStackUndo.Count() == 0)
            { 
                return Enumerable.Empty<ICanvasItemModel>(); 
            }

            var serializerModel = new JsonSerializer<ICanvasModelDTO>();
            string strContent = _canvasModelStackUndo.Pop();
            // The snapshot is rebuilt through FromDTO into a temporary model using this canvas's
            // user-defined information; only its items are returned, and the caller decides how to
            // put them on this canvas.
            CanvasModel stackCanvasModel = CanvasModel.FromDTO(serializerModel.Deserialize(strContent), this.UserDefinedInformations);

            // The popped snapshot is gone from the stack, so UndoCount drops by one.
            this.UndoCount = _canvasModelStackUndo.Count();
            this.RedoCount = _canvasModelStackRedo.Count();

            return stackCanvasModel.Items;
        }

        /// <summary>
        /// リドゥ実行
        /// </summary>
        /// <returns>アイテムのリスト</returns>
        public IEnumerable<ICanvasItemModel> RedoCanvasItems()
        { 
            // Mirrors UndoCanvasItems on the redo stack.
            if (_canvasModelStackRedo.Count == 0)
            { 
                return Enumerable.Empty<ICanvasItemModel>(); 
            }

            var serializerModel = new JsonSerializer<ICanvasModelDTO>();
            string strContent = _canvasModelStackRedo.Pop();
            // Loading again goes through the versioned FromDTO, so the snapshot must be in a
            // version it reads; ToDTO produces version 4.
            CanvasModel stackCanvasModel = CanvasModel.FromDTO(serializerModel.Deserialize(strContent), this.UserDefinedInformations);

            this.UndoCount = _canvasModelStackUndo.Count();
            this.RedoCount = _canvasModelStackRedo.Count();

            return stackCanvasModel.Items;
        }
        #endregion アンドゥ・リドゥ

        #region キャンバスアイテム Copy and Paste
        /// <summary>
        /// コピーしたキャンバスアイテムを取得する
        /// </summary>
        /// <param name="canvasItemModelList">コピーしたキャンバスモデル</param>
        public void SetCopiedCanvasItems(IList<ICanvasItemModel> canvasItemModelList)
        {
            IList<string> canvasItemDtoStrings = new List<string>();

            var serializer = new JsonSerializer<ICanvasItemModelDTO>();

            // Sorting by ZOrder before serializing means pasted items come back in stacking order,
            // lowest first.
            foreach (ICanvasItemModel canvasItemModel in canvasItemModelList.OrderBy(item => item.ZOrder))
            {
                var strCanvasItem = serializer.Serialize(canvasItemModel.ToICanvasItemModelDTO());
                canvasItemDtoStrings.Add(strCanvasItem);
            }

            // Only JSON strings go to the clipboard helper, so a paste always builds new item
            // instances rather than reusing the copied ones.
            CanvasClipboard.SetClipboardList(canvasItemDtoStrings);
        }


        /// <summary>
        /// キャンバスアイテムをペーストする
        /// </summary>
        /// <returns>ペーストしたアイテムリスト</returns>
        public IList<ICanvasItemModel> GetCopiedCanvasItems()
        {
            var pastedCanvasItemModels = new List<ICanvasItemModel>();
            var serializerMenu = new JsonSerializer<ICanvasItemModelDTO>();
            // Each stored string is deserialized and converted with this canvas's user-defined
            // information, so items can be pasted into a different canvas from the one they were
            // copied on.
            foreach (var strMenu in CanvasClipboard.GetClipboardList())
            {
                pastedCanvasItemModels.Add(ICanvasItemModelerFromDTO.FromDTO(serializerMenu.Deserialize(strMenu), this.UserDefinedInformations));
            }
            return pastedCanvasItemModels;
        }

        /// <summary>
        /// キャンバスアイテムをペーストすることが可能かどうかを取得する
        /// </summary>
        /// <returns>キャンバスアイテムがペーストされている場合：true、それ以外：false</returns>
        public bool CanExecutePaste()
        {
            // Paste availability depends only on the clipboard helper, not on this canvas's state.
            return CanvasClipboard.HasClipboardList();
        }
        #endregion キャンバスアイテム Copy and Paste

        #region プライベートメソッド

        /// <summary>
        /// DTOのCanvasItemModelをListにして返す
        /// </summary>
        /// <returns>ListのIFromStringDTO</returns>
        private List<ICanvasItemModelDTO> ConvertCanvasItemsToDto()
        {
            List<ICanvasItemModelDTO> dtos = new List<ICanvasItemModelDTO>();
            // OrderBy is stable, so items with equal ZOrder keep their order from Items.
            foreach(ICanvasItemModel item in Items.OrderBy(item => item.ZOrder))
            {
                dtos.Add(item.ToICanvasItemModelDTO());
            }

            return dtos;
        }

        /// <summary>
        /// キャンバスアイテムの編集終了処理
        /// </summary>
        private void CallAllCanvasitemEndProcess()
        {
            foreach (ICanvasItemModel canvasItem in Items)
            {
            }
        }


        /// <summary>
        /// モデルのプロパティ変更を判定し該当時にModelのプロパティを更新する
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="eventArgs">変更されたプロパティの情報</param>
        private void MyPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // Editing is included so that entering or leaving edit mode also copies the background
            // into the applied color.
            if (eventArgs.PropertyName == nameof(this.CanvasBackground) ||
                eventArgs.PropertyName == nameof(this.Editing)
                )
            {
                // キャンバスの色を反映する
                this.SetCanvasColor();
            }
            else if (eventArgs.PropertyName == nameof(ZoomFactor))
            {
                // Strict comparisons: at 0.10 the minimum flag turns false and at 4.00 the maximum
                // flag turns false; 2.50 leaves both true.
                IsMinZoomFactor = MinZoomFactor < ZoomFactor;
                IsMaxZoomFactor = MaxZoomFactor > ZoomFactor;

                // Setting the slider value raises a second change, handled in the next branch,
                // which recomputes ZoomFactor; rounding in both setters makes that value equal to
                // the current one, so no further event follows.
                ZoomFactorDispSlider = ZoomFactor * 100.0f;
            }
            else if (eventArgs.PropertyName == nameof(this.ZoomFactorDispSlider))
            {
                // Slider 125 gives ZoomFactor 1.25; the flags are recomputed here as well because
                // this branch may run without a ZoomFactor change event.
                ZoomFactor = ZoomFactorDispSlider / 100.0f;

                IsMinZoomFactor = MinZoomFactor < ZoomFactor;
                IsMaxZoomFactor = MaxZoomFactor > ZoomFactor;
            }
            else if
            (
                eventArgs.PropertyName == nameof(UsableInstruments) ||
                eventArgs.PropertyName == nameof(Plugins)
            )
            {
                // New plugins or instruments change which groups are defaults, so every item's
                // group list is refreshed.
                UpdateCanvasItemGroupSetting();
            }
        }

        /// <summary>
        /// キャンバスの色を更新する
        /// </summary>
        private void SetCanvasColor()
        {
            // Plain copy of the color; the change raises PropertyChanged for
            // CanvasBackgroundApply, which the handler ignores.
            this.CanvasBackgroundApply = this.CanvasBackground;
        }

        /// <summary>
        /// キャンバス上にあるアイテム情報の実施順設定を修正する
        /// </summary>
        private void UpdateCanvasItemGroupSetting()
        {
            // The refresh needs items, plugins and instruments; it is skipped when any of these is
            // missing, or when there are neither instruments nor group traits to build default
            // groups from.
            if
            (
            // アイテムがない場合は修正不要
                Items.Count <= 0 ||
                Plugins == null ||
                UsableInstruments == null ||
                GroupTraitsRelatedInDataCollection == null ||
                (UsableInstruments.Count <= 0 && GroupTraitsRelatedInDataCollection.Count() <= 0)
            )
            {
                return;
            }

            // One settings model is built from the plugins, the instrument names and the current
            // group traits, and both default-group maps come from it.
            GroupTraitSettingModel settingModel = new GroupTraitSettingModel
            (
                Plugins,
                UsableInstruments.Items.Select(x => x.InstrumentName),
                GroupTraitsRelatedInDataCollection
            );
            // Graph and data items get separate defaults, so each map is computed once here and
            // shared by all items of that kind.
            IReadOnlyDictionary<GroupTrait, bool> graphDefaultGroup = settingModel.GetDefaultGroups(GroupTraitSettingModel.ModeEnum.Graph);
            IReadOnlyDictionary<GroupTrait, bool> dataDefaultGroup = settingModel.GetDefaultGroups(GroupTraitSettingModel.ModeEnum.Data);
            foreach (ICanvasItemModel canvasItemModel in Items)
            {
                // Only items that implement ICanvasItemGroupSettings carry group lists; other
                // items are passed over.
                if (canvasItemModel is ICanvasItemGroupSettings groupSettingIf)
                {
                    // Group settings are expected only on graph or data items; any other object
                    // type reaches the assertion and gets no update.
                    if (canvasItemModel.ObjectType == CanvasObjectType.Graph)
                    {
                        groupSettingIf.UpdateGroupList(graphDefaultGroup);
                    }
                    else if (canvasItemModel.ObjectType == CanvasObjectType.Data)
                    {
                        groupSettingIf.UpdateGroupList(dataDefaultGroup);
                    }
                    else
                    {
                        // 何かの不具合
                        WelrevelAssert.Assert(false, "*** CANVASITEM OBJECT TYPE IS INVALID ***", "");
                    }
                }
            }
        }
        #endregion プライベートメソッド
        #endregion メソッド
    }
}
