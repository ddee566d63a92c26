/*
 * Reads one line-graph shape record from a MES binary stream and keeps its display settings:
 * colors, axis range and tick values, four fonts, mark styles, line widths and a few strings.
 * getKMLineGraph is the only logic. It creates a new KMLineGraph, reads the common shape block
 * into that object's drawOleObj property, then reads every other field in one fixed sequence whose
 * byte widths must match the file layout. The constructor must already have created the four
 * GraphFont objects, because the reader writes into their members directly. Any exception while
 * reading is logged and the result becomes null; the rest of the type is plain get/set properties
 * that do no checking.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /*
     *  DradeVio.Welrevel.Libs.Nx.FileImport.KMLineGraph
     *  MESファイル形式 データしきい値表示図形情報
     *  
     *  ファイル定義仕様
     */
    public class KMLineGraph : DrawOleObj
    {
        //図形共通情報
        private DrawOleObj _drawOleObj;
        //図全体の背景色
        private int _bkColor;
        //表示エリアの背景色
        private int _plotAreaColor;
        //表示エリアの実線の色
        private int _plotAreaFrmColor;
        //グリッドの色
        private int _gridColor;
        //グラフタイトル
        private string _graphTitle;
        //警告域の色
        private int _alarmZoneColor;
        //グリッド表示フラグ
        private short _hasGrid;
        //タイトル表示フラグ
        private short _hasTitle;
        //目標しきい値色
        private int _targetColor;
        //取り込みデータの色
        private int _sampleColor;
        //取り込みデータが不適合のものの色
        private int _nonActSampleColor;
        //データエリア最大値
        private float _dataRangeMax;
        //データエリア最小値
        private float _dataRangeMin;
        //データエリア大目盛り
        private float _dataRangeMjUnit;
        //データエリア小目盛り
        private float _dataRangeMiUnit;
        //データエリア最大値に自動設定
        private short _autoRangeMax;
        //データエリア最小値に自動設定
        private short _autoRangeMin;
        //データエリア大目盛りに自動設定
        private short _autoRangeMjUnit;
        //データエリア小目盛りに自動設定
        private short _autoRangeMiUnit;
        //n番目のデータまで
        private short _displayAllData;
        //判定しきい値の表示
        private short _hasTolerance;
        //データ軸色
        private int _dataAxisColor;
        //データ軸のラベル色
        private int _dataLabelColor;
        //列ラベルの色
        private int _columnLabelColor;
        //数表示フォント
        private GraphFont _numberFont;
        //数表示フォントサイズ
        private int _numberFontSize;
        //数表示色
        private int _numberColor;
        //タイトルフォント
        private GraphFont _titleFont;
        //タイトルフォントサイズ
        private int _titleFontSize;
        //データ軸ラベルのフォント
        private GraphFont _dataLabelFont;
        //データ軸ラベルのフォントサイズ
        private int _dataLabelFontSize;
        //列ラベルのフォント
        private GraphFont _columnLabelFont;
        //列ラベルのフォントサイズ
        private int _columnLabelFontSize;
        //グラフタイトルの色
        private int _graphTitleColor;
        //数値データ表示桁数
        private short _dataDecimalDigit;
        //背景を透明にするか
        private short _noneFillBack;
        //表示エリアの背景を透明にするか
        private short _noneFillPlotAreaBack;
        //マークサイズ
        private int _markSize;
        //途中データエリアマークサイズ
        private short _dataMarkSize;
        //目標値のマーク
        private int _targetMark;
        //サンプルデータのマーク
        private int _sampleMark;
        //目標値の四角のマーク
        private short _targetPlotRect;
        //サンプルデータの四角のマーク
        private short _samplePlotRect;
        //サンプルデータの丸のマーク
        private short _samplePlotCircle;
        //目標値の四角のマークの色
        private int _targetPlotRectColor;
        //サンプルデータの四角のマークの色
        private int _samplePlotRectColor;
        //非選択サンプルデータの四角のマーク
        private short _sampleNonSelectPlotRect;
        //非選択サンプルデータの四角のマークの色
        private int _sampleNonSelectPlotRectColor;
        //数値データ表示するか
        private short _dataNumDisplay;
        //小数部分の桁数
        private short _fstDecimalDigit;
        //データタイトル表示フラグ
        private short _showDataTitle;
        //top軸表示 8.4.0.4
        private string _fstAxisTagName;
        //データラベル文字列
        private string _dataLabel;
        //線の太さ
        private short _lineWidth;
        //データ線の太さ
        private short _dataLineWidth;

        /// <summary>
        ///グラフ
        /// </summary>
        public KMLineGraph()
        {
            //初期化
            this.numberFont = new GraphFont();
            // The reader fills font members in place (retVal.titleFont.lfHeight = ...) rather than
            // assigning new GraphFont objects, so all four fonts must exist before reading;
            // numberFont is created just above, and leaving out any of these would make
            // getKMLineGraph throw, log and return null.
            this.titleFont = new GraphFont();
            this.dataLabelFont = new GraphFont();
            this.columnLabelFont = new GraphFont();
        }

        /// <summary>
        /// 図形共通情報
        /// </summary>
        public DrawOleObj drawOleObj
        {
            // Holds the common shape block that getKMLineGraph reads first. It is a separate
            // DrawOleObj instance, and the reader fills only this property, not the inherited
            // members of the new object.
            get { return _drawOleObj; }
            set { _drawOleObj = value; }
        }

        /// <summary>
        /// 図全体の背景色
        /// </summary>
        public int bkColor
        {
            // Colors in this type are 32-bit integers read with ReadInt32 and stored exactly as
            // read; this class does no conversion on them.
            get { return _bkColor; }
            set { _bkColor = value; }
        }

        /// <summary>
        /// 表示エリアの背景色
        /// </summary>
        public int plotAreaColor
        {
            get { return _plotAreaColor; }
            set { _plotAreaColor = value; }
        }

        /// <summary>
        /// 表示エリアの実線の色
        /// </summary>
        public int plotAreaFrmColor
        {
            get { return _plotAreaFrmColor; }
            set { _plotAreaFrmColor = value; }
        }

        /// <summary>
        /// グリッドの色
        /// </summary>
        public int gridColor
        {
            get { return _gridColor; }
            set { _gridColor = value; }
        }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        public string graphTitle
        {
            // Filled by MesFileData.getStringData, so its length in the stream is not fixed like
            // the numeric fields around it.
            get { return _graphTitle; }
            set { _graphTitle = value; }
        }

        /// <summary>
        ///警告域の色 
        /// </summary>
        public int alarmZoneColor
        {
            get { return _alarmZoneColor; }
            set { _alarmZoneColor = value; }
        }

        /// <summary>
        /// グリッド表示フラグ
        /// </summary>
        public short hasGrid
        {
            // Flag-like values such as this one are 16-bit numbers read with ReadInt16; nothing
            // here limits them to 0 or 1, so a consumer sees whatever the file holds.
            get { return _hasGrid; }
            set { _hasGrid = value; }
        }

        /// <summary>
        ///タイトル表示フラグ 
        /// </summary> 
        public short hasTitle
        {
            get { return _hasTitle; }
            set { _hasTitle = value; }
        }

        /// <summary>
        /// 目標しきい値色
        /// </summary>
        public int targetColor
        {
            // Read after the two 16-bit display flags and before the two other sample colors; the
            // three are consecutive Int32 values.
            get { return _targetColor; }
            set { _targetColor = value; }
        }

        /// <summary>
        /// 取り込みデータの色
        /// </summary>
        public int sampleColor
        {
            get { return _sampleColor; }
            set { _sampleColor = value; }
        }

        /// <summary>
        /// 取り込みデータが不適合のものの色
        /// </summary>
        public int nonActSampleColor
        {
            get { return _nonActSampleColor; }
            set { _nonActSampleColor = value; }
        }

        /// <summary>
        /// データエリア最大値
        /// </summary>
        public float dataRangeMax
        {
            // Read with ReadSingle as a 4-byte IEEE float. The reader stores max and min as given
            // and does not check that max is at least min or that the tick units are positive.
            get { return _dataRangeMax; }
            set { _dataRangeMax = value; }
        }

        /// <summary>
        /// データエリア最小値
        /// </summary>
        public float dataRangeMin
        {
            get { return _dataRangeMin; }
            set { _dataRangeMin = value; }
        }

        /// <summary>
        /// データエリア大目盛り
        /// </summary>
        public float dataRangeMjUnit
        {
            get { return _dataRangeMjUnit; }
            set { _dataRangeMjUnit = value; }
        }

        /// <summary>
        /// データエリア小目盛り
        /// </summary>
        public float dataRangeMiUnit
        {
            get { return _dataRangeMiUnit; }
            set { _dataRangeMiUnit = value; }
        }

        /// <summary>
        /// データエリア最大値に自動設定
        /// </summary>
        public short autoRangeMax
        {
            // The four auto-range values are read as Int16 directly after the four float range
            // values, in the same max, min, major, minor order.
            get { return _autoRangeMax; }
            set { _autoRangeMax = value; }
        }

        /// <summary>
        /// データエリア最小値に自動設定
        /// </summary>
        public short autoRangeMin
        {
            get { return _autoRangeMin; }
            set { _autoRangeMin = value; }
        }

        /// <summary>
        /// データエリア大目盛りに自動設定
        /// </summary>
        public short autoRangeMjUnit
        {
            get { return _autoRangeMjUnit; }
            set { _autoRangeMjUnit = value; }
        }

        /// <summary>
        /// データエリア小目盛りに自動設定
        /// </summary>
        public short autoRangeMiUnit
        {
            get { return _autoRangeMiUnit; }
            set { _autoRangeMiUnit = value; }
        }

        /// <summary>
        /// n番目のデータまで
        /// </summary>
        public short displayAllData
        {
            get { return _displayAllData; }
            set { _displayAllData = value; }
        }

        /// <summary>
        ///判定しきい値の表示 
        /// </summary>  
        public short hasTolerance
        {
            // The last of six consecutive Int16 values (autoRangeMax through hasTolerance), which
            // together take 12 bytes.
            get { return _hasTolerance; }
            set { _hasTolerance = value; }
        }

        /// <summary>
        /// データ軸色
        /// </summary>
        public int dataAxisColor
        {
            get { return _dataAxisColor; }
            set { _dataAxisColor = value; }
        }

        /// <summary>
        /// データ軸のラベル色
        /// </summary>
        public int dataLabelColor
        {
            get { return _dataLabelColor; }
            set { _dataLabelColor = value; }
        }

        /// <summary>
        /// 列ラベルの色
        /// </summary>
        public int columnLabelColor
        {
            get { return _columnLabelColor; }
            set { _columnLabelColor = value; }
        }

        /// <summary>
        /// 数表示フォント
        /// </summary>
        public GraphFont numberFont
        {
            // On objects built by getKMLineGraph this is the instance the constructor made, filled
            // member by member; the setter lets a caller swap in another GraphFont.
            get { return _numberFont; }
            set { _numberFont = value; }
        }

        /// <summary>
        ///数表示フォントサイズ 
        /// </summary>
        public int numberFontSize
        {
            // Read as its own Int32 right after the number font block, separate from the font's
            // lfHeight.
            get { return _numberFontSize; }
            set { _numberFontSize = value; }
        }

        /// <summary>
        /// 数表示色
        /// </summary>
        public int numberColor
        {
            get { return _numberColor; }
            set { _numberColor = value; }
        }

        /// <summary>
        ///タイトルフォント 
        /// </summary>  
        public GraphFont titleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }

        /// <summary>
        ///タイトルフォントサイズ 
        /// </summary>
        public int titleFontSize
        {
            get { return _titleFontSize; }
            set { _titleFontSize = value; }
        }

        /// <summary>
        ///データ軸ラベルのフォント 
        /// </summary> 
        public GraphFont dataLabelFont
        {
            get { return _dataLabelFont; }
            set { _dataLabelFont = value; }
        }

        /// <summary>
        ///データ軸ラベルのフォントサイズ 
        /// </summary>
        public int dataLabelFontSize
        {
            get { return _dataLabelFontSize; }
            set { _dataLabelFontSize = value; }
        }

        /// <summary>
        ///列ラベルのフォント
        /// </summary> 
        public GraphFont columnLabelFont
        {
            get { return _columnLabelFont; }
            set { _columnLabelFont = value; }
        }

        /// <summary>
        ///列ラベルのフォントサイズ 
        /// </summary>
        public int columnLabelFontSize
        {
            get { return _columnLabelFontSize; }
            set { _columnLabelFontSize = value; }
        }

        /// <summary>
        ///グラフタイトルの色 
        /// </summary>
        public int graphTitleColor
        {
            get { return _graphTitleColor; }
            set { _graphTitleColor = value; }
        }

        /// <summary>
        ///数値データ表示桁数
        /// </summary>
        public short dataDecimalDigit
        {
            // Read with ReadInt16; this class only carries the value and formats nothing with it.
            get { return _dataDecimalDigit; }
            set { _dataDecimalDigit = value; }
        }

        /// <summary>
        ///背景を透明にするか 
        /// </summary>
        public short noneFillBack
        {
            get { return _noneFillBack; }
            set { _noneFillBack = value; }
        }

        /// <summary>
        ///表示エリアの背景を透明にするか 
        /// </summary>
        public short noneFillPlotAreaBack
        {
            get { return _noneFillPlotAreaBack; }
            set { _noneFillPlotAreaBack = value; }
        }

        /// <summary>
        ///マークサイズ 
        /// </summary>  
        public int markSize
        {
            // markSize is read as Int32 while dataMarkSize is read as Int16; the property types
            // match those read widths.
            get { return _markSize; }
            set { _markSize = value; }
        }

        /// <summary>
        ///途中データエリアマークサイズ 
        /// </summary>
        public short dataMarkSize
        {
            get { return _dataMarkSize; }
            set { _dataMarkSize = value; }
        }

        /// <summary>
        ///目標値のマーク 
        /// </summary> 
        public int targetMark
        {
            // targetMark and sampleMark are read as Int32 values, while the plot-rect flags that
            // follow them are Int16.
            get { return _targetMark; }
            set { _targetMark = value; }
        }

        /// <summary>
        ///サンプルデータのマーク 
        /// </summary>
        public int sampleMark
        {
            get { return _sampleMark; }
            set { _sampleMark = value; }
        }

        /// <summary>
        ///目標値の四角のマーク 
        /// </summary>
        public short targetPlotRect
        {
            // Three Int16 mark flags (target rect, sample rect, sample circle) come in a row,
            // followed by two Int32 rect colors.
            get { return _targetPlotRect; }
            set { _targetPlotRect = value; }
        }

        /// <summary>
        ///サンプルデータの四角のマーク 
        /// </summary>
        public short samplePlotRect
        {
            get { return _samplePlotRect; }
            set { _samplePlotRect = value; }
        }

        /// <summary>
        ///サンプルデータの丸のマーク 
        /// </summary>
        public short samplePlotCircle
        {
            get { return _samplePlotCircle; }
            set { _samplePlotCircle = value; }
        }

        /// <summary>
        ///目標値の四角のマークの色 
        /// </summary>
        public int targetPlotRectColor
        {
            get { return _targetPlotRectColor; }
            set { _targetPlotRectColor = value; }
        }

        /// <summary>
        ///サンプルデータの四角のマークの色 
        /// </summary> 
        public int samplePlotRectColor
        {
            get { return _samplePlotRectColor; }
            set { _samplePlotRectColor = value; }
        }

        /// <summary>
        ///非選択サンプルデータの四角のマーク 
        /// </summary>
        public short sampleNonSelectPlotRect
        {
            // The non-selected rect flag (Int16) and its color (Int32) are read as a pair after
            // the other two rect colors.
            get { return _sampleNonSelectPlotRect; }
            set { _sampleNonSelectPlotRect = value; }
        }

        /// <summary>
        ///非選択サンプルデータの四角のマークの色 
        /// </summary>
        public int sampleNonSelectPlotRectColor
        {
            get { return _sampleNonSelectPlotRectColor; }
            set { _sampleNonSelectPlotRectColor = value; }
        }

        /// <summary>
        ///数値データ表示するか 
        /// </summary>
        public short dataNumDisplay
        {
            // Starts the last run of three Int16 values before the trailing strings.
            get { return _dataNumDisplay; }
            set { _dataNumDisplay = value; }
        }

        /// <summary>
        ///小数部分の桁数 
        /// </summary>
        public short fstDecimalDigit
        {
            get { return _fstDecimalDigit; }
            set { _fstDecimalDigit = value; }
        }

        /// <summary>
        ///データタイトル表示フラグ 
        /// </summary>
        public short m_bShowDataTitle
        {
            // Backs _showDataTitle and is read as the last Int16 before the two strings at the end
            // of the record.
            get { return _showDataTitle; }
            set { _showDataTitle = value; }
        }

        /// <summary>
        ///top軸表示 8.4.0.4 
        /// </summary>
        public string m_strFstAxisTagName
        {
            // Filled through MesFileData.getStringData with the same encode code page as the other
            // strings.
            get { return _fstAxisTagName; }
            set { _fstAxisTagName = value; }
        }

        /// <summary>
        ///データラベル文字列 
        /// </summary> 
        public string m_strDataLabel
        {
            // Second trailing string, read right after m_strFstAxisTagName.
            get { return _dataLabel; }
            set { _dataLabel = value; }
        }

        /// <summary>
        ///線の太さ 
        /// </summary>
        public short m_nLineWidth
        {
            // The two line widths are the final two Int16 values of the record, read after both
            // trailing strings.
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        /// <summary>
        ///データ線の太さ 
        /// </summary>
        public short m_nDataLineWidth
        {
            get { return _dataLineWidth; }
            set { _dataLineWidth = value; }
        }

        /// <summary>
        /// KMLineGraphデータを作る
        /// </summary>
        /// <param name="mesFileDataStream">.Mesファイルのデータストリーム</param>
        /// <returns>KMLineGraphデータ</returns>
        public KMLineGraph getKMLineGraph(System.IO.BinaryReader mesFileDataStream, int encode)
        {
            // retVal is null until the try block creates it and is set back to null in the catch,
            // so callers get either a fully read object or null, never a partly filled one.
            KMLineGraph retVal = null;
            string errMessage = string.Empty;
            // Taken only so that the log message in the catch can name this method.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // A fresh object is built and returned. The instance this method is called on only
                // supplies getDrawOleObj, and the reads below write only to retVal.
                retVal = new KMLineGraph();
                // The common shape block comes first in the record. Every later read starts where
                // getDrawOleObj leaves the stream, so this call must run before the color reads.
                retVal.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                // From here each call consumes a fixed number of bytes from the current position,
                // little-endian: ReadInt32 and ReadSingle take 4, ReadInt16 takes 2, ReadByte
                // takes 1. These four colors take 16 bytes. Reordering any read or changing its
                // width shifts every field after it.
                retVal.bkColor = mesFileDataStream.ReadInt32();
                retVal.plotAreaColor = mesFileDataStream.ReadInt32();
                retVal.plotAreaFrmColor = mesFileDataStream.ReadInt32();
                retVal.gridColor = mesFileDataStream.ReadInt32();
                // How many bytes the title occupies is decided by MesFileData.getStringData, so
                // the offsets after this point depend on the string's content, not only on fixed
                // widths.
                retVal.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // From alarmZoneColor through columnLabelColor the layout is fixed: 4+2+2+4+4+4
                // bytes, then four floats (16), six shorts (12) and three colors (12), 60 bytes in
                // total.
                retVal.alarmZoneColor = mesFileDataStream.ReadInt32();
                retVal.hasGrid = mesFileDataStream.ReadInt16();
                retVal.hasTitle = mesFileDataStream.ReadInt16();
                retVal.targetColor = mesFileDataStream.ReadInt32();
                retVal.sampleColor = mesFileDataStream.ReadInt32();
                retVal.nonActSampleColor = mesFileDataStream.ReadInt32();
                retVal.dataRangeMax = mesFileDataStream.ReadSingle();
                retVal.dataRangeMin = mesFileDataStream.ReadSingle();
                retVal.dataRangeMjUnit = mesFileDataStream.ReadSingle();
                retVal.dataRangeMiUnit = mesFileDataStream.ReadSingle();
                retVal.autoRangeMax = mesFileDataStream.ReadInt16();
                retVal.autoRangeMin = mesFileDataStream.ReadInt16();
                retVal.autoRangeMjUnit = mesFileDataStream.ReadInt16();
                retVal.autoRangeMiUnit = mesFileDataStream.ReadInt16();
                retVal.displayAllData = mesFileDataStream.ReadInt16();
                retVal.hasTolerance = mesFileDataStream.ReadInt16();
                retVal.dataAxisColor = mesFileDataStream.ReadInt32();
                retVal.dataLabelColor = mesFileDataStream.ReadInt32();
                retVal.columnLabelColor = mesFileDataStream.ReadInt32();
                // Each font is read in the field order of the Win32 LOGFONT structure: five Int32
                // values (20 bytes), eight single bytes, then FIfFaceNameLength bytes of face
                // name. One block therefore takes 28 + FIfFaceNameLength bytes.
                retVal.numberFont.lfHeight = mesFileDataStream.ReadInt32();
                retVal.numberFont.lfWidth = mesFileDataStream.ReadInt32();
                retVal.numberFont.lfEscapement = mesFileDataStream.ReadInt32();
                retVal.numberFont.lfOrientation = mesFileDataStream.ReadInt32();
                retVal.numberFont.lfWeight = mesFileDataStream.ReadInt32();
                retVal.numberFont.lfItalic = mesFileDataStream.ReadByte();
                retVal.numberFont.lfUnderline = mesFileDataStream.ReadByte();
                retVal.numberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                retVal.numberFont.lfCharSet = mesFileDataStream.ReadByte();
                retVal.numberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                retVal.numberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                retVal.numberFont.lfQuality = mesFileDataStream.ReadByte();
                retVal.numberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // The face name is a fixed-length byte field decoded with the code page number in
                // encode. Encoding.GetString keeps trailing NUL characters, so with a single-byte
                // code page the string is as long as the field. An unknown code page number throws
                // and ends in the catch below.
                retVal.numberFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // The number font is followed by both its size and its color. The other three
                // fonts are followed only by a size; their colors are stored elsewhere in the
                // record.
                retVal.numberFontSize = mesFileDataStream.ReadInt32();
                retVal.numberColor = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                retVal.titleFont.lfItalic = mesFileDataStream.ReadByte();
                retVal.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                retVal.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                retVal.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                retVal.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                retVal.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                retVal.titleFont.lfQuality = mesFileDataStream.ReadByte();
                retVal.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                retVal.titleFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // titleFontSize is read here, but the title color is read only after the column
                // label font block.
                retVal.titleFontSize = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                retVal.dataLabelFont.lfItalic = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfQuality = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                retVal.dataLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // The data label color was read earlier, at dataLabelColor, so only the size
                // follows this font block.
                retVal.dataLabelFontSize = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                retVal.columnLabelFont.lfItalic = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfQuality = mesFileDataStream.ReadByte();
                retVal.columnLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // The four font blocks plus their four sizes and the one number color take 4 × (28
                // + FIfFaceNameLength) + 20 bytes.
                retVal.columnLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                retVal.columnLabelFontSize = mesFileDataStream.ReadInt32();
                // From graphTitleColor to m_bShowDataTitle the widths mix Int32 and Int16 as
                // listed, 50 bytes in all. An Int16 read assigned to an int property would still
                // compile, so only the read call itself fixes the layout.
                retVal.graphTitleColor = mesFileDataStream.ReadInt32();
                retVal.dataDecimalDigit = mesFileDataStream.ReadInt16();
                retVal.noneFillBack = mesFileDataStream.ReadInt16();
                retVal.noneFillPlotAreaBack = mesFileDataStream.ReadInt16();
                // markSize is an Int32 but dataMarkSize right after it is an Int16; the widths
                // follow the file, not any pairing by name.
                retVal.markSize = mesFileDataStream.ReadInt32();
                retVal.dataMarkSize = mesFileDataStream.ReadInt16();
                retVal.targetMark = mesFileDataStream.ReadInt32();
                retVal.sampleMark = mesFileDataStream.ReadInt32();
                retVal.targetPlotRect = mesFileDataStream.ReadInt16();
                retVal.samplePlotRect = mesFileDataStream.ReadInt16();
                retVal.samplePlotCircle = mesFileDataStream.ReadInt16();
                retVal.targetPlotRectColor = mesFileDataStream.ReadInt32();
                retVal.samplePlotRectColor = mesFileDataStream.ReadInt32();
                retVal.sampleNonSelectPlotRect = mesFileDataStream.ReadInt16();
                retVal.sampleNonSelectPlotRectColor = mesFileDataStream.ReadInt32();
                retVal.dataNumDisplay = mesFileDataStream.ReadInt16();
                retVal.fstDecimalDigit = mesFileDataStream.ReadInt16();
                retVal.m_bShowDataTitle = mesFileDataStream.ReadInt16();
                // Two more variable-length strings, read through the same helper and code page as
                // graphTitle.
                retVal.m_strFstAxisTagName = MesFileData.getStringData(mesFileDataStream, encode);
                retVal.m_strDataLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // The two line widths close the record, and the stream is left just after them for
                // the caller's next read.
                retVal.m_nLineWidth = mesFileDataStream.ReadInt16();
                retVal.m_nDataLineWidth = mesFileDataStream.ReadInt16();

            }
            catch (System.Exception ex)
            {
                // Any failure in the try block lands here, for example EndOfStreamException on a
                // truncated stream or an exception from the string helper or the encoding lookup.
                // The message joins fixed resource text, the exception message and its stack
                // trace.
                errMessage = Properties.Resources.CS_MDL_MSG1_ERR_PROCESS;
                errMessage = errMessage + Properties.Resources.CS_MDL_MSG2_ERR_MESSAGE
                                        + ex.Message + Properties.Resources.CS_LF + ex.StackTrace + Properties.Resources.CS_LF;
                // Logged together with the method name; the resource identifiers and the numeric
                // last argument are passed as they stand.
                Infrastructure.TheLogger.Error(Properties.Resources.KM_LOG_WTF_TYPEID_CS_Constant + methodName + errMessage
                                                , Properties.Resources.cs_messageidDummy
                                                , Properties.Resources.cs_messageDummy, 733);
                // Drops the partly filled object. The stream is not rewound, so after a failure
                // its position lies somewhere inside this record and a caller that gets null
                // cannot assume where the stream stands.
                retVal = null;
            }
            // Returns the filled object, or null after a logged failure; exceptions from the reads
            // do not leave this method.
            return retVal;
        }
    }
}
