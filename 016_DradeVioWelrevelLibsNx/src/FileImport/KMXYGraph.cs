/*
 * Reads one XY graph's display settings from a binary stream into a new graph object, in a fixed
 * field order that the stream must follow exactly. Each setting lives in a private field behind a
 * plain get/set property with no checks, so values keep their raw stored types: 16-bit flags,
 * 32-bit colors and sizes, single-precision axis values, strings and font records. The constructor
 * creates the six font holders that the reader later fills member by member. Reading starts with
 * the base chart object, runs through the graph fields, and ends with a second OLE object; any
 * exception inside the read is logged and turns the whole result into null.
 */
using System;
using System.IO;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// The type both derives from DrawOleObj and holds a separate DrawOleObj in drawOleObj.
    /// getKMXYGraph assigns none of the inherited members and fills only the held object. Every
    /// property below is a plain pass-through to its field, so setting one changes nothing else.
    /// Flags declared as short accept any 16-bit value and keep it unchanged, whatever the
    /// (true)/(false) in their comments says.
    /// </summary>
    public class KMXYGraph : DrawOleObj
    {
        //チャートを表す構成要素の一つ、OLEオブジェクト
        private DrawOleObj _drawOleObj;

        //Graphに格子表示(true)or非表示(false)
        private short _hasGrid;

        //Graphにタイトル表示(true)or非表示(false)
        private short _hasGraphTitle;

        //Graph(第1指標)値の最小値   Minvalue of first item in graph
        private float _firstItemMin;

        //Graph(第1指標)値の最大値   Maxvalue of first item in graph
        private float _firstItemMax;

        //Graph(第1指標)値の大目盛りの間隔     Gap between Grid Lines
        private float _firstItemMajorUnit;

        //Graph(第1指標)値の小目盛りの間隔     Gap between Tick Marks
        private float _firstItemMinorUnit;

        //Graph(第1指標)値軸の色  It is COLORREF。
        private int _firstItemAxisColor;

        //Graph(第1指標)値軸のラベル指定     Label of first item in graph
        private string _firstItemLabel;

        //Graph(第1指標)値軸のラベルの色指定      Color of first item labelIt is COLORREF.
        private int _firstItemLabelColor;

        //Graph(第1指標)の最小値自動調整(true)or手動調整(false)
        private short _autoFirstItemMin;

        //Graph(第1指標)の最大値自動調整(true)or手動調整(false)
        private short _autoFirstItemMax;

        //Graph(第1指標)の大目盛りの間隔の自動調整(true)or手動調整(false)
        private short _autoFirstItemMajorUnit;

        //Graph(第1指標)の小目盛りの間隔の自動調整(true)or手動調整(false)
        private short _autoFirstItemMinorUnit;

        //Graph(第2及び第3指標)値の中心点
        private float _scdItemCenter;

        //Graph(第2及び第3指標)値の最大値
        private float _trdItemMax;

        //Graph(第2及び第3指標)値の大目盛りの間隔
        private float _scdTrdItemMajorUnit;

        //Graph(第2及び第3指標)値の小目盛りの間隔
        private float _scdTrdItemMinorUnit;

        //Graph(第2及び第3指標)値軸の色  It is COLORREF。値は16進数でコーディングされる。
        private int _scdTrdItemAxisColor;

        //Graph(第2指標)値軸のラベル指定
        private string _secondItemLabel;

        //Graph(第2及び第3指標)値軸のラベルの色指定 It is COLORREF。値は16進数でコーディングされる。
        private int _scdTrdItemLabelColor;

        //Graph(第2及び第3指標)の中心点の自動調整(true)or手動調整(false)
        private short _autoScdTrdItemCenterPt;

        //Graph(第2及び第3指標)の最大値の自動調整(true)or手動調整(false)
        private short _autoScdTrdItemRangeMax;

        //Graph(第2及び第3指標)の大目盛りの間隔の自動調整(true)or手動調整(false)
        private short _autoScdTrdItemMajorUnit;

        //Graph(第2及び第3指標)の小目盛りの間隔の自動調整(true)or手動調整(false)
        private short _autoScdTrdItemMinorUnit;

        //Graph(第2及び第3指標)値の最大値
        private float _scdTrdItemRangeMax;

        //Graph(第3指標)値軸のラベル指定
        private string _thirdItemLabel;

        //Graphタイトルの指定
        private string _graphTitle;

        //Graphタイトルの色指定 It is COLORREF。
        private int _graphTitleColor;

        //背景色 It is COLORREF。値は16進数でコーディングされる。
        private int _bkColor;

        //プロット領域の色 It is COLORREF。値は16進数でコーディングされる。
        private int _plotAreaColor;

        //プロット領域の枠の色　It is COLORREF。値は16進数でコーディングされる。
        private int _plotAreaFrmColor;

        //Gridの色 It is COLORREF。値は16進数でコーディングされる。
        private int _gridColor;

        //マーク表示 
        private int _markSize;

        //画像表示(true)or非表示(false)
        private short _hasTempImage;

        //輝度バー表示(true)or非表示(false)
        private short _hasBrightBar;

        //基準色のプロット色の色 It is COLORREF。値は16進数でコーディングされる。
        private int _targetColor;

        //サンプル色のプロット色の色 It is COLORREF。値は16進数でコーディングされる。
        private int _sampleColor;

        //プロット不可色のプロット色 It is COLORREF。値は16進数でコーディングされる。
        private int _nonActColor;

        //トレランスの色　　It is COLORREF。値は16進数でコーディングされる。
        private int _toleranceColor;

        //true(表示の全データを保存）false(平均値等を保存）
        private short _allData;

        //メビウス設定で使用する キャプション
        private string _propertyCaption;

        //１：ｘｙ∞からｚｙへ（ｚｙグラフ） ２：ｘｙ∞からｚ’ｙ’へ（ｚ'ｙ'グラフ）
        private short _graphMode;

        //第1軸の小数点桁数
        private short _fstDecimalDigit;

        //第２及び第３指標の小数点桁数
        private short _scdTrdDecimalDigit;

        //色相分布図　塗りつぶし(true)or枠のみ(false)
        private short _noneFillBack1;

        //プロット領域内のみ（色相分布図）
        private short _noneFillPlotAreaBack1;

        //基準色プロット（色相分布図） マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        private int _targetMark1;

        //サンプル色プロット（色相分布図）  マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        private int _sampleMark1;

        //データサイズ（色相分布図）
        private short _dataMarkSize1;

        //基準色プロット（色相分布図）-　長方形表示（true)　非表示(false)
        private short _targetPlotRect1;

        //サンプルプロット（色相分布図）-　長方形表示（true)　非表示(false)
        private short _samplePlotRect1;

        //サンプルプロット（色相分布図）-　Covの範囲（違う色の長方形）　表示（true)　非表示(false) 
        private short _samplePlotCircle1;

        //基準色プロット（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _targetPlotRectColor1;

        //サンプルプロット（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _samplePlotRectColor1;

        //サンプルプロット（色相分布図）- 画面にデータ番号を表示するか
        private short _dataNumDisplay1;

        //サンプルが非選択状態(削除)（色相分布図）-　長方形表示（true)　非表示(false)
        private short _sampleNonSelectPlotRect1;

        //サンプルが非選択状態(削除)（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _sampleNonSelectPlotRectColor1;

        //色相分布図のデータ番号表示のフォント
        private GraphFont _numberFont1;

        //色相分布図のデータ番号のフォントサイズ
        private int _numberFontSize1;

        //色相分布図のデータ番号の色　　It is COLORREF。値は16進数でコーディングされる。
        private int _numberColor1;

        //Graphのタイトルのフォント
        private GraphFont _titleFont;

        //ｘ軸ラベルのフォント
        private GraphFont _fstLabelFont;

        //y軸ラベルのフォント
        private GraphFont _scdLabelFont;

        //ｚ軸ラベルのフォント
        private GraphFont _trdLabelFont;

        //ひな型番号
        private int _templateNumber;

        //Graphのタイトルのフォントサイズ
        private int _titleFontSize;

        //ｘ軸ラベルのフォントサイズ
        private int _fstLabelFontSize;

        //ｙ軸ラベルのフォントサイズ
        private int _scdLabelFontSize;

        //ｚ軸ラベルのフォントサイズ
        private int _trdLabelFontSize;

        //黒体軌跡表示(true)or非表示(false) Black body locus
        private short _hasBlackBodyLocus;

        //主波長表示(true)or非表示(false) Dominant wavelength
        private short _hasDominantWavelength;

        //黒体軌跡の色　　It is COLORREF。値は16進数でコーディングされる。 Black body locus
        private int _blackBodyColor;

        //主波長の色　　It is COLORREF。値は16進数でコーディングされる。
        private int _domiWaveColor;

        //Ｌ＊ａ＊ｂ＊の色分布図　塗りつぶし(true)or枠のみ(false)
        private short _noneFillBack2;

        //プロット領域内のみ（Ｌ＊ａ＊ｂ＊の色分布図）
        private short _noneFillPlotAreaBack2;

        //基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図） マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        private int _targetMark2;

        //サンプル色プロット（Ｌ＊ａ＊ｂ＊の色分布図）  マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        private int _sampleMark2;

        //データサイズ（Ｌ＊ａ＊ｂ＊の色分布図）
        private short _dataMarkSize2;

        //基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        private short _targetPlotRect2;

        //サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        private short _samplePlotRect2;

        //サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）-　Covの範囲（違う色の長方形）　表示（true)　非表示(false) 
        private short _samplePlotCircle2;

        //基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _targetPlotRectColor2;

        //サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _samplePlotRectColor2;

        //サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）の色 - 画面にデータ番号を表示するか
        private short _dataNumDisplay2;

        //色分布図のデータ番号表示のフォント
        private GraphFont _numberFont2;

        //色分布図のデータ番号のフォントサイズ
        private int _numberFontSize2;

        //色分布図のデータ番号の色　　It is COLORREF。値は16進数でコーディングされる。
        private int _numberColor2;

        //サンプルが非選択状態(削除)（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        private short _sampleNonSelectPlotRect2;

        //サンプルが非選択状態(削除)（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        private int _sampleNonSelectPlotRectColor2;

        //軸ラベルの表記
        private short _showAxisTitle;

        //第1軸の軸ラベルを表記 FALSE は非表記
        private short _showFstAxisTitle;

        //第2軸の軸ラベルを表記 FALSE は非表記
        private short _showScdAxisTitle;

        //第3軸の軸ラベルを表記 FALSE は非表記
        private short _showTrdAxisTitle;

        //第1軸のラベルの文字
        private string _strFstAxisLabel;

        //第2軸のラベルの文字
        private string _strScdAxisLabel;

        //第3軸のラベルの文字
        private string _strTrdAxisLabel;

        //第3指標値軸のラベルの色指定     It is COLORREF。値は16進数でコーディングされる。
        private int _trdItemLabelColor;

        //チャートを表す構成要素の一つ、OLEオブジェクト
        private DrawOleCrm2Obj _drawOleCrm2Obj;

        /// <summary>
        /// XYグラフ情報　フォント情報を実体化
        /// </summary>
        public KMXYGraph()
        {
            // コンストラクタで各メンバー変数の実体化を行う
            //titleFont、fstLabelFont、scdLabelFont、trdLabelFont、numberFont1、numberFont2
            this.titleFont = new GraphFont();
            // getKMXYGraph assigns lf members through these getters. The language allows that only
            // when GraphFont is a reference type, so the writes land in these very objects. If any
            // of the six were missing, the first member write to it would throw
            // NullReferenceException, and the reader's catch would turn the whole load into null.
            this.fstLabelFont = new GraphFont();
            this.scdLabelFont = new GraphFont();
            this.trdLabelFont = new GraphFont();
            this.numberFont1 = new GraphFont();
            this.numberFont2 = new GraphFont();
        }

        /// <summary>
        /// チャートを表す構成要素の一つ、OLEオブジェクト
        /// </summary>
        public DrawOleObj drawOleObj { get => _drawOleObj; set => _drawOleObj = value; }

        /// <summary>
        /// Graphに格子表示(true)or非表示(false)
        /// </summary>
        public short hasGrid { get => _hasGrid; set => _hasGrid = value; }

        /// <summary>
        /// Graphにタイトル表示(true)or非表示(false)
        /// </summary>
        public short hasGraphTitle { get => _hasGraphTitle; set => _hasGraphTitle = value; }

        /// <summary>
        /// Graph(第1指標)値の最小値   Minvalue of first item in graph
        /// </summary>
        public float firstItemMin { get => _firstItemMin; set => _firstItemMin = value; }

        /// <summary>
        /// Graph(第1指標)値の最大値   Maxvalue of first item in graph
        /// </summary>
        public float firstItemMax { get => _firstItemMax; set => _firstItemMax = value; }

        /// <summary>
        /// Graph(第1指標)値の大目盛りの間隔     Gap between Grid Lines
        /// </summary>
        public float firstItemMajorUnit { get => _firstItemMajorUnit; set => _firstItemMajorUnit = value; }

        /// <summary>
        /// Graph(第1指標)値の小目盛りの間隔     Gap between Tick Marks
        /// </summary>
        public float firstItemMinorUnit { get => _firstItemMinorUnit; set => _firstItemMinorUnit = value; }

        /// <summary>
        /// Graph(第1指標)値軸の色  It is COLORREF。
        /// </summary>
        public int firstItemAxisColor { get => _firstItemAxisColor; set => _firstItemAxisColor = value; }

        /// <summary>
        /// Graph(第1指標)値軸のラベル指定     Label of first item in graph
        /// </summary>
        public string firstItemLabel { get => _firstItemLabel; set => _firstItemLabel = value; }

        /// <summary>
        /// Graph(第1指標)値軸のラベルの色指定      Color of first item labelIt is COLORREF.
        /// </summary>
        public int firstItemLabelColor { get => _firstItemLabelColor; set => _firstItemLabelColor = value; }

        /// <summary>
        /// Graph(第1指標)の最小値自動調整(true)or手動調整(false)
        /// </summary>
        public short autoFirstItemMin { get => _autoFirstItemMin; set => _autoFirstItemMin = value; }

        /// <summary>
        /// Graph(第1指標)の最大値自動調整(true)or手動調整(false)
        /// </summary>
        public short autoFirstItemMax { get => _autoFirstItemMax; set => _autoFirstItemMax = value; }

        /// <summary>
        /// Graph(第1指標)の大目盛りの間隔の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoFirstItemMajorUnit { get => _autoFirstItemMajorUnit; set => _autoFirstItemMajorUnit = value; }

        /// <summary>
        /// Graph(第1指標)の小目盛りの間隔の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoFirstItemMinorUnit { get => _autoFirstItemMinorUnit; set => _autoFirstItemMinorUnit = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値の中心点
        /// </summary>
        public float scdItemCenter { get => _scdItemCenter; set => _scdItemCenter = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値の最大値
        /// </summary>
        public float trdItemMax { get => _trdItemMax; set => _trdItemMax = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値の大目盛りの間隔
        /// </summary>
        public float scdTrdItemMajorUnit { get => _scdTrdItemMajorUnit; set => _scdTrdItemMajorUnit = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値の小目盛りの間隔
        /// </summary>
        public float scdTrdItemMinorUnit { get => _scdTrdItemMinorUnit; set => _scdTrdItemMinorUnit = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値軸の色  It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int scdTrdItemAxisColor { get => _scdTrdItemAxisColor; set => _scdTrdItemAxisColor = value; }

        /// <summary>
        /// Graph(第2指標)値軸のラベル指定
        /// </summary>
        public string secondItemLabel { get => _secondItemLabel; set => _secondItemLabel = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値軸のラベルの色指定 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int scdTrdItemLabelColor { get => _scdTrdItemLabelColor; set => _scdTrdItemLabelColor = value; }

        /// <summary>
        /// Graph(第2及び第3指標)の中心点の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoScdTrdItemCenterPt { get => _autoScdTrdItemCenterPt; set => _autoScdTrdItemCenterPt = value; }

        /// <summary>
        /// Graph(第2及び第3指標)の最大値の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoScdTrdItemRangeMax { get => _autoScdTrdItemRangeMax; set => _autoScdTrdItemRangeMax = value; }

        /// <summary>
        /// Graph(第2及び第3指標)の大目盛りの間隔の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoScdTrdItemMajorUnit { get => _autoScdTrdItemMajorUnit; set => _autoScdTrdItemMajorUnit = value; }

        /// <summary>
        /// Graph(第2及び第3指標)の小目盛りの間隔の自動調整(true)or手動調整(false)
        /// </summary>
        public short autoScdTrdItemMinorUnit { get => _autoScdTrdItemMinorUnit; set => _autoScdTrdItemMinorUnit = value; }

        /// <summary>
        /// Graph(第2及び第3指標)値の最大値
        /// </summary>
        public float scdTrdItemRangeMax { get => _scdTrdItemRangeMax; set => _scdTrdItemRangeMax = value; }

        /// <summary>
        /// Graph(第3指標)値軸のラベル指定
        /// </summary>
        public string thirdItemLabel { get => _thirdItemLabel; set => _thirdItemLabel = value; }

        /// <summary>
        /// Graphタイトルの指定
        /// </summary>
        public string graphTitle { get => _graphTitle; set => _graphTitle = value; }

        /// <summary>
        /// Graphタイトルの色指定 It is COLORREF。
        /// </summary>
        public int graphTitleColor { get => _graphTitleColor; set => _graphTitleColor = value; }

        /// <summary>
        /// 背景色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int bkColor { get => _bkColor; set => _bkColor = value; }

        /// <summary>
        /// プロット領域の色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int plotAreaColor { get => _plotAreaColor; set => _plotAreaColor = value; }

        /// <summary>
        /// プロット領域の枠の色　It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int plotAreaFrmColor { get => _plotAreaFrmColor; set => _plotAreaFrmColor = value; }

        /// <summary>
        /// Gridの色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int gridColor { get => _gridColor; set => _gridColor = value; }

        /// <summary>
        /// マーク表示 
        /// </summary>
        public int markSize { get => _markSize; set => _markSize = value; }

        /// <summary>
        /// 画像表示(true)or非表示(false)
        /// </summary>
        public short hasTempImage { get => _hasTempImage; set => _hasTempImage = value; }

        /// <summary>
        /// 輝度バー表示(true)or非表示(false)
        /// </summary>
        public short hasBrightBar { get => _hasBrightBar; set => _hasBrightBar = value; }

        /// <summary>
        /// 基準色のプロット色の色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int targetColor { get => _targetColor; set => _targetColor = value; }

        /// <summary>
        /// サンプル色のプロット色の色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int sampleColor { get => _sampleColor; set => _sampleColor = value; }

        /// <summary>
        /// プロット不可色のプロット色 It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int nonActColor { get => _nonActColor; set => _nonActColor = value; }

        /// <summary>
        /// トレランスの色　　It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int toleranceColor { get => _toleranceColor; set => _toleranceColor = value; }

        /// <summary>
        /// true(表示の全データを保存）false(平均値等を保存）
        /// </summary>
        public short allData { get => _allData; set => _allData = value; }

        /// <summary>
        /// メビウス設定で使用する キャプション
        /// </summary>
        public string propertyCaption { get => _propertyCaption; set => _propertyCaption = value; }

        /// <summary>
        /// １：ｘｙ∞からｚｙへ（ｚｙグラフ） ２：ｘｙ∞からｚ’ｙ’へ（ｚ'ｙ'グラフ）
        /// </summary>
        public short graphMode { get => _graphMode; set => _graphMode = value; }

        /// <summary>
        /// 第1軸の小数点桁数
        /// </summary>
        public short fstDecimalDigit { get => _fstDecimalDigit; set => _fstDecimalDigit = value; }

        /// <summary>
        /// 第２及び第３指標の小数点桁数
        /// </summary>
        public short scdTrdDecimalDigit { get => _scdTrdDecimalDigit; set => _scdTrdDecimalDigit = value; }

        /// <summary>
        /// 色相分布図　塗りつぶし(true)or枠のみ(false)
        /// </summary>
        public short noneFillBack1 { get => _noneFillBack1; set => _noneFillBack1 = value; }

        /// <summary>
        /// プロット領域内のみ（色相分布図）
        /// </summary>
        public short noneFillPlotAreaBack1 { get => _noneFillPlotAreaBack1; set => _noneFillPlotAreaBack1 = value; }

        /// <summary>
        /// 基準色プロット（色相分布図） マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int targetMark1 { get => _targetMark1; set => _targetMark1 = value; }

        /// <summary>
        /// サンプル色プロット（色相分布図）  マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int sampleMark1 { get => _sampleMark1; set => _sampleMark1 = value; }

        /// <summary>
        /// データサイズ（色相分布図）
        /// </summary>
        public short dataMarkSize1 { get => _dataMarkSize1; set => _dataMarkSize1 = value; }

        /// <summary>
        /// 基準色プロット（色相分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short targetPlotRect1 { get => _targetPlotRect1; set => _targetPlotRect1 = value; }

        /// <summary>
        /// サンプルプロット（色相分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short samplePlotRect1 { get => _samplePlotRect1; set => _samplePlotRect1 = value; }

        /// <summary>
        /// サンプルプロット（色相分布図）-　Covの範囲（違う色の長方形）　表示（true)　非表示(false) 
        /// </summary>
        public short samplePlotCircle1 { get => _samplePlotCircle1; set => _samplePlotCircle1 = value; }

        /// <summary>
        /// 基準色プロット（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int targetPlotRectColor1 { get => _targetPlotRectColor1; set => _targetPlotRectColor1 = value; }

        /// <summary>
        /// サンプルプロット（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int samplePlotRectColor1 { get => _samplePlotRectColor1; set => _samplePlotRectColor1 = value; }

        /// <summary>
        /// サンプルプロット（色相分布図）- 画面にデータ番号を表示するか
        /// </summary>
        public short dataNumDisplay1 { get => _dataNumDisplay1; set => _dataNumDisplay1 = value; }

        /// <summary>
        /// サンプルが非選択状態(削除)（色相分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short sampleNonSelectPlotRect1 { get => _sampleNonSelectPlotRect1; set => _sampleNonSelectPlotRect1 = value; }

        /// <summary>
        /// サンプルが非選択状態(削除)（色相分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int sampleNonSelectPlotRectColor1 { get => _sampleNonSelectPlotRectColor1; set => _sampleNonSelectPlotRectColor1 = value; }

        /// <summary>
        /// 色相分布図のデータ番号表示のフォント
        /// </summary>
        public GraphFont numberFont1 { get => _numberFont1; set => _numberFont1 = value; }

        /// <summary>
        /// 色相分布図のデータ番号のフォントサイズ
        /// </summary>
        public int numberFontSize1 { get => _numberFontSize1; set => _numberFontSize1 = value; }

        /// <summary>
        /// 色相分布図のデータ番号の色　　It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int numberColor1 { get => _numberColor1; set => _numberColor1 = value; }

        /// <summary>
        /// Graphのタイトルのフォント
        /// </summary>
        public GraphFont titleFont { get => _titleFont; set => _titleFont = value; }

        /// <summary>
        /// ｘ軸ラベルのフォント
        /// </summary>
        public GraphFont fstLabelFont { get => _fstLabelFont; set => _fstLabelFont = value; }

        /// <summary>
        /// y軸ラベルのフォント
        /// </summary>
        public GraphFont scdLabelFont { get => _scdLabelFont; set => _scdLabelFont = value; }

        /// <summary>
        /// ｚ軸ラベルのフォント
        /// </summary>
        public GraphFont trdLabelFont { get => _trdLabelFont; set => _trdLabelFont = value; }

        /// <summary>
        /// ひな型番号
        /// </summary>
        public int templateNumber { get => _templateNumber; set => _templateNumber = value; }

        /// <summary>
        /// Graphのタイトルのフォントサイズ
        /// </summary>
        public int titleFontSize { get => _titleFontSize; set => _titleFontSize = value; }

        /// <summary>
        /// ｘ軸ラベルのフォントサイズ
        /// </summary>
        public int fstLabelFontSize { get => _fstLabelFontSize; set => _fstLabelFontSize = value; }

        /// <summary>
        /// ｙ軸ラベルのフォントサイズ
        /// </summary>
        public int scdLabelFontSize { get => _scdLabelFontSize; set => _scdLabelFontSize = value; }

        /// <summary>
        /// ｚ軸ラベルのフォントサイズ
        /// </summary>
        public int trdLabelFontSize { get => _trdLabelFontSize; set => _trdLabelFontSize = value; }

        /// <summary>
        /// 黒体軌跡表示(true)or非表示(false) Black body locus
        /// </summary>
        public short hasBlackBodyLocus { get => _hasBlackBodyLocus; set => _hasBlackBodyLocus = value; }

        /// <summary>
        /// 主波長表示(true)or非表示(false) Dominant wavelength
        /// </summary>
        public short hasDominantWavelength { get => _hasDominantWavelength; set => _hasDominantWavelength = value; }

        /// <summary>
        /// 黒体軌跡の色　　It is COLORREF。値は16進数でコーディングされる。 Black body locus
        /// </summary>
        public int blackBodyColor { get => _blackBodyColor; set => _blackBodyColor = value; }

        /// <summary>
        /// 主波長の色　　It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int domiWaveColor { get => _domiWaveColor; set => _domiWaveColor = value; }

        /// <summary>
        /// Ｌ＊ａ＊ｂ＊の色分布図　塗りつぶし(true)or枠のみ(false)
        /// </summary>
        public short noneFillBack2 { get => _noneFillBack2; set => _noneFillBack2 = value; }

        /// <summary>
        /// プロット領域内のみ（Ｌ＊ａ＊ｂ＊の色分布図）
        /// </summary>
        public short noneFillPlotAreaBack2 { get => _noneFillPlotAreaBack2; set => _noneFillPlotAreaBack2 = value; }

        /// <summary>
        /// 基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図） マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int targetMark2 { get => _targetMark2; set => _targetMark2 = value; }

        /// <summary>
        /// サンプル色プロット（Ｌ＊ａ＊ｂ＊の色分布図）  マークタイプ    It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int sampleMark2 { get => _sampleMark2; set => _sampleMark2 = value; }

        /// <summary>
        /// データサイズ（Ｌ＊ａ＊ｂ＊の色分布図）
        /// </summary>
        public short dataMarkSize2 { get => _dataMarkSize2; set => _dataMarkSize2 = value; }

        /// <summary>
        /// 基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short targetPlotRect2 { get => _targetPlotRect2; set => _targetPlotRect2 = value; }

        /// <summary>
        /// サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short samplePlotRect2 { get => _samplePlotRect2; set => _samplePlotRect2 = value; }

        /// <summary>
        /// サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）-　Covの範囲（違う色の長方形）　表示（true)　非表示(false) 
        /// </summary>
        public short samplePlotCircle2 { get => _samplePlotCircle2; set => _samplePlotCircle2 = value; }

        /// <summary>
        /// 基準色プロット（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int targetPlotRectColor2 { get => _targetPlotRectColor2; set => _targetPlotRectColor2 = value; }

        /// <summary>
        /// サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int samplePlotRectColor2 { get => _samplePlotRectColor2; set => _samplePlotRectColor2 = value; }

        /// <summary>
        /// サンプルプロット（Ｌ＊ａ＊ｂ＊の色分布図）の色 - 画面にデータ番号を表示するか
        /// </summary>
        public short dataNumDisplay2 { get => _dataNumDisplay2; set => _dataNumDisplay2 = value; }

        /// <summary>
        /// 色分布図のデータ番号表示のフォント
        /// </summary>
        public GraphFont numberFont2 { get => _numberFont2; set => _numberFont2 = value; }

        /// <summary>
        /// 色分布図のデータ番号のフォントサイズ
        /// </summary>
        public int numberFontSize2 { get => _numberFontSize2; set => _numberFontSize2 = value; }

        /// <summary>
        /// 色分布図のデータ番号の色　　It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int numberColor2 { get => _numberColor2; set => _numberColor2 = value; }

        /// <summary>
        /// サンプルが非選択状態(削除)（Ｌ＊ａ＊ｂ＊の色分布図）-　長方形表示（true)　非表示(false)
        /// </summary>
        public short sampleNonSelectPlotRect2 { get => _sampleNonSelectPlotRect2; set => _sampleNonSelectPlotRect2 = value; }

        /// <summary>
        /// サンプルが非選択状態(削除)（Ｌ＊ａ＊ｂ＊の色分布図）- 長方形枠を描画する色   It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int sampleNonSelectPlotRectColor2 { get => _sampleNonSelectPlotRectColor2; set => _sampleNonSelectPlotRectColor2 = value; }

        /// <summary>
        /// 軸ラベルの表記
        /// </summary>
        public short showAxisTitle { get => _showAxisTitle; set => _showAxisTitle = value; }

        /// <summary>
        /// 第1軸の軸ラベルを表記 FALSE は非表記
        /// </summary>
        public short showFstAxisTitle { get => _showFstAxisTitle; set => _showFstAxisTitle = value; }

        /// <summary>
        /// 第2軸の軸ラベルを表記 FALSE は非表記
        /// </summary>
        public short showScdAxisTitle { get => _showScdAxisTitle; set => _showScdAxisTitle = value; }

        /// <summary>
        /// 第3軸の軸ラベルを表記 FALSE は非表記
        /// </summary>
        public short showTrdAxisTitle { get => _showTrdAxisTitle; set => _showTrdAxisTitle = value; }

        /// <summary>
        /// 第1軸のラベルの文字
        /// </summary>
        public string strFstAxisLabel { get => _strFstAxisLabel; set => _strFstAxisLabel = value; }

        /// <summary>
        /// 第2軸のラベルの文字
        /// </summary>
        public string strScdAxisLabel { get => _strScdAxisLabel; set => _strScdAxisLabel = value; }

        /// <summary>
        /// 第3軸のラベルの文字
        /// </summary>
        public string strTrdAxisLabel { get => _strTrdAxisLabel; set => _strTrdAxisLabel = value; }

        /// <summary>
        /// 第3指標値軸のラベルの色指定     It is COLORREF。値は16進数でコーディングされる。
        /// </summary>
        public int trdItemLabelColor { get => _trdItemLabelColor; set => _trdItemLabelColor = value; }

        /// <summary>
        /// チャートを表す構成要素の一つ、OLEオブジェクト
        /// </summary>
        public DrawOleCrm2Obj drawOleCrm2Obj { get => _drawOleCrm2Obj; set => _drawOleCrm2Obj = value; }

        /// <summary>
        /// XYグラフ情報の読み込み
        /// </summary>
        /// <param name="mesFileDataStream">読み込み元のストリーム</param>
        /// <param name="encode">文字列のエンコード(コードページ)</param>
        public KMXYGraph getKMXYGraph(BinaryReader mesFileDataStream, int encode)
        {
            // Declared before the try so that the catch block can reset it and the single return
            // after the block can hand back either the filled object or null.
            KMXYGraph tmpKMXYGraph = null;

            // Stays empty on success; only the catch block builds the log text in it.
            string sParms = System.String.Empty;
            // Resolved through reflection before the try, so the method name ("getKMXYGraph") is
            // already at hand for the log entry even when the very first read fails.
            string sCurrentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Every read below advances the stream, so the order of these statements is the file
            // layout. Swapping two lines, dropping one or adding a read shifts every later field.
            // BinaryReader reads little-endian: ReadInt16 takes 2 bytes, ReadInt32 and ReadSingle
            // take 4 and ReadByte takes 1.
            try
            {
                // A fresh instance is filled instead of this one, so the object the method is
                // called on serves only as an entry point. Its constructor also supplies the font
                // objects that the lf member writes further down depend on.
                tmpKMXYGraph = new KMXYGraph();

                // The base chart object comes first in the stream. Its reader is called through
                // base on the current instance, and the object it returns is stored in the new
                // graph's drawOleObj property. The graph fields start wherever that reader leaves
                // the stream.
                tmpKMXYGraph.drawOleObj = base.getDrawOleObj(mesFileDataStream);
                // Worked layout up to the first string: hasGrid 2 + hasGraphTitle 2 + four floats
                // 16 + axis color 4 = 24 bytes. The flag is stored as the raw Int16, and nothing
                // here maps it to a bool.
                tmpKMXYGraph.hasGrid = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.hasGraphTitle = mesFileDataStream.ReadInt16();
                // The first-axis range and tick spacing are read as 4-byte floats in the order
                // min, max, major, minor. Nothing checks that min lies below max or that the units
                // are nonzero, so whatever the stream holds is stored as is.
                tmpKMXYGraph.firstItemMin = mesFileDataStream.ReadSingle();

                tmpKMXYGraph.firstItemMax = mesFileDataStream.ReadSingle();
                tmpKMXYGraph.firstItemMajorUnit = mesFileDataStream.ReadSingle();

                tmpKMXYGraph.firstItemMinorUnit = mesFileDataStream.ReadSingle();
                // Colors are kept as the raw 32-bit integer; nothing here splits them into
                // channels or checks their range.
                tmpKMXYGraph.firstItemAxisColor = mesFileDataStream.ReadInt32();

                // Strings go through their own reader with the caller's code page. How many bytes
                // each string occupies is decided inside getStringData, so the position of every
                // later field depends on it.
                tmpKMXYGraph.firstItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                tmpKMXYGraph.firstItemLabelColor = mesFileDataStream.ReadInt32();

                // The four auto flags follow the label color in the order min, max, major, minor,
                // matching the four values read above by name. Worked: after firstItemLabel, label
                // color 4 + four flags 8 = 12 bytes come before the second-axis block.
                tmpKMXYGraph.autoFirstItemMin = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.autoFirstItemMax = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.autoFirstItemMajorUnit = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.autoFirstItemMinorUnit = mesFileDataStream.ReadInt16();

                // The second/third axis block is center, third-axis max, major, minor as floats,
                // then the axis color: 16 + 4 = 20 bytes before secondItemLabel. trdItemMax is
                // read here, while scdTrdItemRangeMax is a separate field read later; this code
                // never relates the two.
                tmpKMXYGraph.scdItemCenter = mesFileDataStream.ReadSingle();
                tmpKMXYGraph.trdItemMax = mesFileDataStream.ReadSingle();

                tmpKMXYGraph.scdTrdItemMajorUnit = mesFileDataStream.ReadSingle();
                tmpKMXYGraph.scdTrdItemMinorUnit = mesFileDataStream.ReadSingle();

                tmpKMXYGraph.scdTrdItemAxisColor = mesFileDataStream.ReadInt32();
                // This label sits between the axis color and the label color. The third-axis label
                // text is read only after scdTrdItemRangeMax, so the second and third labels are
                // not adjacent in the stream.
                tmpKMXYGraph.secondItemLabel = MesFileData.getStringData(mesFileDataStream, encode);

                tmpKMXYGraph.scdTrdItemLabelColor = mesFileDataStream.ReadInt32();

                // The auto flags run center, range max, major, minor. Worked: after
                // secondItemLabel, label color 4 + four flags 8 + scdTrdItemRangeMax 4 = 16 bytes
                // come before thirdItemLabel.
                tmpKMXYGraph.autoScdTrdItemCenterPt = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.autoScdTrdItemRangeMax = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.autoScdTrdItemMajorUnit = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.autoScdTrdItemMinorUnit = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.scdTrdItemRangeMax = mesFileDataStream.ReadSingle();
                // thirdItemLabel and graphTitle are two strings back to back, with no fixed field
                // between them.
                tmpKMXYGraph.thirdItemLabel = MesFileData.getStringData(mesFileDataStream, encode);

                tmpKMXYGraph.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // Worked run from here to propertyCaption: six Int32 values (title color,
                // background, plot area, frame, grid, markSize) 24 + two flags 4 + four plot
                // colors 16 + allData 2 = 46 bytes.
                tmpKMXYGraph.graphTitleColor = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.bkColor = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.plotAreaColor = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.plotAreaFrmColor = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.gridColor = mesFileDataStream.ReadInt32();

                // markSize is read as an Int32, while dataMarkSize1 and dataMarkSize2 further down
                // are read as Int16. Each has to be read with its own width.
                tmpKMXYGraph.markSize = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.hasTempImage = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.hasBrightBar = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.targetColor = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.sampleColor = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.nonActColor = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.toleranceColor = mesFileDataStream.ReadInt32();
                // allData is the last fixed field before propertyCaption and is kept as the raw
                // Int16.
                tmpKMXYGraph.allData = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.propertyCaption = MesFileData.getStringData(mesFileDataStream, encode);
                // The field comment lists modes 1 and 2, but this reader checks neither, so any
                // other number is stored unchanged. Worked: after propertyCaption, graphMode 2 +
                // two digit counts 4 + two fill flags 4 + two marks 8 + four plot flags 8 + two
                // rectangle colors 8 + two flags 4 + non-selected color 4 = 42 bytes come before
                // numberFont1.
                tmpKMXYGraph.graphMode = mesFileDataStream.ReadInt16();

                // The decimal-digit counts are not range-checked, so a negative or very large
                // count read here is kept as is.
                tmpKMXYGraph.fstDecimalDigit = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.scdTrdDecimalDigit = mesFileDataStream.ReadInt16();

                // Fields with suffix 1 belong to the hue distribution chart, and those with suffix
                // 2 further down belong to the L*a*b* chart. The two sets are not laid out
                // identically.
                tmpKMXYGraph.noneFillBack1 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.noneFillPlotAreaBack1 = mesFileDataStream.ReadInt16();

                // Mark types are read as Int32 values and stored raw.
                tmpKMXYGraph.targetMark1 = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.sampleMark1 = mesFileDataStream.ReadInt32();

                // dataMarkSize1 is 2 bytes wide, unlike markSize above.
                tmpKMXYGraph.dataMarkSize1 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.targetPlotRect1 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.samplePlotRect1 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.samplePlotCircle1 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.targetPlotRectColor1 = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.samplePlotRectColor1 = mesFileDataStream.ReadInt32();

                // In this set, the non-selected rectangle flag and its color come before the
                // number font. In set 2 they come after numberColor2, so code for one set cannot
                // be copied for the other without reordering.
                tmpKMXYGraph.dataNumDisplay1 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.sampleNonSelectPlotRect1 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.sampleNonSelectPlotRectColor1 = mesFileDataStream.ReadInt32();

                // A font record is five Int32 values (height, width, escapement, orientation,
                // weight) 20 + eight single bytes 8 + a face name of FIfFaceNameLength bytes, so
                // each font takes 28 + FIfFaceNameLength bytes. The members follow the Win32
                // LOGFONT order. The values go into the object created by the constructor.
                tmpKMXYGraph.numberFont1.lfHeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.numberFont1.lfWidth = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberFont1.lfEscapement = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.numberFont1.lfOrientation = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberFont1.lfWeight = mesFileDataStream.ReadInt32();
                // Each of the eight style members takes exactly one byte, in LOGFONT order:
                // italic, underline, strike-out, charset, output precision, clip precision,
                // quality, pitch and family.
                tmpKMXYGraph.numberFont1.lfItalic = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont1.lfUnderline = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont1.lfStrikeOut = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont1.lfCharSet = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont1.lfOutPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont1.lfClipPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont1.lfQuality = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont1.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // The face name is a fixed-width field decoded with the caller's code page. An
                // unknown or unsupported code page throws, and the catch turns that into a null
                // result. ReadBytes returns fewer bytes rather than throwing when the stream ends,
                // so a short field surfaces only at the next read. Nothing trims the decoded text,
                // so unused bytes of the fixed field stay in lfFaceName as characters.
                tmpKMXYGraph.numberFont1.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                // numberFontSize1 and numberColor1 follow their font record directly, 8 bytes in
                // all. The title and axis label font sizes are stored elsewhere, after all four of
                // those font records.
                tmpKMXYGraph.numberFontSize1 = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberColor1 = mesFileDataStream.ReadInt32();

                // The title font and the first, second and third axis label fonts are four
                // consecutive font records, 4 × (28 + FIfFaceNameLength) bytes, with no other
                // field between them.
                tmpKMXYGraph.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.titleFont.lfWidth = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.titleFont.lfOrientation = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.titleFont.lfItalic = mesFileDataStream.ReadByte();

                tmpKMXYGraph.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                tmpKMXYGraph.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();

                tmpKMXYGraph.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                tmpKMXYGraph.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.titleFont.lfQuality = mesFileDataStream.ReadByte();

                tmpKMXYGraph.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Each face name builds its own Encoding from the code page, so the lookup runs
                // once per font record.
                tmpKMXYGraph.titleFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                // The first-axis label font record starts right after the title face name.
                tmpKMXYGraph.fstLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.fstLabelFont.lfWidth = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.fstLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.fstLabelFont.lfOrientation = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.fstLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.fstLabelFont.lfItalic = mesFileDataStream.ReadByte();

                tmpKMXYGraph.fstLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                tmpKMXYGraph.fstLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();

                tmpKMXYGraph.fstLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                tmpKMXYGraph.fstLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.fstLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.fstLabelFont.lfQuality = mesFileDataStream.ReadByte();

                tmpKMXYGraph.fstLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                tmpKMXYGraph.fstLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                // The second-axis label font record follows the first with the same 28-byte fixed
                // part.
                tmpKMXYGraph.scdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.scdLabelFont.lfWidth = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.scdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.scdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.scdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.scdLabelFont.lfItalic = mesFileDataStream.ReadByte();

                tmpKMXYGraph.scdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                tmpKMXYGraph.scdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();

                tmpKMXYGraph.scdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                tmpKMXYGraph.scdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.scdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.scdLabelFont.lfQuality = mesFileDataStream.ReadByte();

                tmpKMXYGraph.scdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                tmpKMXYGraph.scdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                // The third-axis label font record is the last of the four consecutive records.
                tmpKMXYGraph.trdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.trdLabelFont.lfWidth = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.trdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.trdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.trdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.trdLabelFont.lfItalic = mesFileDataStream.ReadByte();

                tmpKMXYGraph.trdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                tmpKMXYGraph.trdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();

                tmpKMXYGraph.trdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                tmpKMXYGraph.trdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.trdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.trdLabelFont.lfQuality = mesFileDataStream.ReadByte();

                tmpKMXYGraph.trdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                tmpKMXYGraph.trdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                // templateNumber comes first, then the four font sizes in title, first, second,
                // third order, matching the order of the font records above: 20 bytes in all.
                tmpKMXYGraph.templateNumber = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.titleFontSize = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.fstLabelFontSize = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.scdLabelFontSize = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.trdLabelFontSize = mesFileDataStream.ReadInt32();
                // Worked: after trdLabelFontSize, two flags 4 + black body and dominant wavelength
                // colors 8 = 12 bytes come before the L*a*b* set.
                tmpKMXYGraph.hasBlackBodyLocus = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.hasDominantWavelength = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.blackBodyColor = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.domiWaveColor = mesFileDataStream.ReadInt32();

                // Set 2 starts with the same fields as set 1 up to the number display flag: 2 + 2
                // + 4 + 4 + 2 + 2 + 2 + 2 + 4 + 4 + 2 = 30 bytes. After that its layout departs
                // from set 1.
                tmpKMXYGraph.noneFillBack2 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.noneFillPlotAreaBack2 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.targetMark2 = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.sampleMark2 = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.dataMarkSize2 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.targetPlotRect2 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.samplePlotRect2 = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.samplePlotCircle2 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.targetPlotRectColor2 = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.samplePlotRectColor2 = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.dataNumDisplay2 = mesFileDataStream.ReadInt16();
                // Here the number font record follows dataNumDisplay2 directly, with no
                // non-selected rectangle fields in between as there are in set 1.
                tmpKMXYGraph.numberFont2.lfHeight = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberFont2.lfWidth = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.numberFont2.lfEscapement = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberFont2.lfOrientation = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.numberFont2.lfWeight = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberFont2.lfItalic = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont2.lfUnderline = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont2.lfStrikeOut = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont2.lfCharSet = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont2.lfOutPrecision = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont2.lfClipPrecision = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont2.lfQuality = mesFileDataStream.ReadByte();
                tmpKMXYGraph.numberFont2.lfPitchAndFamily = mesFileDataStream.ReadByte();

                tmpKMXYGraph.numberFont2.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Worked: numberFontSize2 4 + numberColor2 4 + non-selected flag 2 + non-selected
                // color 4 = 14 bytes close set 2.
                tmpKMXYGraph.numberFontSize2 = mesFileDataStream.ReadInt32();

                tmpKMXYGraph.numberColor2 = mesFileDataStream.ReadInt32();
                tmpKMXYGraph.sampleNonSelectPlotRect2 = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.sampleNonSelectPlotRectColor2 = mesFileDataStream.ReadInt32();

                // The overall axis-title flag and the three per-axis flags are four Int16 values,
                // 8 bytes. Nothing here combines the overall flag with the per-axis ones.
                tmpKMXYGraph.showAxisTitle = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.showFstAxisTitle = mesFileDataStream.ReadInt16();

                tmpKMXYGraph.showScdAxisTitle = mesFileDataStream.ReadInt16();
                tmpKMXYGraph.showTrdAxisTitle = mesFileDataStream.ReadInt16();

                // The three axis label strings are read back to back in first, second, third
                // order.
                tmpKMXYGraph.strFstAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);
                tmpKMXYGraph.strScdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);
                tmpKMXYGraph.strTrdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);

                // trdItemLabelColor is the last fixed field. It is separate from
                // scdTrdItemLabelColor, which was read much earlier.
                tmpKMXYGraph.trdItemLabelColor = mesFileDataStream.ReadInt32();
                // A temporary DrawOleCrm2Obj is created only to call its reader, and the object
                // that reader returns is what gets stored. It is read last, so the stream is left
                // just after it for the caller.
                DrawOleCrm2Obj tmpDrawOleObj = new DrawOleCrm2Obj();
                tmpKMXYGraph.drawOleCrm2Obj = tmpDrawOleObj.getDrawOleCrm2Obj(mesFileDataStream);
            }
            catch (System.Exception exc)
            {
                // Catching System.Exception covers end-of-stream, bad code page and null reference
                // failures alike. The log text joins resource strings with the exception message
                // and stack trace.
                sParms = Properties.Resources.exception;
                sParms = sParms + Properties.Resources.exception_message + exc.Message + Properties.Resources.exception_trace + exc.StackTrace
                + Properties.Resources.MethodLeave;
                // The entry carries the method name resolved before the try, the project
                // identifier and the file-size error category, together with a fixed number.
                DradeVio.Welrevel.Libs.Infrastructure.TheLogger.Error(Properties.Resources.errorJoin + sCurrentMethod + sParms, Properties.Resources.MAIN_PROJ_GUID,
                    DradeVio.Welrevel.Libs.Infrastructure.TheLogger.CATEGORY_NX_FILESIZE_ERROR,
                    1216);
                // The partly filled object is discarded. The stream is not rewound, so its
                // position has advanced by however many bytes were read before the failure, and
                // the result alone does not tell the caller where the next record starts.
                tmpKMXYGraph = null;
            }

            // Returns either the fully read graph or null, so callers have to check for null
            // before using any property.
            return tmpKMXYGraph;
        }
    }
}
