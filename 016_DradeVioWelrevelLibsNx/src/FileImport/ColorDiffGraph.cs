/*
 * Holds the drawing settings of a graph (flags, three item axes, colours, marks, five fonts,
 * captions and axis titles) and decodes them from a BinaryReader through getColorDiffGraph. That
 * method builds a fresh ColorDiffGraph and passes the stream first to getDrawOleObj. It then reads
 * every setting field by field in one fixed order, and finally passes the stream to a
 * DrawOleCrmDiffObj for the trailing block. Nothing in the stream names a field, so each read must
 * match the stored order and width exactly. Any exception is logged and turns the whole result
 * into null.
 */
using System;
using System.IO;
using System.Text;

using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure; //21-02-24
using static DradeVio.Welrevel.Libs.Nx.FileImport.MesFileData; //20-12-08

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    //ColorDiffGraph
    public class ColorDiffGraph : DrawOleObj
    {
        //OLE contents
        private DrawOleObj drawOleObjItem;     //CanvasParam
        /// <summary>
        /// Each of these flags is a 16-bit value taken straight from one ReadInt16 (2 bytes). It
        /// holds whatever the stream stored; nothing in this class narrows it to 0 or 1 or checks
        /// it.
        /// </summary>
        private short byHasGrid;                //Grid有無
        private short byHasLegend;              //Legend有無
        private short byHasTracker;             //Tracker有無
        private short byHasTolerance;           //Tolerance有無
        private short byHasGraphTitle;          //グラフのタイトル有無
        private short byHasColorDirection;      //カラウディレクション有無
        private short byHasHueLine;             //HueLine有無
        private short byHasChromaLine;          //ChromaLine有無
        /// <summary>
        /// The first item axis range and tick units are each one ReadSingle (4 bytes). The auto
        /// flags further down are stored separately, and nothing in this class makes one override
        /// the other.
        /// </summary>
        private float fFirstItemMin;            //1stItemRange (Min)
        private float fFirstItemMax;            //1stItemRange (Max)
        private float fFirstItemMajorUnit;      //1stItem Axis Unit(Major)
        private float fFirstItemMinorUnit;      //1stItem Axis Unit(Minor)
        /// <summary>
        /// Colours throughout are plain 32-bit integers read with ReadInt32. No conversion to a
        /// colour type happens here, so their packing is whatever the drawing code expects.
        /// </summary>
        private int iFirstItemAxisColor;        //1stItem Axis Color
        private string strFirstItemLabel;       //1stItem Label
        private int iFirstItemLabelColor;       //1stItem Axis Label Color
        /// <summary>
        /// The four auto flags for the first item are read together as 8 bytes, right after the
        /// first item label colour.
        /// </summary>
        private short byAutoFirstItemMin;       //1stItemRange (Auto Min)
        private short byAutoFirstItemMax;       //1stItemRange (Auto Max)
        private short byAutoFirstItemMajorUnit; //1stItem Axis Unit(Auto Major)
        private short byAutoFirstItemMinorUnit; //1stItem Axis Unit(Auto Minor)
        /// <summary>
        /// The second and third items share one centre, one pair of axis units, one axis colour and
        /// one label colour from here on. Their labels, fonts, font sizes, decimal digits and a
        /// later third-label colour are kept per item.
        /// </summary>
        private float fScdItemCenter;           //2ndItem_3rdItem Center pt
        /// <summary>
        /// fTrdItemMax is read directly after fScdItemCenter, while fScdTrdItemRangeMax comes much
        /// later, after the four auto flags. Both are floats, and this class does not relate one to
        /// the other.
        /// </summary>
        private float fTrdItemMax;              //2ndItem_3rdItem Range (Max)
        private float fScdTrdItemMajorUnit;     //2ndItem_3rdItem Axis Unit(Major)
        private float fScdTrdItemMinorUnit;     //2ndItem_3rdItem Axis Unit(2Minor)
        private int iScdTrdItemAxisColor;       //2ndItem_3rdItem Axis Color
        /// <summary>
        /// Set from getStringData, which consumes a variable number of bytes, so every offset after
        /// it depends on this label's stored length.
        /// </summary>
        private string strSecondItemLabel;      //2ndItem_3rdItem Label
        private int iScdTrdItemLabelColor;      //2ndItem_3rdItem Axis Label Color
        private short byAutoScdTrdItemCenterPt; //2ndItem_3rdItem Center pt
        private short byAutoScdTrdItemRangeMax; //2ndItem_3rdItem Range (Max)
        private short byAutoScdTrdItemMajorUnit;//2ndItem_3rdItem Axis Unit(Auto Major)
        private short byAutoScdTrdItemMinorUnit;//2ndItem_3rdItem Axis Unit(Auto Minor)
        private float fScdTrdItemRangeMax;      //2ndItem_3rdItem Range Max
        /// <summary>
        /// The third item label and the graph title are read back to back as two strings, with no
        /// fixed-size value between them.
        /// </summary>
        private string strThirdItemLabel;       //3rdItem Lable
        private string strGraphTitle;           //グラフのタイトル
        /// <summary>
        /// The title colour starts the long fixed-size run of colours, marks and digit counts that
        /// follows the two strings.
        /// </summary>
        private int iGraphTitleColor;           //Graphタイトル文字色
        private int iBkColor;                   //背景色
        private int iPlotAreaColor;             //Plot Area Color
        private int iPlotAreaFrmColor;          //Plot Area枠線 Color
        private int iGridColor;                 //Grid color
        private int iHueLineColor;              //Hue Line Color
        private int iChromaLineColor;           //Chroma Line Color
        /// <summary>
        /// Mark codes are kept as read; a value outside the listed codes is not rejected here.
        /// </summary>
        private int iTargetMark;                //Targetのマーク   0:○ 1:◯ 2:☆ 4:× 7:＋
        private int iSampleMark;                //Sampleのマーク   0:○ 1:◯ 2:☆ 4:× 7:＋
        /// <summary>
        /// iMarkSize is a 4-byte int, while byDataMarkSize next to it is a 2-byte short. The two
        /// are read with different widths even though they sit side by side.
        /// </summary>
        private int iMarkSize;                  //Mark size  0: tiny 1:small 2:Meduim 3:Big
        private short byDataMarkSize;            //Mark size
        private int iTargetColor;               //Target表示色
        private int iSampleColor;               //Sample表示色
        private int iNonActSampleColor;         //Sampleの非選択表示色
        /// <summary>
        /// The three plot-shape flags are read as three consecutive Int16s (6 bytes), after the
        /// three display colours.
        /// </summary>
        private short byTargetPlotRect;          //Targetを四角でプロット (True:四角でプロットByte False :●でプロット Byte)
        private short bySamplePlotRect;          //Sampleを四角でプロット (True:四角でプロットByte False :●でプロット Byte)
        private short bySamplePlotCircle;        //Sampleの非選択を●でプロット (True:●でプロットByte False :▲でプロット Byte)
        private int iTargetPlotRectColor;       //  Targetを四角でプロットするのカラー
        private int iSamplePlotRectColor;       //  Sampleを四角でプロットするのカラー
        /// <summary>
        /// The non-selected rectangle flag is an Int16, and its colour that follows is an Int32.
        /// This alternation of widths must be kept when reading.
        /// </summary>
        private short bySampleNonSelectPlotRect; //Sampleの非選択を四角でプロットする((True:●でプロットByte False :▲でプロット Byte)
        private int iSampleNonSelectPlotRectColor;//  Sampleの非選択を四角でプロットするのカラー
        /// <summary>
        /// These five shorts (data number display, all data and three decimal-digit counts) close
        /// the fixed run, 10 bytes together.
        /// </summary>
        private short byDataNumDisplay;          //Dataの数はOn(1)/off(0)-1の時はhasMarkより前に定義
        private short byAllData;                 //常に場外マーク(1)マーク(0)-1の時はhasMarkより前に定義
        private short byFstDecimalDigit;         //1stItemの小数点以下桁数
        private short byScdDecimalDigit;         //2ndItemの小数点以下桁数
        private short byTrdDecimalDigit;         //3rdItemの小数点以下桁数


        //20-03-09
        //1
        private GraphFont graphTitleFont;       //タイトルのFont
        //2
        private GraphFont firstLabelFont;       //1stItem Label
        //3
        private GraphFont secondLabelFont;      //2ndItem_3rdItem軸の目盛値(数字のみ)のFont
        //4
        private GraphFont graphNumberFont;      //20-03-09 数値のFont
        /// <summary>
        /// The number font size and colour live apart from graphNumberFont. They are read right
        /// after that font's face name and before the third-label font.
        /// </summary>
        private int iNumberFontSize;            //20-03-09 数値のFontサイズ
        private int iNumberColor;               //20-03-09 数値のFont色
        //5
        private GraphFont thirdLabelFont;       //3rdItem軸の目盛値(数字のみ)のFont
        //6
        private short iLabMode;                 // ColorSpaceModeByPrCaption
        /// <summary>
        /// These font sizes are kept apart from the GraphFont records. They are read after
        /// iLabMode, in title, first, second, third order.
        /// </summary>
        private int iTitleFontSize;             // TitleのFontsizeByPrCaption
        private int iFstLabelFontSize;          // FirstItemLabelのFontsizeByPrCaption
        private int iSecondLabelFontSize;       // SecondItemLabelのFontsizeByPrCaption
        private int iThirdLabelFontSize;        // ThirdItemLabelのFontsizeByPrCaption
        //20-09-04
        private string strPropertyCaption;     // カスタムグラフ名前
        //20-11-10
        private short byGraphMode;             // 0 CbsCIEgraph, 1 CbsCrgraph
        /// <summary>
        /// The graph mode, master tolerance flag and master flag are read as three Int16s (6
        /// bytes), straight after the property caption.
        /// </summary>
        private short byHasMasterTolerance;    // Tolerance有無
        private short byTreateMaster;          // マスターデータ反映する 0:反映しない　1:反映する
        //20-11-10
        private short byNoneFillBack;          // 外をFillしない true外をFillしない false外をFillする
        /// <summary>
        /// Read as the second of two Int16 fill flags, right after byNoneFillBack; together they
        /// are 4 bytes.
        /// </summary>
        private short byNoneFillPlotAreaBack;  // P.A内をFillしない true 一個も入らないFillしない  false一個でも入ったらFillしない P.A内に背景色を塗り込むか

        //21-04-20
        private string fstAxisLabel; //笔1轴标签,东测的轴名称，星测的区分
        /// <summary>
        /// Like fstAxisLabel, this label comes from getStringData, so its stored length shifts
        /// where the show-title flags begin.
        /// </summary>
        private string scdAxisLabel; //笔1轴标签
        private string trdAxisLabel; //笔1轴标签

        //21-04-20
        private short byShowFstAxisTitle; //是否显示第一主题轴标题，0:没有显示,1:显示
        /// <summary>
        /// The three show-title flags are consecutive Int16s (6 bytes), read after all three axis
        /// label strings.
        /// </summary>
        private short byShowScdAxisTitle; //是否显示第二主题轴标题，0:没有显示,1:显示
        private short byShowTrdAxisTitle; //是否显示第三主题轴标题，0:没有显示,1:显示

        //21-04-20
        private int iTrdItemLabelColor;        //3rdItem Label Color

        /// <summary>
        /// Holds the block decoded last, after every other field. It stays null on an instance
        /// built only by the constructor, and getColorDiffGraph sets it on the graph it returns.
        /// </summary>
        private DrawOleCrmDiffObj drawOleCrmDiffObjItem;

        /// <summary>
        /// Creates the five GraphFont records up front, because getColorDiffGraph writes into their
        /// members through the properties rather than replacing them. Those member writes compile
        /// only if GraphFont is a reference type. Without these allocations the first font read
        /// would throw NullReferenceException, and the catch would return null.
        /// </summary>
        public ColorDiffGraph()
        {
            // The fonts are set through the properties, so they land in graphTitleFont,
            // firstLabelFont, secondLabelFont, graphNumberFont and thirdLabelFont. The string
            // fields, drawOleObjItem and drawOleCrmDiffObjItem stay null until a read fills them.
            titleFont = new GraphFont();
            fstLabelFont = new GraphFont();
            scdLabelFont = new GraphFont();
            numberFont = new GraphFont();
            trdLabelFont = new GraphFont();
        }

        //OLE contents
        public DrawOleObj drawOleObj { get => drawOleObjItem; set => drawOleObjItem = value; }           //CanvasParam
        //CanvasParam
        public short hasGrid { get => byHasGrid; set => byHasGrid = value; }                //Grid有無
        /// <summary>
        /// Every property from here down is a plain pass-through to a field above with no
        /// validation. Any value the reader or a caller sets is kept unchanged.
        /// </summary>
        public short hasLegend { get => byHasLegend; set => byHasLegend = value; }              //Legend有無
        public short hasTracker { get => byHasTracker; set => byHasTracker = value; }             //Tracker有無
        public short hasTolerance { get => byHasTolerance; set => byHasTolerance = value; }           //Tolerance有無
        public short hasGraphTitle { get => byHasGraphTitle; set => byHasGraphTitle = value; }          //グラフのタイトル有無
        public short hasColorDirection { get => byHasColorDirection; set => byHasColorDirection = value; }      //カラウディレクション有無
        public short hasHueLine { get => byHasHueLine; set => byHasHueLine = value; }             //HueLine有無
        public short hasChromaLine { get => byHasChromaLine; set => byHasChromaLine = value; }          //ChromaLine有無
        public float firstItemMin { get => fFirstItemMin; set => fFirstItemMin = value; }            //1stItemRange (Min)
        public float firstItemMax { get => fFirstItemMax; set => fFirstItemMax = value; }            //1stItemRange (Max)
        public float firstItemMajorUnit { get => fFirstItemMajorUnit; set => fFirstItemMajorUnit = value; }      //1stItem Axis Unit(Major)
        public float firstItemMinorUnit { get => fFirstItemMinorUnit; set => fFirstItemMinorUnit = value; }      //1stItem Axis Unit(Minor)
        public int firstItemAxisColor { get => iFirstItemAxisColor; set => iFirstItemAxisColor = value; }        //1stItem Axis Color
        public string firstItemLabel { get => strFirstItemLabel; set => strFirstItemLabel = value; }       //1stItem Label
        public int firstItemLabelColor { get => iFirstItemLabelColor; set => iFirstItemLabelColor = value; }       //1stItem Axis Label Color
        public short autoFirstItemMin { get => byAutoFirstItemMin; set => byAutoFirstItemMin = value; }       //1stItemRange (Auto Min)
        public short autoFirstItemMax { get => byAutoFirstItemMax; set => byAutoFirstItemMax = value; }       //1stItemRange (Auto Max)
        public short autoFirstItemMajorUnit { get => byAutoFirstItemMajorUnit; set => byAutoFirstItemMajorUnit = value; } //1stItem Axis Unit(Auto Major)
        public short autoFirstItemMinorUnit { get => byAutoFirstItemMinorUnit; set => byAutoFirstItemMinorUnit = value; } //1stItem Axis Unit(Auto Minor)
        public float scdItemCenter { get => fScdItemCenter; set => fScdItemCenter = value; }           //2ndItem_3rdItem Center pt
        /// <summary>
        /// Exposes fTrdItemMax, which is separate from scdTrdItemRangeMax further down; changing
        /// one does not touch the other.
        /// </summary>
        public float trdItemMax { get => fTrdItemMax; set => fTrdItemMax = value; }              //2ndItem_3rdItem Range (Max)
        public float scdTrdItemMajorUnit { get => fScdTrdItemMajorUnit; set => fScdTrdItemMajorUnit = value; }     //2ndItem_3rdItem Axis Unit(Major)
        public float scdTrdItemMinorUnit { get => fScdTrdItemMinorUnit; set => fScdTrdItemMinorUnit = value; }     //2ndItem_3rdItem Axis Unit(2Minor)
        public int scdTrdItemAxisColor { get => iScdTrdItemAxisColor; set => iScdTrdItemAxisColor = value; }       //2ndItem_3rdItem Axis Color
        public string secondItemLabel { get => strSecondItemLabel; set => strSecondItemLabel = value; }      //2ndItem_3rdItem Label
        public int scdTrdItemLabelColor { get => iScdTrdItemLabelColor; set => iScdTrdItemLabelColor = value; }      //2ndItem_3rdItem Axis Label Color
        public short autoScdTrdItemCenterPt { get => byAutoScdTrdItemCenterPt; set => byAutoScdTrdItemCenterPt = value; } //2ndItem_3rdItem Center pt
        public short autoScdTrdItemRangeMax { get => byAutoScdTrdItemRangeMax; set => byAutoScdTrdItemRangeMax = value; } //2ndItem_3rdItem Range (Max)
        public short autoScdTrdItemMajorUnit { get => byAutoScdTrdItemMajorUnit; set => byAutoScdTrdItemMajorUnit = value; }//2ndItem_3rdItem Axis Unit(Auto Major)
        public short autoScdTrdItemMinorUnit { get => byAutoScdTrdItemMinorUnit; set => byAutoScdTrdItemMinorUnit = value; }//2ndItem_3rdItem Axis Unit(Auto Minor)
        public float scdTrdItemRangeMax { get => fScdTrdItemRangeMax; set => fScdTrdItemRangeMax = value; }      //2ndItem_3rdItem Range Max
        public string thirdItemLabel { get => strThirdItemLabel; set => strThirdItemLabel = value; }       //3rdItem Lable

        public string graphTitle { get => strGraphTitle; set => strGraphTitle = value; }           //グラフのタイトル
        public int graphTitleColor { get => iGraphTitleColor; set => iGraphTitleColor = value; }           //Graphタイトル文字色
        //
        public int bkColor { get => iBkColor; set => iBkColor = value; }                   //背景色
        public int plotAreaColor { get => iPlotAreaColor; set => iPlotAreaColor = value; }             //背景1色
        public int plotAreaFrmColor { get => iPlotAreaFrmColor; set => iPlotAreaFrmColor = value; }          //背景1枠線カラー
        public int gridColor { get => iGridColor; set => iGridColor = value; }                 //Grid color
        public int hueLineColor { get => iHueLineColor; set => iHueLineColor = value; }              //Hue Line Color
        public int chromaLineColor { get => iChromaLineColor; set => iChromaLineColor = value; }           //Chroma Line Color
        public int targetMark { get => iTargetMark; set => iTargetMark = value; }                 //Targetのマーク   0:○ 1:◯ 2:☆ 4:× 7:＋ 
        public int sampleMark { get => iSampleMark; set => iSampleMark = value; }                 //Sampleのマーク   0:○ 1:◯ 2:☆ 4:× 7:＋ 
        public int markSize { get => iMarkSize; set => iMarkSize = value; }                  //Mark size  0: tiny 1:small 2:Meduim 3:Big
        /// <summary>
        /// This is the 2-byte short counterpart of the 4-byte markSize above. The two are
        /// independent values with different widths.
        /// </summary>
        public short dataMarkSize { get => byDataMarkSize; set => byDataMarkSize = value; }             //Mark size  0: tiny 1:small 2:Meduim 3:Big
        public int targetColor { get => iTargetColor; set => iTargetColor = value; }                //Target表示色
        public int sampleColor { get => iSampleColor; set => iSampleColor = value; }                //Sample表示色
        public int nonActSampleColor { get => iNonActSampleColor; set => iNonActSampleColor = value; }      //Sampleの非選択表示色
        public short targetPlotRect { get => byTargetPlotRect; set => byTargetPlotRect = value; }           //Targetを四角でプロット (True:四角でプロットByte False :●でプロットByte)
        public short samplePlotRect { get => bySamplePlotRect; set => bySamplePlotRect = value; }           //Sampleを四角でプロット (True:四角でプロットByte False :●でプロットByte)
        public short samplePlotCircle { get => bySamplePlotCircle; set => bySamplePlotCircle = value; }        //Sampleの非選択を●でプロット (True:●でプロットByte False :▲でプロットByte)
        public int targetPlotRectColor { get => iTargetPlotRectColor; set => iTargetPlotRectColor = value; }      //  Targetを四角でプロットするのカラー
        public int samplePlotRectColor { get => iSamplePlotRectColor; set => iSamplePlotRectColor = value; }      //  Sampleを四角でプロットするのカラー
        public short sampleNonSelectPlotRect { get => bySampleNonSelectPlotRect; set => bySampleNonSelectPlotRect = value; }//Sampleの非選択を四角でプロットする((True:●でプロットByte False :▲でプロットByte)
        public int sampleNonSelectPlotRectColor { get => iSampleNonSelectPlotRectColor; set => iSampleNonSelectPlotRectColor = value; }//  Sampleの非選択を四角でプロットするのカラー
        public short dataNumDisplay { get => byDataNumDisplay; set => byDataNumDisplay = value; }          //Dataの数はOn(1)/off(0)-1の時はhasMarkより前に定義
        public short allData { get => byAllData; set => byAllData = value; }                 //常に場外マーク(1)マーク(0)-1の時はhasMarkより前に定義
        public short fstDecimalDigit { get => byFstDecimalDigit; set => byFstDecimalDigit = value; }         //1stItemの小数点以下桁数
        public short scdDecimalDigit { get => byScdDecimalDigit; set => byScdDecimalDigit = value; }         //2ndItemの小数点以下桁数
        public short trdDecimalDigit { get => byTrdDecimalDigit; set => byTrdDecimalDigit = value; }         //3rdItemの小数点以下桁数

        //
        public GraphFont titleFont { get => graphTitleFont; set => graphTitleFont = value; }
        /// <summary>
        /// A setter here replacing a font with null does not affect a later getColorDiffGraph call.
        /// That method reads into a new graph whose constructor allocates fresh fonts.
        /// </summary>
        public GraphFont fstLabelFont { get => firstLabelFont; set => firstLabelFont = value; }
        public GraphFont scdLabelFont { get => secondLabelFont; set => secondLabelFont = value; }
        public GraphFont numberFont { get => graphNumberFont; set => graphNumberFont = value; }           //20-03-09 数値のFont
        public int numberFontSize { get => iNumberFontSize; set => iNumberFontSize = value; } //20-03-09 数値のFontサイズ
        public int numberColor { get => iNumberColor; set => iNumberColor = value; }          //20-03-09 数値のFont色
        public GraphFont trdLabelFont { get => thirdLabelFont; set => thirdLabelFont = value; }       //3rdItem Label Font
        //
        public short labMode { get => iLabMode; set => iLabMode = value; }                    // ColorSpaceModeByPrCaption
        public int titleFontSize { get => iTitleFontSize; set => iTitleFontSize = value; }             // TitleのFontsizeByPrCaption
        public int fstLabelFontSize { get => iFstLabelFontSize; set => iFstLabelFontSize = value; }          // FirstItemLabelのFontsizeByPrCaption
        public int scdLabelFontSize { get => iSecondLabelFontSize; set => iSecondLabelFontSize = value; }       // SecondItemLabelのFontsizeByPrCaption
        public int trdLabelFontSize { get => iThirdLabelFontSize; set => iThirdLabelFontSize = value; }        // ThirdItemLabelのFontsizeByPrCaption
        
        /// <summary>
        /// Decoded by MesFileData.getStringData with the same encode code page as every other
        /// string in the record.
        /// </summary>
        public string propertyCaption { get => strPropertyCaption; set => strPropertyCaption = value; }           //20-09-04
        
        /// <summary>
        /// The first of three Int16s read right after propertyCaption.
        /// </summary>
        public short graphMode { get => byGraphMode; set => byGraphMode = value; }                  //20-11-10
        public short hasMasterTolerance { get => byHasMasterTolerance; set => byHasMasterTolerance = value; }        //20-11-10
        public short treateMaster { get => byTreateMaster; set => byTreateMaster = value; }             //20-11-10

        //20-11-11
        // 外をFillしない true外をFillしない false外をFillする
        public short noneFillBack { get => byNoneFillBack; set => byNoneFillBack = value; }      //20-11-11

        // P.A内をFillしない true 一個も入らないFillしない  false一個でも入ったらFillしない P.A内に背景色を塗り込むか
        public short noneFillPlotAreaBack { get => byNoneFillPlotAreaBack; set => byNoneFillPlotAreaBack = value; }      //20-11-11

        //笔1的项目标题
        public string strFstAxisLabel { get => fstAxisLabel; set => fstAxisLabel = value; }

        //笔1的项目标题
        public string strScdAxisLabel { get => scdAxisLabel; set => scdAxisLabel = value; }

        //笔1的项目标题
        public string strTrdAxisLabel { get => trdAxisLabel; set => trdAxisLabel = value; }

        //是否显示第一主题轴标题，0:没有显示,1:显示
        public short showFstAxisTitle { get => byShowFstAxisTitle; set => byShowFstAxisTitle = value; }

        //是否显示第二主题轴标题，0:没有显示,1:显示
        public short showScdAxisTitle { get => byShowScdAxisTitle; set => byShowScdAxisTitle = value; }

        //是否显示第三主题轴标题，0:没有显示,1:显示
        public short showTrdAxisTitle { get => byShowTrdAxisTitle; set => byShowTrdAxisTitle = value; }

        //3rdItem Label Color
        public int trdItemLabelColor
        {
            // This colour is the last value read before the trailing DrawOleCrmDiffObj block.
            get => iTrdItemLabelColor; set => iTrdItemLabelColor = value;
        }
        /// <summary>
        /// drawOleCrmDiffObj.
        /// </summary>
        public DrawOleCrmDiffObj drawOleCrmDiffObj { get => drawOleCrmDiffObjItem; set => drawOleCrmDiffObjItem = value; }


        //21-01-13
        public ColorDiffGraph getColorDiffGraph(BinaryReader mesFileDataStream, int encode)
        {
            // Starts null, so the catch, and any path that never reaches the assignment, yields
            // null.
            ColorDiffGraph cdiwGraph = null;
            string strMsg = string.Empty;
            // The method name is looked up by reflection only for the error log line.
            string funcName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Results go into a new instance, and the receiver is used only for its type name
                // in the log. Any ColorDiffGraph, even a freshly constructed one, can serve to
                // call this method.
                cdiwGraph = new ColorDiffGraph();

                //DrawOleObj
                cdiwGraph.drawOleObj = getDrawOleObj(mesFileDataStream);

                // getDrawOleObj is given the stream before anything else, so whatever it consumes
                // comes before these flags. Its result goes to the drawOleObj property; the
                // inherited DrawOleObj members of the returned graph are not set by this method.
                // From here each BinaryReader read takes the next little-endian bytes, and a
                // stream that runs short makes ReadInt16, ReadInt32 or ReadSingle throw
                // EndOfStreamException, which lands in the catch. Example: hasGrid through
                // firstItemAxisColor is 8×2 + 4×4 + 4 = 36 bytes.
                cdiwGraph.hasGrid = mesFileDataStream.ReadInt16();
                cdiwGraph.hasLegend = mesFileDataStream.ReadInt16();
                cdiwGraph.hasTracker = mesFileDataStream.ReadInt16();
                cdiwGraph.hasTolerance = mesFileDataStream.ReadInt16();
                cdiwGraph.hasGraphTitle = mesFileDataStream.ReadInt16();
                cdiwGraph.hasColorDirection = mesFileDataStream.ReadInt16();
                cdiwGraph.hasHueLine = mesFileDataStream.ReadInt16();
                cdiwGraph.hasChromaLine = mesFileDataStream.ReadInt16();
                cdiwGraph.firstItemMin = mesFileDataStream.ReadSingle();
                cdiwGraph.firstItemMax = mesFileDataStream.ReadSingle();
                cdiwGraph.firstItemMajorUnit = mesFileDataStream.ReadSingle();
                cdiwGraph.firstItemMinorUnit = mesFileDataStream.ReadSingle();
                cdiwGraph.firstItemAxisColor = mesFileDataStream.ReadInt32();
                // getStringData consumes a variable number of bytes, so everything after it moves
                // with the stored label's length.
                cdiwGraph.firstItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // firstItemLabelColor through scdTrdItemAxisColor is 4 + 4×2 + 4×4 + 4 = 32 bytes
                // before the second label string.
                cdiwGraph.firstItemLabelColor = mesFileDataStream.ReadInt32();
                cdiwGraph.autoFirstItemMin = mesFileDataStream.ReadInt16();
                cdiwGraph.autoFirstItemMax = mesFileDataStream.ReadInt16();
                cdiwGraph.autoFirstItemMajorUnit = mesFileDataStream.ReadInt16();
                cdiwGraph.autoFirstItemMinorUnit = mesFileDataStream.ReadInt16();
                cdiwGraph.scdItemCenter = mesFileDataStream.ReadSingle();
                cdiwGraph.trdItemMax = mesFileDataStream.ReadSingle();
                cdiwGraph.scdTrdItemMajorUnit = mesFileDataStream.ReadSingle();
                cdiwGraph.scdTrdItemMinorUnit = mesFileDataStream.ReadSingle();
                cdiwGraph.scdTrdItemAxisColor = mesFileDataStream.ReadInt32();
                cdiwGraph.secondItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // The label colour, four auto flags and range max come to 4 + 4×2 + 4 = 16 bytes.
                // Then come two strings in a row: the third item label, then the graph title.
                cdiwGraph.scdTrdItemLabelColor = mesFileDataStream.ReadInt32();
                cdiwGraph.autoScdTrdItemCenterPt = mesFileDataStream.ReadInt16();
                cdiwGraph.autoScdTrdItemRangeMax = mesFileDataStream.ReadInt16();
                cdiwGraph.autoScdTrdItemMajorUnit = mesFileDataStream.ReadInt16();
                cdiwGraph.autoScdTrdItemMinorUnit = mesFileDataStream.ReadInt16();
                cdiwGraph.scdTrdItemRangeMax = mesFileDataStream.ReadSingle();
                cdiwGraph.thirdItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                cdiwGraph.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // graphTitleColor through trdDecimalDigit is 84 bytes: ten Int32 (40), one Int16
                // (2), three Int32 (12), three Int16 (6), two Int32 (8), one Int16 (2), one Int32
                // (4) and five Int16 (10). Because widths alternate, swapping two lines of
                // different width shifts every later field.
                cdiwGraph.graphTitleColor = mesFileDataStream.ReadInt32();
                cdiwGraph.bkColor = mesFileDataStream.ReadInt32();
                cdiwGraph.plotAreaColor = mesFileDataStream.ReadInt32();
                cdiwGraph.plotAreaFrmColor = mesFileDataStream.ReadInt32();
                cdiwGraph.gridColor = mesFileDataStream.ReadInt32();
                cdiwGraph.hueLineColor = mesFileDataStream.ReadInt32();
                cdiwGraph.chromaLineColor = mesFileDataStream.ReadInt32();
                cdiwGraph.targetMark = mesFileDataStream.ReadInt32();
                cdiwGraph.sampleMark = mesFileDataStream.ReadInt32();
                cdiwGraph.markSize = mesFileDataStream.ReadInt32();
                // This Int16 sits between two runs of Int32s; reading it as ReadInt32 would
                // misplace all the colours after it by 2 bytes.
                cdiwGraph.dataMarkSize = mesFileDataStream.ReadInt16();
                cdiwGraph.targetColor = mesFileDataStream.ReadInt32();
                cdiwGraph.sampleColor = mesFileDataStream.ReadInt32();
                cdiwGraph.nonActSampleColor = mesFileDataStream.ReadInt32();
                cdiwGraph.targetPlotRect = mesFileDataStream.ReadInt16();
                cdiwGraph.samplePlotRect = mesFileDataStream.ReadInt16();
                cdiwGraph.samplePlotCircle = mesFileDataStream.ReadInt16();
                cdiwGraph.targetPlotRectColor = mesFileDataStream.ReadInt32();
                cdiwGraph.samplePlotRectColor = mesFileDataStream.ReadInt32();
                cdiwGraph.sampleNonSelectPlotRect = mesFileDataStream.ReadInt16();
                cdiwGraph.sampleNonSelectPlotRectColor = mesFileDataStream.ReadInt32();
                cdiwGraph.dataNumDisplay = mesFileDataStream.ReadInt16();
                cdiwGraph.allData = mesFileDataStream.ReadInt16();
                cdiwGraph.fstDecimalDigit = mesFileDataStream.ReadInt16();
                cdiwGraph.scdDecimalDigit = mesFileDataStream.ReadInt16();
                cdiwGraph.trdDecimalDigit = mesFileDataStream.ReadInt16();
                
                //20-03-09
                //1. TitleFont
                cdiwGraph.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                cdiwGraph.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                cdiwGraph.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                cdiwGraph.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                cdiwGraph.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                //
                cdiwGraph.titleFont.lfItalic = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                //
                cdiwGraph.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfQuality = mesFileDataStream.ReadByte();
                cdiwGraph.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // The face name is a fixed-length byte run decoded as a whole with code page
                // encode. Encoding.GetString does not stop at a zero byte, so any padding in the
                // run stays in the string. GetEncoding throws for a code page the runtime does not
                // know, and the catch then returns null. ReadBytes at the end of the stream
                // returns fewer bytes without throwing.
                cdiwGraph.titleFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));


                //2. FirstLabelFont
                cdiwGraph.fstLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                cdiwGraph.fstLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                cdiwGraph.fstLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                cdiwGraph.fstLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                cdiwGraph.fstLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                //
                cdiwGraph.fstLabelFont.lfItalic = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                //
                cdiwGraph.fstLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfQuality = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                cdiwGraph.fstLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));


                //3. SecondLabelFont
                cdiwGraph.scdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                cdiwGraph.scdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                cdiwGraph.scdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                cdiwGraph.scdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                cdiwGraph.scdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                //
                cdiwGraph.scdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                //
                cdiwGraph.scdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                cdiwGraph.scdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));


                //4. NumberFont
                cdiwGraph.numberFont.lfHeight = mesFileDataStream.ReadInt32();
                cdiwGraph.numberFont.lfWidth = mesFileDataStream.ReadInt32();
                cdiwGraph.numberFont.lfEscapement = mesFileDataStream.ReadInt32();
                cdiwGraph.numberFont.lfOrientation = mesFileDataStream.ReadInt32();
                cdiwGraph.numberFont.lfWeight = mesFileDataStream.ReadInt32();
                //
                cdiwGraph.numberFont.lfItalic = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfUnderline = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfCharSet = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                //
                cdiwGraph.numberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfQuality = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                cdiwGraph.numberFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                cdiwGraph.numberFontSize = mesFileDataStream.ReadInt32();  //20-03-09 数値のFontサイズ
                cdiwGraph.numberColor = mesFileDataStream.ReadInt32(); //20-03-09 数値のFont色

                //5. trdLabelFont
                cdiwGraph.trdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                cdiwGraph.trdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                cdiwGraph.trdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                cdiwGraph.trdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                cdiwGraph.trdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                //
                cdiwGraph.trdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                //
                cdiwGraph.trdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                cdiwGraph.trdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));

                //6. LabMode
                cdiwGraph.labMode = mesFileDataStream.ReadInt16();

                // labMode (Int16) plus these four Int32 sizes make 18 bytes, read in title, first,
                // second, third order, before the caption string.
                cdiwGraph.titleFontSize = mesFileDataStream.ReadInt32();

                cdiwGraph.fstLabelFontSize = mesFileDataStream.ReadInt32();

                cdiwGraph.scdLabelFontSize = mesFileDataStream.ReadInt32();

                cdiwGraph.trdLabelFontSize = mesFileDataStream.ReadInt32();

                //20-09-04
                cdiwGraph.propertyCaption = MesFileData.getStringData(mesFileDataStream, encode);

                //20-11-10
                cdiwGraph.graphMode = mesFileDataStream.ReadInt16();

                // graphMode, hasMasterTolerance and treateMaster follow the caption as three
                // Int16s (6 bytes).
                cdiwGraph.hasMasterTolerance = mesFileDataStream.ReadInt16();

                cdiwGraph.treateMaster = mesFileDataStream.ReadInt16();

                //20-11-11
                cdiwGraph.noneFillBack = mesFileDataStream.ReadInt16();
                // Together with noneFillBack this adds 4 bytes. Three axis label strings follow,
                // each decoded by getStringData, so their lengths set where the three show-title
                // Int16s and the final Int32 colour (10 bytes) begin.
                cdiwGraph.noneFillPlotAreaBack = mesFileDataStream.ReadInt16(); //20-11-11

                //笔1的项目标题
                cdiwGraph.strFstAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);

                //笔1的项目标题
                cdiwGraph.strScdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);

                //笔1的项目标题
                cdiwGraph.strTrdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);

                //是否显示第一主题轴标题，0:没有显示,1:显示
                cdiwGraph.showFstAxisTitle = mesFileDataStream.ReadInt16();

                //是否显示第二主题轴标题，0:没有显示,1:显示
                cdiwGraph.showScdAxisTitle = mesFileDataStream.ReadInt16();

                //是否显示第三主题轴标题，0:没有显示,1:显示
                cdiwGraph.showTrdAxisTitle = mesFileDataStream.ReadInt16();

                //3rdItem Label Color
                cdiwGraph.trdItemLabelColor = mesFileDataStream.ReadInt32();

                // A temporary DrawOleCrmDiffObj is built only to call getDrawOleCrmDiffObj, which
                // gets the stream positioned right after trdItemLabelColor. What that call returns
                // is stored, not the temporary. If the call throws, the whole graph becomes null
                // even though every earlier field was read.
                var drawOleCrmDiffObj = new DrawOleCrmDiffObj();
                cdiwGraph.drawOleCrmDiffObj = drawOleCrmDiffObj.getDrawOleCrmDiffObj(mesFileDataStream);

            }
            catch (Exception ex)
            {
                // The message and stack trace go to the log with the class and method name. The
                // stream is left wherever the failing read stopped, so the caller cannot tell how
                // many bytes were consumed.
                strMsg = "最外部読込み処理異常発生 Detail:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n";
                TheLogger.Error("Class:" + this.GetType().Name + " , Func: " + funcName + strMsg);

                // Discards the partly filled graph, so callers see either a fully read object or
                // null, never a mix.
                cdiwGraph = null;
            }
            // Callers must check for null before using the result, because any exception during
            // the read produces null here.
            return cdiwGraph;
        }

    }//end class
}
