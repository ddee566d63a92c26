/*
 * Reads one graph settings record from a binary stream into a TrendGraph object. The record holds
 * colors, display flags, axis ranges, label text, four font descriptions and plot mark options.
 * getTrendGraph holds all the logic: it builds a fresh instance and fills its leading DrawOleObj
 * record through getDrawOleObj. It then reads each remaining field, in declaration order, with
 * BinaryReader, taking strings through MesFileData.getStringData and font face names as
 * fixed-length byte blocks decoded with the caller's code page. The constructor has to run first
 * so the four GraphFont objects exist before the reader writes into them, and any read failure is
 * logged and turns the result into null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Stores graph settings as plain get/set properties with no validation or conversion.
    /// getTrendGraph does not fill the members this class inherits from DrawOleObj; the DrawOleObj
    /// record it reads is kept in the drawOleObj property instead.
    /// </summary>
    public class TrendGraph : DrawOleObj
    {
        /// <summary>
        /// This is the first value getTrendGraph reads. getDrawOleObj produces it, so that method
        /// decides how many bytes it takes, and every field read after it depends on that count.
        /// </summary>
        private DrawOleObj _drawOleObj;		// +0

        /// <summary>
        /// The fourteen int color fields from here through _lowLimitDataColor are read as
        /// consecutive 32-bit values, 14 × 4 = 56 bytes in all. Nothing in this class interprets
        /// them, so each one holds whatever packing the file uses.
        /// </summary>
        private int _backColor;				// +0x20	// 背景色             
        private int _plotAreaColor;			// +0x24	// プロットエリア表示色
        private int _plotAreaFrmColor;		// +0x28	// プロットエリア表示色	27e0	
        private int _gridColor;			    // +0x2C	// グリッド表示色        
        private int _dataAxisColor;			// +0x30	// データ軸表示色        
        private int _dataLabelColor;		// +0x34	// データ軸ラベル表示色  
        private int _trendAxisColor;		// +0x38	// トレンド軸表示色            
        private int _trendLabelColor;		// +0x3C	// トレンド軸ラベル表示色
        private int _graphTitleColor;		// +0x40	// グラフタイトル表示色  
        private int _histgramColor;			// +0x44	// ヒストグラム表示色    
        private int _histgramFrmColor;		// +0x48	// ヒストグラム表示色			27f0
        private int _targetDataColor;		// +0x4C	// 注目線グラフ表示色    
        private int _upLimitDataColor;		// +0x50	// 上限線グラフ表示色    
        private int _lowLimitDataColor;		// +0x54	// 下限線グラフ表示色    
        /// <summary>
        /// The twelve short fields from here through _hasLowerLimit are read as consecutive 16-bit
        /// values, 12 × 2 = 24 bytes in all, right after the colors.
        /// </summary>
        private short _autoRangeMax;			// +0x58	// 自動レンジ(最大値)    
        private short _autoRangeMin;			// +0x5A	// 自動レンジ(最小値)    
        private short _autoRangeMajorUnit;	// +0x5C	// 大目盛り設定単位      
        private short _autoRangeMinorUnit;	// +0x5E	// 小目盛り設定単位      
        /// <summary>
        /// The is/has flags stay raw shorts. Nothing here maps them to bool, so a stored 2 stays 2,
        /// and the code that uses them decides which values count as on.
        /// </summary>
        private short _isTrend;				// +0x60	// トレンド有無          
        private short _hasNormDist;			// +0x62	// 正規分布の有無        
        private short _hasGraphTitle;		// +0x64	// グラフタイトル有無    
        private short _hasGrid;				// +0x66	// グリッド表示有無      
        private short _hasStatisticalVal;	// +0x68	// 統計値の有無
        private short _hasTarget;			// +0x6A	// 注目線の有無
        private short _hasUpperLimit;		// +0x6C	// 上限線の有無
        private short _hasLowerLimit;		// +0x6E	// 下限線の有無

        /// <summary>
        /// The four label strings are read back to back through MesFileData.getStringData. That
        /// helper's framing decides their byte length in the stream, so every field after them
        /// moves with it.
        /// </summary>
        private string _graphTitle;			// +0xA0	// グラフタイトル        
        private string _dataLabel;			// +0xA4	// データ軸ラベル        
        private string _trendLabel;			// +0xA8	// トレンド軸ラベル      
        private string _freqLabel;			// +0xAC	// 頻度軸ラベル          
        /// <summary>
        /// The axis range values are 32-bit floats, unlike the 16-bit autoRange fields above. No
        /// relation between max and min and no positive unit size is enforced here.
        /// </summary>
        private float _axisMax;				// +0xB0	// 軸の最大値            
        private float _axisMin;				// +0xB4	// 軸の最小値            
        private float _axisMajorUnit;		// +0xB8	// 大目盛り設定単位      
        private float _axisMinorUnit;		// +0xBC	// 小目盛り設定単位      
        /// <summary>
        /// _divCount is a 4-byte int and _isSigmaInterval a 2-byte short. Reading either with the
        /// other's width would shift the stream by two bytes and misalign every later field.
        /// </summary>
        private int   _divCount;			// +0xC0	// 刻み数                
        private short _isSigmaInterval;		// +0xC4	// シグマ分割の有無      
        private int _sampleDataColor;		// +0xC8	// サンプルビューデータ表示色
        private int _nonActSampleColor;		// +0xcc	// 非アクティブデータ表示色
        /// <summary>
        /// This is one of four GraphFont blocks. Each block is read as five ints, eight single
        /// bytes and a face name of FIfFaceNameLength bytes, so it takes 20 + 8 = 28 bytes plus
        /// that length.
        /// </summary>
        private GraphFont _numberFont;	    // +0xD0	// 目盛り数値のフォント

        // ↓GraphShowInfo 112
        private int _numberFontSize;		// +0x140	// 目盛り値のフォントの大きさ（Welrevel 1.0.0で追加）　40→140に移動。
        /// <summary>
        /// In the stream, numberFontSize and numberColor come straight after the number font block
        /// and before the title font block. So the four font blocks are not contiguous, and the
        /// other three font sizes come much later.
        /// </summary>
        private int _numberColor;			// +0x144	// 目盛り数値の色

        private GraphFont _titleFont;       // +0x148	// グラフタイトル文字　14c
        private GraphFont _dataLabelFont;   // +0x1aC	// データ軸ラベル文字　1b0
        private GraphFont _trendLabelFont;  // +0x210	// 頻度/トレンド軸ラベル文字 214
        /// <summary>
        /// From here on, the mark and display options mix 16-bit and 32-bit values. The reader must
        /// keep each field's declared width for the rest of the record to line up.
        /// </summary>
        private short _dataDecimalDigit;	// +0x274	// 各点データ　端数桁数
        private short _dataMarkSize;		// +0x276	// 各点データマークサイズ
        private int _markSize;				// +0x278	// 増減サイズ（ユーザーの増減最大値）
        private int _targetMark;			// +0x27c	// 目標位置マーク
        private int _sampleMark;			// +0x280	// 子個体
        private short _targetPlotRect;		// +0x284	// 目標位置マークを表示？
        private short _samplePlotRect;		// +0x286	// 子個体マークを四角にして塗りつぶす？
        private short _samplePlotCircle;	// +0x288	// 子個体マークを〇にして塗りつぶす？
        private int _targetPlotRectColor;		// +0x28c	// ターゲットの色
        private int _samplePlotRectColor;		// +0x290	// サンプルの色
        /// <summary>
        /// This field is read as a 16-bit short, unlike the 32-bit color field that follows it.
        /// </summary>
        private short _sampleNonSelectPlotRect;		// +0x294	// サンプルデータ（選択されていない物）の色
        private int _sampleNonSelectPlotRectColor;	// +0x298	// 選択されていないサンプルデータのプロット色
        private short _dataNumDisplay; 		// +0x29c	// 番号表示
        private short _fstDecimalDigit;		// +0x29e	// 演算値表示桁数 
        /// <summary>
        /// These three sizes are stored after the mark options, not next to their font blocks.
        /// numberFontSize, by contrast, sits right after numberFont.
        /// </summary>
        private int _titleFontSize;			// +0x2a0	// グラフタイトル文字の大きさ（Welrevel 1.0.0で追加）
        private int _dataLabelFontSize;		// +0x2a4	// 軸タイトル文字の大きさ（Welrevel 1.0.0で追加）
        private int _trendFontSize;			// +0x2a8	// トレンド、頻度軸タイトル文字の大きさ（Welrevel 1.0.0で追加）
        private short _plotType;			// +0x2ac	// プロットのタイプ
        private short _showAllData;			// +0x2ae	
        private short _statisticalOnlyMode;	// +0x2b0	// 統計値のみ表示モード
        private short _noneFillBack;		// +0x2B2	// 背景に白→色抜けする場合 = 1   (カラー)
        private short _noneFillPlotAreaBack;// +0x2b4	// プロットエリア背景を色抜けする場合 = 1 // (カラー)
        private short _showXAxisTitle;		// +0x2b6	// Ｘ軸タイトル表示チェック
        private short _showYAxisTitle;		// +0x2B8	// Ｙ軸タイトル表示チェック
        /// <summary>
        /// These two tag names are the last values in the record. After them the stream is left at
        /// whatever follows this record.
        /// </summary>
        private string _strFirstAxisTagName;// +0x2Ba	// Ｘ軸のタグ名
        private string _strScdAxisTagName;	// +0x2Be	// Ｙ軸のタグ名

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrendGraph()
        {
            // getTrendGraph assigns lfHeight and the other members of these four fonts directly on
            // a new instance. Without these allocations those assignments would throw, and the
            // method would log the error and return null. Because such member assignments compile
            // through a property, GraphFont is a class.
            numberFont = new GraphFont();
            titleFont = new GraphFont();
            dataLabelFont = new GraphFont();
            trendLabelFont = new GraphFont();

        }

        /// <summary>
        /// _drawOleObj メンバの入出力を行います
        /// </summary>
        public DrawOleObj drawOleObj
        {
            // This is plain reference storage. getTrendGraph sets it from getDrawOleObj, and
            // nothing here checks the value.
            set { this._drawOleObj = value; }
            get { return this._drawOleObj; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public int backColor
        {
            set { this._backColor = value; }
            get { return this._backColor; }
        }

        /// <summary>
        /// プロットエリア表示色
        /// </summary>
        public int plotAreaColor
        {
            set { this._plotAreaColor = value; }
            get { return this._plotAreaColor; }
        }

        /// <summary>
        /// プロットエリア表示色
        /// </summary>
        public int plotAreaFrmColor
        {
            set { this._plotAreaFrmColor = value; }
            get { return this._plotAreaFrmColor; }
        }

        /// <summary>
        /// グリッド表示色
        /// </summary>
        public int gridColor
        {
            set { this._gridColor = value; }
            get { return this._gridColor; }
        }

        /// <summary>
        /// This is a raw 32-bit color read right after gridColor, stored as it stands.
        /// </summary>
        public int dataAxisColor
        {
            set { this._dataAxisColor = value; }
            get { return this._dataAxisColor; }
        }

        /// <summary>
        /// データ軸ラベル表示色
        /// </summary>
        public int dataLabelColor
        {
            set { this._dataLabelColor = value; }
            get { return this._dataLabelColor; }
        }

        /// <summary>
        /// トレンド軸表示色
        /// </summary>
        public int trendAxisColor
        {
            set { this._trendAxisColor = value; }
            get { return this._trendAxisColor; }
        }

        /// <summary>
        /// トレンド軸ラベル表示色
        /// </summary>
        public int trendLabelColor
        {
            set { this._trendLabelColor = value; }
            get { return this._trendLabelColor; }
        }

        /// <summary>
        /// グラフタイトル表示色
        /// </summary>
        public int graphTitleColor
        {
            set { this._graphTitleColor = value; }
            get { return this._graphTitleColor; }
        }

        /// <summary>
        /// ヒストグラム表示色
        /// </summary>
        public int histgramColor
        {
            set { this._histgramColor = value; }
            get { return this._histgramColor; }
        }

        /// <summary>
        /// ヒストグラム表示色
        /// </summary>
        public int histgramFrmColor
        {
            set { this._histgramFrmColor = value; }
            get { return this._histgramFrmColor; }
        }

        /// <summary>
        /// 目標データ表示色
        /// </summary>
        public int targetDataColor
        {
            set { this._targetDataColor = value; }
            get { return this._targetDataColor; }
        }

        /// <summary>
        /// 上限データ表示色
        /// </summary>
        public int upLimitDataColor
        {
            set { this._upLimitDataColor = value; }
            get { return this._upLimitDataColor; }
        }

        /// <summary>
        /// 下限データ表示色
        /// </summary>
        public int lowLimitDataColor
        {
            set { this._lowLimitDataColor = value; }
            get { return this._lowLimitDataColor; }
        }

        /// <summary>
        /// 自動レンジ(最大値)
        /// </summary>
        public short autoRangeMax
        {
            set { this._autoRangeMax = value; }
            get { return this._autoRangeMax; }
        }

        /// <summary>
        /// 自動レンジ(最小値)
        /// </summary>
        public short autoRangeMin
        {
            set { this._autoRangeMin = value; }
            get { return this._autoRangeMin; }
        }

        /// <summary>
        /// 大目盛り設定単位
        /// </summary>
        public short autoRangeMajorUnit
        {
            set { this._autoRangeMajorUnit = value; }
            get { return this._autoRangeMajorUnit; }
        }

        /// <summary>
        /// 小目盛り設定単位
        /// </summary>
        public short autoRangeMinorUnit
        {
            set { this._autoRangeMinorUnit = value; }
            get { return this._autoRangeMinorUnit; }
        }

        /// <summary>
        /// This is a raw 16-bit value read as the fifth short after the colors. The getter returns
        /// it unchanged.
        /// </summary>
        public short isTrend
        {
            set { this._isTrend = value; }
            get { return this._isTrend; }
        }

        /// <summary>
        /// This is a raw 16-bit value read right after isTrend. Nothing here limits it to 0 or 1.
        /// </summary>
        public short hasNormDist
        {
            set { this._hasNormDist = value; }
            get { return this._hasNormDist; }
        }

        public short hasGraphTitle
        {
            set { this._hasGraphTitle = value; }
            get { return this._hasGraphTitle; }
        }

        public short hasGrid
        {
            set { this._hasGrid = value; }
            get { return this._hasGrid; }
        }

        public short hasStatisticalVal
        {
            set { this._hasStatisticalVal = value; }
            get { return this._hasStatisticalVal; }
        }

        public short hasTarget
        {
            set { this._hasTarget = value; }
            get { return this._hasTarget; }
        }

        public short hasUpperLimit
        {
            set { this._hasUpperLimit = value; }
            get { return this._hasUpperLimit; }
        }

        public short hasLowerLimit
        {
            set { this._hasLowerLimit = value; }
            get { return this._hasLowerLimit; }
        }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        public string graphTitle
        {
            set { this._graphTitle = value; }
            get { return this._graphTitle; }
        }

        /// <summary>
        /// データ軸ラベル
        /// </summary>
        public string dataLabel
        {
            set { this._dataLabel = value; }
            get { return this._dataLabel; }
        }

        /// <summary>
        /// トレンド軸ラベル
        /// </summary>
        public string trendLabel
        {
            set { this._trendLabel = value; }
            get { return this._trendLabel; }
        }

        /// <summary>
        /// 頻度軸ラベル
        /// </summary>
        public string freqLabel
        {
            set { this._freqLabel = value; }
            get { return this._freqLabel; }
        }

        /// <summary>
        /// 軸最大値
        /// </summary>
        public float axisMax
        {
            set { this._axisMax = value; }
            get { return this._axisMax; }
        }

        /// <summary>
        /// 軸最小値
        /// </summary>
        public float axisMin
        {
            set { this._axisMin = value; }
            get { return this._axisMin; }
        }

        /// <summary>
        /// 大目盛り設定単位
        /// </summary>
        public float axisMajorUnit
        {
            set { this._axisMajorUnit = value; }
            get { return this._axisMajorUnit; }
        }

        /// <summary>
        /// 小目盛り設定単位
        /// </summary>
        public float axisMinorUnit
        {
            set { this._axisMinorUnit = value; }
            get { return this._axisMinorUnit; }
        }

        public int divCount
        {
            set { this._divCount = value; }
            get { return this._divCount; }
        }

        /// <summary>
        /// This is read as a 2-byte short straight after the 4-byte divCount. It is stored without
        /// conversion.
        /// </summary>
        public short isSigmaInterval
        {
            set { this._isSigmaInterval = value; }
            get { return this._isSigmaInterval; }
        }

        /// <summary>
        /// サンプルデータ表示色
        /// </summary>
        public int sampleDataColor
        {
            set { this._sampleDataColor = value; }
            get { return this._sampleDataColor; }
        }

        /// <summary>
        /// 非アクティブデータ表示色
        /// </summary>
        public int nonActSampleColor
        {
            set { this._nonActSampleColor = value; }
            get { return this._nonActSampleColor; }
        }

        /// <summary>
        /// 目盛り数値のフォント情報
        /// </summary>
        public GraphFont numberFont
        {
            // Replacing the font through this setter does not affect getTrendGraph, which writes
            // only into the fonts of the fresh instance it constructs.
            set { this._numberFont = value; }
            get { return this._numberFont; }
        }

        /// <summary>
        /// 目盛り値のフォントの大きさ
        /// </summary>
        public int numberFontSize
        {
            set { this._numberFontSize = value; }
            get { return this._numberFontSize; }
        }

        /// <summary>
        /// 目盛り数値の色
        /// </summary>
        public int numberColor
        {
            set { this._numberColor = value; }
            get { return this._numberColor; }
        }

        /// <summary>
        /// グラフタイトルのフォント情報
        /// </summary>
        public GraphFont titleFont
        {
            set { this._titleFont = value; }
            get { return this._titleFont; }
        }

        /// <summary>
        /// データ軸ラベルのフォント情報
        /// </summary>
        public GraphFont dataLabelFont
        {
            set { this._dataLabelFont = value; }
            get { return this._dataLabelFont; }
        }

        /// <summary>
        /// トレンド軸ラベルのフォント情報
        /// </summary>
        public GraphFont trendLabelFont
        {
            set { this._trendLabelFont = value; }
            get { return this._trendLabelFont; }
        }

        /// <summary>
        /// 各点データ端数桁数
        /// </summary>
        public short dataDecimalDigit
        {
            set { this._dataDecimalDigit = value; }
            get { return this._dataDecimalDigit; }
        }

        /// <summary>
        /// 各点データマークの大きさ
        /// </summary>
        public short dataMarkSize
        {
            set { this._dataMarkSize = value; }
            get { return this._dataMarkSize; }
        }

        /// <summary>
        /// 増減サイズ
        /// </summary>
        public int markSize
        {
            // This is a 32-bit value read after the two 16-bit fields dataDecimalDigit and
            // dataMarkSize.
            set { this._markSize = value; }
            get { return this._markSize; }
        }
        
        /// <summary>
        /// 目標位置マーク
        /// </summary>
        public int targetMark
        {
            set { this._targetMark = value; }
            get { return this._targetMark; }
        }

        /// <summary>
        /// 子個体
        /// </summary>
        public int sampleMark
        {
            set { this._sampleMark = value; }
            get { return this._sampleMark; }
        }

        /// <summary>
        /// 目標位置マークを四角にして塗りつぶす
        /// </summary>
        public short targetPlotRect
        {
            set { this._targetPlotRect = value; }
            get { return this._targetPlotRect; }
        }

        /// <summary>
        /// 子個体マークを四角にして塗りつぶす
        /// </summary>
        public short samplePlotRect
        {
            set { this._samplePlotRect = value; }
            get { return this._samplePlotRect; }
        }

        /// <summary>
        /// 子個体マークを〇にして塗りつぶす
        /// </summary>
        public short samplePlotCircle
        {
            set { this._samplePlotCircle = value; }
            get { return this._samplePlotCircle; }
        }

        /// <summary>
        /// ターゲットが四角の場合の色
        /// </summary>
        public int targetPlotRectColor
        {
            set { this._targetPlotRectColor = value; }
            get { return this._targetPlotRectColor; }
        }

        /// <summary>
        /// サンプルデータ(子個体)の場合の色
        /// </summary>
        public int samplePlotRectColor
        {
            set { this._samplePlotRectColor = value; }
            get { return this._samplePlotRectColor; }
        }

        /// <summary>
        /// サンプルデータ（選択されていない物）の色
        /// </summary>
        public short sampleNonSelectPlotRect
        {
            set { this._sampleNonSelectPlotRect = value; }
            get { return this._sampleNonSelectPlotRect; }
        }

        /// <summary>
        /// 選択されていないサンプルデータのプロット色
        /// </summary>
        public int sampleNonSelectPlotRectColor
        {
            set { this._sampleNonSelectPlotRectColor = value; }
            get { return this._sampleNonSelectPlotRectColor; }
        }

        /// <summary>
        /// 番号表示
        /// </summary>
        public short dataNumDisplay
        {
            set { this._dataNumDisplay = value; }
            get { return this._dataNumDisplay; }
        }

        /// <summary>
        /// 演算値表示桁数
        /// </summary>
        public short fstDecimalDigit
        {
            set { this._fstDecimalDigit = value; }
            get { return this._fstDecimalDigit; }
        }

        /// <summary>
        /// グラフタイトル文字の大きさ
        /// </summary>
        public int titleFontSize
        {
            set { this._titleFontSize = value; }
            get { return this._titleFontSize; }
        }

        /// <summary>
        /// 軸タイトル文字の大きさ
        /// </summary>
        public int dataLabelFontSize
        {
            set { this._dataLabelFontSize = value; }
            get { return this._dataLabelFontSize; }
        }

        /// <summary>
        /// トレンド、頻度軸タイトル文字の大きさ
        /// </summary>
        public int trendFontSize
        {
            set { this._trendFontSize = value; }
            get { return this._trendFontSize; }
        }

        /// <summary>
        /// プロットタイプ
        /// </summary>
        public short plotType
        {
            // This is read as the first of seven consecutive 16-bit values that follow the three
            // font sizes. No set of allowed values is checked here.
            set { this._plotType = value; }
            get { return this._plotType; }
        }

        /// <summary>
        /// This is a raw 16-bit value read between plotType and statisticalOnlyMode. No meaning is
        /// attached to it in this class.
        /// </summary>
        public short showAllData
        {
            set { this._showAllData = value; }
            get { return this._showAllData; }
        }

        /// <summary>
        /// 統計値のみ表示モード
        /// </summary>
        public short statisticalOnlyMode
        {
            set { this._statisticalOnlyMode = value; }
            get { return this._statisticalOnlyMode; }
        }

        /// <summary>
        /// 背景に白→色抜けする場合 = 1 (カラー)
        /// </summary>
        public short noneFillBack
        {
            set { this._noneFillBack = value; }
            get { return this._noneFillBack; }
        }

        /// <summary>
        /// プロットエリア背景を色抜けする場合 = 1(カラー)
        /// </summary>
        public short noneFillPlotAreaBack
        {
            set { this._noneFillPlotAreaBack = value; }
            get { return this._noneFillPlotAreaBack; }
        }

        /// <summary>
        /// X軸タイトル名表示
        /// </summary>
        public short showXAxisTitle
        {
            set { this._showXAxisTitle = value; }
            get { return this._showXAxisTitle; }
        }

        /// <summary>
        /// Y軸タイトル名表示
        /// </summary>
        public short showYAxisTitle
        {
            set { this._showYAxisTitle = value; }
            get { return this._showYAxisTitle; }
        }

        /// <summary>
        /// Ｘ軸のタグ名
        /// </summary>
        public string strFirstAxisTagName
        {
            set { this._strFirstAxisTagName = value; }
            get { return this._strFirstAxisTagName; }
        }

        /// <summary>
        /// Ｙ軸のタグ名
        /// </summary>
        public string strScdAxisTagName
        {
            set { this._strScdAxisTagName = value; }
            get { return this._strScdAxisTagName; }
        }

        /// <summary>
        /// TrendGraph のメンバをHathor 1.0.1の仕様に合わせて初期化
        /// </summary>
        /// <param name="mesFileDataStream">BinaryReader</param>
        /// <returns>TrendGraph のメンバをHathor 1.0.1の仕様に合わせて初期化したインスタンス</returns>
        public TrendGraph getTrendGraph(BinaryReader mesFileDataStream, int encode)
        {
            // The method builds and returns a new TrendGraph rather than filling this one; this
            // instance is used only to call getDrawOleObj. _worker stays null until construction,
            // so a failure at any point yields null, and the partly filled object is dropped.
            TrendGraph _worker = null;

            string errorMsg = String.Empty;
            // The method name is fetched by reflection up front so the catch block can put it in
            // front of the logged message.
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                // The instance is constructed before any read so that its four GraphFont objects
                // exist when the font fields below are assigned.
                _worker = new TrendGraph();
                // The DrawOleObj record comes first in the stream. getDrawOleObj decides its size,
                // so any mismatch there shifts every later read.
                _worker.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                // All numeric reads go through BinaryReader, which reads little-endian values. For
                // example, ReadInt32 over the bytes 01 00 00 00 gives 1. This reader consumes no
                // markers or lengths, so the order below must match the file exactly.
                _worker.backColor = mesFileDataStream.ReadInt32();
                _worker.plotAreaColor = mesFileDataStream.ReadInt32();
                _worker.plotAreaFrmColor = mesFileDataStream.ReadInt32();
                _worker.gridColor = mesFileDataStream.ReadInt32();
                _worker.dataAxisColor = mesFileDataStream.ReadInt32();
                _worker.dataLabelColor = mesFileDataStream.ReadInt32();
                _worker.trendAxisColor = mesFileDataStream.ReadInt32();
                _worker.trendLabelColor = mesFileDataStream.ReadInt32();
                _worker.graphTitleColor = mesFileDataStream.ReadInt32();
                _worker.histgramColor = mesFileDataStream.ReadInt32();
                _worker.histgramFrmColor = mesFileDataStream.ReadInt32();
                _worker.targetDataColor = mesFileDataStream.ReadInt32();
                _worker.upLimitDataColor = mesFileDataStream.ReadInt32();
                _worker.lowLimitDataColor = mesFileDataStream.ReadInt32();
                // Twelve 16-bit values follow the colors: the four auto range settings and then
                // eight flags.
                _worker.autoRangeMax = mesFileDataStream.ReadInt16();
                _worker.autoRangeMin = mesFileDataStream.ReadInt16();
                _worker.autoRangeMajorUnit = mesFileDataStream.ReadInt16();
                _worker.autoRangeMinorUnit = mesFileDataStream.ReadInt16();
                _worker.isTrend = mesFileDataStream.ReadInt16();
                _worker.hasNormDist = mesFileDataStream.ReadInt16();
                _worker.hasGraphTitle = mesFileDataStream.ReadInt16();
                _worker.hasGrid = mesFileDataStream.ReadInt16();
                _worker.hasStatisticalVal = mesFileDataStream.ReadInt16();
                _worker.hasTarget = mesFileDataStream.ReadInt16();
                _worker.hasUpperLimit = mesFileDataStream.ReadInt16();
                _worker.hasLowerLimit = mesFileDataStream.ReadInt16();
                // Strings go through MesFileData.getStringData with the caller's encode value. The
                // face names below, by contrast, are fixed-size byte blocks decoded here.
                _worker.graphTitle = MesFileData.getStringData(mesFileDataStream,encode);
                _worker.dataLabel = MesFileData.getStringData(mesFileDataStream, encode);
                _worker.trendLabel = MesFileData.getStringData(mesFileDataStream, encode);
                _worker.freqLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // Four 4-byte floats come next, in the order max, min, major unit, minor unit.
                _worker.axisMax = mesFileDataStream.ReadSingle();
                _worker.axisMin = mesFileDataStream.ReadSingle();
                _worker.axisMajorUnit = mesFileDataStream.ReadSingle();
                _worker.axisMinorUnit = mesFileDataStream.ReadSingle();
                // The widths here are int, then short, then two ints: 4 + 2 + 4 + 4 = 14 bytes
                // before the number font starts.
                _worker.divCount = mesFileDataStream.ReadInt32();
                _worker.isSigmaInterval = mesFileDataStream.ReadInt16();
                _worker.sampleDataColor = mesFileDataStream.ReadInt32();
                _worker.nonActSampleColor = mesFileDataStream.ReadInt32();
                // Each font is read field by field in the member order of the Win32 LOGFONT
                // structure whose names it uses: five 32-bit values, eight single bytes, then the
                // face name.
                _worker.numberFont.lfHeight = mesFileDataStream.ReadInt32();
                _worker.numberFont.lfWidth = mesFileDataStream.ReadInt32();
                _worker.numberFont.lfEscapement = mesFileDataStream.ReadInt32();
                _worker.numberFont.lfOrientation = mesFileDataStream.ReadInt32();
                _worker.numberFont.lfWeight = mesFileDataStream.ReadInt32();
                _worker.numberFont.lfItalic = mesFileDataStream.ReadByte();
                _worker.numberFont.lfUnderline = mesFileDataStream.ReadByte();
                _worker.numberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                _worker.numberFont.lfCharSet = mesFileDataStream.ReadByte();
                _worker.numberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                _worker.numberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                _worker.numberFont.lfQuality = mesFileDataStream.ReadByte();
                _worker.numberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Encoding.GetEncoding(encode) takes encode as a code page number and throws for
                // one it does not know, which lands in the catch and yields null. GetString
                // decodes all FIfFaceNameLength bytes, so any zero padding after the name stays in
                // the string. At the end of the stream, ReadBytes returns fewer bytes instead of
                // throwing, so a short file is only caught by the next ReadInt32.
                _worker.numberFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // These two 32-bit values sit between the number font and the title font, so the
                // next block starts 8 bytes after the face name.
                _worker.numberFontSize = mesFileDataStream.ReadInt32();
                _worker.numberColor = mesFileDataStream.ReadInt32();
                // The title, data label and trend label fonts follow back to back. Each uses the
                // same layout as the number font: 28 bytes plus the face name.
                _worker.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                _worker.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                _worker.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                _worker.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                _worker.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                _worker.titleFont.lfItalic = mesFileDataStream.ReadByte();
                _worker.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                _worker.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                _worker.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                _worker.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                _worker.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                _worker.titleFont.lfQuality = mesFileDataStream.ReadByte();
                _worker.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                _worker.titleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                _worker.dataLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                _worker.dataLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                _worker.dataLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                _worker.dataLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                _worker.dataLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                _worker.dataLabelFont.lfItalic = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfQuality = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                _worker.dataLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                _worker.trendLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                _worker.trendLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                _worker.trendLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                _worker.trendLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                _worker.trendLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                _worker.trendLabelFont.lfItalic = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfQuality = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                _worker.trendLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Worked widths: dataDecimalDigit and dataMarkSize take 2 bytes each; markSize,
                // targetMark and sampleMark 4 each; then come three 2-byte plot flags and two
                // 4-byte colors. That gives 2+2+4+4+4+2+2+2+4+4 = 30 bytes before
                // sampleNonSelectPlotRect.
                _worker.dataDecimalDigit = mesFileDataStream.ReadInt16();
                _worker.dataMarkSize = mesFileDataStream.ReadInt16();
                _worker.markSize = mesFileDataStream.ReadInt32();
                _worker.targetMark = mesFileDataStream.ReadInt32();
                _worker.sampleMark = mesFileDataStream.ReadInt32();
                _worker.targetPlotRect = mesFileDataStream.ReadInt16();
                _worker.samplePlotRect = mesFileDataStream.ReadInt16();
                _worker.samplePlotCircle = mesFileDataStream.ReadInt16();
                _worker.targetPlotRectColor = mesFileDataStream.ReadInt32();
                _worker.samplePlotRectColor = mesFileDataStream.ReadInt32();
                // This is a 2-byte read followed by a 4-byte color, then two more 2-byte values,
                // so the three font sizes start 10 bytes later.
                _worker.sampleNonSelectPlotRect = mesFileDataStream.ReadInt16();
                _worker.sampleNonSelectPlotRectColor = mesFileDataStream.ReadInt32();
                _worker.dataNumDisplay = mesFileDataStream.ReadInt16();
                _worker.fstDecimalDigit = mesFileDataStream.ReadInt16();
                // Three 4-byte font sizes come next, then seven 16-bit options (plotType through
                // showYAxisTitle), 14 bytes in all.
                _worker.titleFontSize = mesFileDataStream.ReadInt32();
                _worker.dataLabelFontSize = mesFileDataStream.ReadInt32();
                _worker.trendFontSize = mesFileDataStream.ReadInt32();
                _worker.plotType = mesFileDataStream.ReadInt16();
                _worker.showAllData = mesFileDataStream.ReadInt16();
                _worker.statisticalOnlyMode = mesFileDataStream.ReadInt16();
                _worker.noneFillBack = mesFileDataStream.ReadInt16();
                _worker.noneFillPlotAreaBack = mesFileDataStream.ReadInt16();
                _worker.showXAxisTitle = mesFileDataStream.ReadInt16();
                _worker.showYAxisTitle = mesFileDataStream.ReadInt16();
                // The record ends with two strings read through the same helper as the labels, so
                // where the record ends in the stream depends on their framing.
                _worker.strFirstAxisTagName = MesFileData.getStringData(mesFileDataStream, encode);
                _worker.strScdAxisTagName = MesFileData.getStringData(mesFileDataStream, encode);

            }
            catch (Exception ex)
            {
                // Builds a message tagged with '#' sections from the resource file name, the
                // exception message and its stack trace. The method name is put in front when
                // logging.
                errorMsg = "getMesFileData取得失敗/#CLS = " + Properties.Resources.FILE_NAME + ".cs/#MET = ";

                errorMsg = errorMsg + "/#MSG = " + ex.Message + "/#DBG = " + ex.StackTrace + "/#END";
                // Errors are logged and not rethrown, so callers see only a null return and must
                // check for it before use.
                TheLogger.Error("" + methodName + errorMsg, "", "", 0x370);
                // This drops the partly filled object. The stream stays advanced past whatever was
                // read before the failure, so a retry from the start of the record needs the
                // caller to reposition it first.
                _worker = null;
            }


            // The result is either an instance with every field read or null; no partial result is
            // returned.
            return _worker;
        }
	}
}
