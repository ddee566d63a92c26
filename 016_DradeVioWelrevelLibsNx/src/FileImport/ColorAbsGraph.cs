/*
 * Reads one chart-settings record from a binary stream into a ColorAbsGraph, which holds each
 * decoded value as a plain property. getColorAbsGraph is the only entry point. It builds a fresh
 * instance and reads a leading DrawOleObj block. It then reads a long run of flags, axis ranges,
 * colors and strings (through MesFileData.getStringData), five LOGFONT-shaped font blocks with
 * their sizes, and ends with a DrawOleCrmObj block. The record carries no tags or offsets, so each
 * value is found only by its position after all earlier reads, and the read order here must match
 * the stored layout byte for byte. The constructor creates the five GraphFont objects in advance
 * because the reader fills their fields in place. Any exception during the read is logged and
 * makes the whole result null, and the stream is left wherever the failure happened.
 */
using System;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Text;
using System.Management;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// 떊 눙쓱
    /// </summary>
    public class ColorAbsGraph : DrawOleObj
    {
        /// <summary>
        /// 痢펭눙쓱
        /// </summary>
        private DrawOleObj _drawOleObj = null; /// <summary>
        /// 痢펭눙쓱
        /// </summary>
        public DrawOleObj drawOleObj { get { return _drawOleObj; } set { _drawOleObj = value; } }

        /// <summary>
        /// 沂틍렝
        /// </summary>
        private short _hasGrid = 0; /// <summary>
        /// 沂틍렝
        /// </summary>
        public short hasGrid { get { return _hasGrid; } set { _hasGrid = value; } }

        /// <summary>
        /// 외嶠렝
        /// </summary>
        private short _hasTolerance = 0; /// <summary>
        /// 외嶠렝
        /// </summary>
        public short hasTolerance { get { return _hasTolerance; } set { _hasTolerance = value; } }

        /// <summary>
        /// 暠깃닸瞳렝
        /// </summary>
        private short _hasGraphTitle = 0; /// <summary>
        /// 暠깃닸瞳렝
        /// </summary>
        public short hasGraphTitle { get { return _hasGraphTitle; } set { _hasGraphTitle = value; } }

        /// <summary>
        /// 笠寧콱鬧雷離姦令
        /// </summary>
        private float _fistItemMin = 0; /// <summary>
        /// 笠寧콱鬧雷離姦令
        /// </summary>
        public float firstItemMin { get { return _fistItemMin; } set { _fistItemMin = value; } }

        /// <summary>
        /// 笠寧콱鬧雷離댐令
        /// </summary>
        private float _fistItemMax = 0; /// <summary>
        /// 笠寧콱鬧雷離댐令
        /// </summary>
        public float firstItemMax { get { return _fistItemMax; } set { _fistItemMax = value; } }

        /// <summary>
        /// 笠寧콱앳엥崎“놓迦令
        /// </summary>
        private float _fistItemMajorUnit = 0; /// <summary>
        /// 笠寧콱앳엥崎“놓迦令
        /// </summary>
        public float firstItemMajorUnit { get { return _fistItemMajorUnit; } set { _fistItemMajorUnit = value; } }

        /// <summary>
        /// 笠寧콱앳엥崎劤“놓迦令
        /// </summary>
        private float _fistItemMinorUnit = 0; /// <summary>
        /// 笠寧콱앳엥崎劤“놓迦令
        /// </summary>
        public float firstItemMinorUnit { get { return _fistItemMinorUnit; } set { _fistItemMinorUnit = value; } }

        /// <summary>
        /// 笠寧轟邯콱
        /// </summary>
        private uint _fistItemAxisColor = 0; /// <summary>
        /// 笠寧轟邯콱
        /// </summary>
        public uint firstItemAxisColor { get { return _fistItemAxisColor; } set { _fistItemAxisColor = value; } }

        /// <summary>
        /// 笠寧轟邯깃囹
        /// </summary>
        private string _fistItemLabel = null; /// <summary>
        /// 笠寧轟邯깃囹
        /// </summary>
        public string firstItemLabel { get { return _fistItemLabel; } set { _fistItemLabel = value; } }

        /// <summary>
        /// 笠寧轟邯깃囹콱
        /// </summary>
        private uint _fistItemLabelColor = 0; /// <summary>
        /// 笠寧轟邯깃囹콱
        /// </summary>
        public uint firstItemLabelColor { get { return _fistItemLabelColor; } set { _fistItemLabelColor = value; } }

        /// <summary>
        /// 笠寧콱姦令렝땍데땡텍娠
        /// </summary>
        private short _autoFirstItemMin = 0; /// <summary>
        /// 笠寧콱姦令렝땍데땡텍娠
        /// </summary>
        public short autoFirstItemMin { get { return _autoFirstItemMin; } set { _autoFirstItemMin = value; } }

        /// <summary>
        /// 笠寧콱댐令렝땍데땡텍娠
        /// </summary>
        private short _autoFirstItemMax = 0; /// <summary>
        /// 笠寧콱댐令렝땍데땡텍娠
        /// </summary>
        public short autoFirstItemMax { get { return _autoFirstItemMax; } set { _autoFirstItemMax = value; } }

        /// <summary>
        /// 笠寧콱놓迦令렝땍데땡텍娠
        /// </summary>
        private short _autoFirstItemMajorUnit = 0; /// <summary>
        /// 笠寧콱놓迦令렝땍데땡텍娠
        /// </summary>
        public short autoFirstItemMajorUnit { get { return _autoFirstItemMajorUnit; } set { _autoFirstItemMajorUnit = value; } }

        /// <summary>
        /// 笠寧콱劤령렝땍데땡텍娠
        /// </summary>
        private short _autoFirstItemMinorUnit = 0; /// <summary>
        /// 笠寧콱劤령렝땍데땡텍娠
        /// </summary>
        public short autoFirstItemMinorUnit { get { return _autoFirstItemMinorUnit; } set { _autoFirstItemMinorUnit = value; } }

        /// <summary>
        /// 笠勩冷旗숭醵똑
        /// </summary>
        private float _scdItemCenter = 0; /// <summary>
        /// 笠勩冷旗숭醵똑
        /// </summary>
        public float scdItemCenter { get { return _scdItemCenter; } set { _scdItemCenter = value; } }

        /// <summary>
        /// 데3콱離댐令
        /// </summary>
        private float _trdItemMax = 0; /// <summary>
        /// 데3콱離댐令
        /// </summary>
        public float trdItemMax { get { return _trdItemMax; } set { _trdItemMax = value; } }

        /// <summary>
        /// 笠勩베3콱놓迦령
        /// </summary>
        private float _scdTrdItemMajorUnit = 0; /// <summary>
        /// 笠勩베3콱놓迦령
        /// </summary>
        public float scdTrdItemMajorUnit { get { return _scdTrdItemMajorUnit; } set { _scdTrdItemMajorUnit = value; } }

        /// <summary>
        /// 笠勩베3콱劤령
        /// </summary>
        private float _scdTrdItemMinorUnit = 0; /// <summary>
        /// 笠勩베3콱劤령
        /// </summary>
        public float scdTrdItemMinorUnit { get { return _scdTrdItemMinorUnit; } set { _scdTrdItemMinorUnit = value; } }

        /// <summary>
        /// 笠勩베3콱輕邯콱
        /// </summary>
        private uint _scdTrdItemAxisColor = 0; /// <summary>
        /// 笠勩베3콱輕邯콱
        /// </summary>
        public uint scdTrdItemAxisColor { get { return _scdTrdItemAxisColor; } set { _scdTrdItemAxisColor = value; } }

        /// <summary>
        /// 笠勩콱輕邯깃囹
        /// </summary>
        private string _secondItemLabel = null; /// <summary>
        /// 笠勩콱輕邯깃囹
        /// </summary>
        public string secondItemLabel { get { return _secondItemLabel; } set { _secondItemLabel = value; } }

        /// <summary>
        /// 笠勩베3콱輕邯깃囹콱
        /// </summary>
        private uint _scdTrdItemLabelColor = 0; /// <summary>
        /// 笠勩베3콱輕邯깃囹콱
        /// </summary>
        public uint scdTrdItemLabelColor { get { return _scdTrdItemLabelColor; } set { _scdTrdItemLabelColor = value; } }

        /// <summary>
        /// 笠勩베3콱숭醵듐땍데땡텍娠
        /// </summary>
        private short _autoScdTrdItemCenterPt = 0; /// <summary>
        /// 笠勩베3콱숭醵듐땍데땡텍娠
        /// </summary>
        public short autoScdTrdItemCenterPt { get { return _autoScdTrdItemCenterPt; } set { _autoScdTrdItemCenterPt = value; } }

        /// <summary>
        /// 笠勩베3콱離댐令땍데땡텍娠
        /// </summary>
        private short _autoScdTrdItemRangeMax = 0; /// <summary>
        /// 笠勩베3콱離댐令땍데땡텍娠
        /// </summary>
        public short autoScdTrdItemRangeMax { get { return _autoScdTrdItemRangeMax; } set { _autoScdTrdItemRangeMax = value; } }

        /// <summary>
        /// 笠勩베3콱놓迦령땍데땡텍娠
        /// </summary>
        private short _autoScdTrdItemMajorUnit = 0; /// <summary>
        /// 笠勩베3콱놓迦령땍데땡텍娠
        /// </summary>
        public short autoScdTrdItemMajorUnit { get { return _autoScdTrdItemMajorUnit; } set { _autoScdTrdItemMajorUnit = value; } }

        /// <summary>
        /// 笠勩베3콱劤령땍데땡텍娠
        /// </summary>
        private short _autoScdTrdItemMinorUnit = 0; /// <summary>
        /// 笠勩베3콱劤령땍데땡텍娠
        /// </summary>
        public short autoScdTrdItemMinorUnit { get { return _autoScdTrdItemMinorUnit; } set { _autoScdTrdItemMinorUnit = value; } }

        /// <summary>
        /// 笠勩베3콱離댐令
        /// </summary>
        private float _scdTrdItemRangeMax = 0; /// <summary>
        /// 笠勩베3콱離댐令
        /// </summary>
        public float scdTrdItemRangeMax { get { return _scdTrdItemRangeMax; } set { _scdTrdItemRangeMax = value; } }

        /// <summary>
        /// 데3콱輕邯깃囹
        /// </summary>
        private string _thirdItemLabel = null; /// <summary>
        /// 데3콱輕邯깃囹
        /// </summary>
        public string thirdItemLabel { get { return _thirdItemLabel; } set { _thirdItemLabel = value; } }

        /// <summary>
        /// 暠깃닸
        /// </summary>
        private string _graphTitle = null; /// <summary>
        /// 暠깃닸
        /// </summary>
        public string graphTitle { get { return _graphTitle; } set { _graphTitle = value; } }

        /// <summary>
        /// 暠깃닸콱
        /// </summary>
        private uint _graphTitleColor = 0; /// <summary>
        /// 暠깃닸콱
        /// </summary>
        public uint graphTitleColor { get { return _graphTitleColor; } set { _graphTitleColor = value; } }

        /// <summary>
        /// 깃죗콱
        /// </summary>
        private uint _bkColor = 0; /// <summary>
        /// 깃죗콱
        /// </summary>
        public uint bkColor { get { return _bkColor; } set { _bkColor = value; } }

        /// <summary>
        /// 뺐暠혤堵퉜콱
        /// </summary>
        private uint _plotAreaColor = 0; /// <summary>
        /// 뺐暠혤堵퉜콱
        /// </summary>
        public uint plotAreaColor { get { return _plotAreaColor; } set { _plotAreaColor = value; } }

        /// <summary>
        /// 뺐暠혤뺏諒콱
        /// </summary>
        private uint _plotAreaFrmColor = 0; /// <summary>
        /// 뺐暠혤뺏諒콱
        /// </summary>
        public uint plotAreaFrmColor { get { return _plotAreaFrmColor; } set { _plotAreaFrmColor = value; } }

        /// <summary>
        /// gridColor
        /// </summary>
        private uint _gridColor = 0; /// <summary>
        /// gridColor
        /// </summary>
        public uint gridColor { get { return _gridColor; } set { _gridColor = value; } }

        /// <summary>
        /// 커깃튤똑
        /// </summary>
        private int _targetMark = 0; /// <summary>
        /// 커깃튤똑
        /// </summary>
        public int targetMark { get { return _targetMark; } set { _targetMark = value; } }

        /// <summary>
        /// 柑깃튤똑
        /// </summary>
        private int _sampleMark = 0; /// <summary>
        /// 柑깃튤똑
        /// </summary>
        public int sampleMark { get { return _sampleMark; } set { _sampleMark = value; } }

        /// <summary>
        /// 깃튤댕鬼
        /// </summary>
        private int _markSize = 0; /// <summary>
        /// 깃튤댕鬼
        /// </summary>
        public int markSize { get { return _markSize; } set { _markSize = value; } }

        /// <summary>
        /// 鑒앴깃튤댕鬼
        /// </summary>
        private short _dataMarkSize = 0; /// <summary>
        /// 鑒앴깃튤댕鬼
        /// </summary>
        public short dataMarkSize { get { return _dataMarkSize; } set { _dataMarkSize = value; } }

        /// <summary>
        /// 땍貫珂雷튥
        /// </summary>
        private short _hasTempImage = 0; /// <summary>
        /// 땍貫珂雷튥
        /// </summary>
        public short hasTempImage { get { return _hasTempImage; } set { _hasTempImage = value; } }

        /// <summary>
        /// 땍貫諭똥튥
        /// </summary>
        private short _hasBrightBar = 0; /// <summary>
        /// 땍貫諭똥튥
        /// </summary>
        public short hasBrightBar { get { return _hasBrightBar; } set { _hasBrightBar = value; } }

        /// <summary>
        /// 커깃투잒콱
        /// </summary>
        private uint _targetColor = 0; /// <summary>
        /// 커깃투잒콱
        /// </summary>
        public uint targetColor { get { return _targetColor; } set { _targetColor = value; } }

        /// <summary>
        /// 柑깃투잒콱
        /// </summary>
        private uint _sampleColor = 0; /// <summary>
        /// 柑깃투잒콱
        /// </summary>
        public uint sampleColor { get { return _sampleColor; } set { _sampleColor = value; } }

        /// <summary>
        /// 렷朞嶝관柬깃투잒콱
        /// </summary>
        private uint _nonActSampleColor = 0; /// <summary>
        /// 렷朞嶝관柬깃투잒콱
        /// </summary>
        public uint nonActSampleColor { get { return _nonActSampleColor; } set { _nonActSampleColor = value; } }

        /// <summary>
        /// 커깃럇膠頓契
        /// </summary>
        private short _targetPlotRect = 0; /// <summary>
        /// 커깃럇膠頓契
        /// </summary>
        public short targetPlotRect { get { return _targetPlotRect; } set { _targetPlotRect = value; } }

        /// <summary>
        /// 柑깃럇膠頓契
        /// </summary>
        private short _samplePlotRect = 0; /// <summary>
        /// 柑깃럇膠頓契
        /// </summary>
        public short samplePlotRect { get { return _samplePlotRect; } set { _samplePlotRect = value; } }

        /// <summary>
        /// 柑깃럇膠圓契
        /// </summary>
        private short _samplePlotCircle = 0; /// <summary>
        /// 柑깃럇膠圓契
        /// </summary>
        public short samplePlotCircle { get { return _samplePlotCircle; } set { _samplePlotCircle = value; } }

        /// <summary>
        /// 커깃럇膠頓契콱
        /// </summary>
        private uint _targetPlotRectColor = 0; /// <summary>
        /// 커깃럇膠頓契콱
        /// </summary>
        public uint targetPlotRectColor { get { return _targetPlotRectColor; } set { _targetPlotRectColor = value; } }

        /// <summary>
        /// 柑깃럇膠頓契콱
        /// </summary>
        private uint _samplePlotRectColor = 0; /// <summary>
        /// 柑깃럇膠頓契콱
        /// </summary>
        public uint samplePlotRectColor { get { return _samplePlotRectColor; } set { _samplePlotRectColor = value; } }

        /// <summary>
        /// 酪목駱聯柑깃럇膠頓契
        /// </summary>
        private short _sampleNonSelectPlotRect = 0; /// <summary>
        /// 酪목駱聯柑깃럇膠頓契
        /// </summary>
        public short sampleNonSelectPlotRect { get { return _sampleNonSelectPlotRect; } set { _sampleNonSelectPlotRect = value; } }

        /// <summary>
        /// 酪목駱聯柑깃럇膠頓契콱
        /// </summary>
        private uint _sampleNonSelectPlotRectColor = 0; /// <summary>
        /// 酪目駱聯柑깃럇膠頓契콱
        /// </summary>
        public uint sampleNonSelectPlotRectColor { get { return _sampleNonSelectPlotRectColor; } set { _sampleNonSelectPlotRectColor = value; } }

        /// <summary>
        /// 鑒앴鑒俚鞫刻돨鑒俚貫겉
        /// </summary>
        private short _dataNumDisplay = 0; /// <summary>
        /// 鑒앴鑒俚鞫刻돨鑒俚貫겉
        /// </summary>
        public short dataNumDisplay { get { return _dataNumDisplay; } set { _dataNumDisplay = value; } }

        /// <summary>
        /// 鞫刻杰唐鑒앴
        /// </summary>
        private short _allData = 0; /// <summary>
        /// 鞫刻杰唐鑒앴
        /// </summary>
        public short allData { get { return _allData; } set { _allData = value; } }

        /// <summary>
        /// 筠寧鑒俚貫酨튈鑒俚
        /// </summary>
        private short _fstDecimalDigit = 0; /// <summary>
        /// 筠寧鑒俚貫酨튈鑒俚
        /// </summary>
        public short fstDecimalDigit { get { return _fstDecimalDigit; } set { _fstDecimalDigit = value; } }

        /// <summary>
        /// 笠勩鑒俚貫酨튈鑒俚
        /// </summary>
        private short _scdDecimalDigit = 0; /// <summary>
        /// 笠勩鑒俚貫酨튈鑒俚
        /// </summary>
        public short scdDecimalDigit { get { return _scdDecimalDigit; } set { _scdDecimalDigit = value; } }

        /// <summary>
        /// 데3鑒俚貫酨튈鑒俚
        /// </summary>
        private short _trdDecimalDigit = 0; /// <summary>
        /// 데3鑒俚貫酨튈鑒俚
        /// </summary>
        public short trdDecimalDigit { get { return _trdDecimalDigit; } set { _trdDecimalDigit = value; } }

        /// <summary>
        /// 鑒俚瞳
        /// </summary>
        private GraphFont _numberFont = null; /// <summary>
        /// 鑒俚瞳
        /// </summary>
        public GraphFont numberFont { get { return _numberFont; } set { _numberFont = value; } }

        /// <summary>
        /// 鑒俚瞳댕鬼
        /// </summary>
        private int _numberFontSize = 0; /// <summary>
        /// 鑒俚瞳댕鬼
        /// </summary>
        public int numberFontSize { get { return _numberFontSize; } set { _numberFontSize = value; } }

        /// <summary>
        /// 鑒俚콱
        /// </summary>
        private uint _numberColor = 0; /// <summary>
        /// 鑒俚콱
        /// </summary>
        public uint numberColor { get { return _numberColor; } set { _numberColor = value; } }

        /// <summary>
        /// 窟뚤콘瞳
        /// </summary>
        private GraphFont _titleFont = null; /// <summary>
        /// 窟뚤콘瞳
        /// </summary>
        public GraphFont titleFont { get { return _titleFont; } set { _titleFont = value; } }

        /// <summary>
        /// 笠寧轟邯목駕瞳
        /// </summary>
        private GraphFont _fstLabelFont = null; /// <summary>
        /// 笠寧轟邯목駕瞳
        /// </summary>
        public GraphFont fstLabelFont { get { return _fstLabelFont; } set { _fstLabelFont = value; } }

        /// <summary>
        /// 笠勩冷旁목駕瞳
        /// </summary>
        private GraphFont _scdLabelFont = null; /// <summary>
        /// 笠勩冷旁목駕瞳
        /// </summary>
        public GraphFont scdLabelFont { get { return _scdLabelFont; } set { _scdLabelFont = value; } }

        /// <summary>
        /// 데3冷旁목駕瞳
        /// </summary>
        private GraphFont _trdLabelFont = null; /// <summary>
        /// 데3冷旁목駕瞳
        /// </summary>
        public GraphFont trdLabelFont { get { return _trdLabelFont; } set { _trdLabelFont = value; } }

        /// <summary>
        /// 친겼빈뵀뵀
        /// </summary>
        private int _templateNumber = 0; /// <summary>
        /// 친겼빈뵀뵀
        /// </summary>
        public int templateNumber { get { return _templateNumber; } set { _templateNumber = value; } }

        /// <summary>
        /// 窟뚤콘瞳댕鬼
        /// </summary>
        private int _titleFontSize = 0; /// <summary>
        /// 窟뚤콘瞳댕鬼
        /// </summary>
        public int titleFontSize { get { return _titleFontSize; } set { _titleFontSize = value; } }

        /// <summary>
        /// 笠寧콱목駕瞳댕鬼
        /// </summary>
        private int _fstLabelFontSize = 0; /// <summary>
        /// 笠寧콱목駕瞳댕鬼
        /// </summary>
        public int fstLabelFontSize { get { return _fstLabelFontSize; } set { _fstLabelFontSize = value; } }

        /// <summary>
        /// 笠勩콱목駕瞳댕鬼
        /// </summary>
        private int _scdLabelFontSize = 0; /// <summary>
        /// 笠勩콱목駕瞳댕鬼
        /// </summary>
        public int scdLabelFontSize { get { return _scdLabelFontSize; } set { _scdLabelFontSize = value; } }

        /// <summary>
        /// 데3콱목駕瞳댕鬼
        /// </summary>
        private int _trdLabelFontSize = 0; /// <summary>
        /// 데3콱목駕瞳댕鬼
        /// </summary>
        public int trdLabelFontSize { get { return _trdLabelFontSize; } set { _trdLabelFontSize = value; } }

        /// <summary>
        /// 魚륜
        /// </summary>
        private string _propertyCaption = null; /// <summary>
        /// 魚륜
        /// </summary>
        public string propertyCaption { get { return _propertyCaption; } set { _propertyCaption = value; } }

        /// <summary>
        /// 暠친駕
        /// </summary>
        private short _graphMode = 0; /// <summary>
        /// 暠친駕
        /// </summary>
        public short graphMode { get { return _graphMode; } set { _graphMode = value; } }

        /// <summary>
        /// 轟暠깃닸
        /// </summary>
        private short _noneFillBack = 0; /// <summary>
        /// 轟暠깃닸
        /// </summary>
        public short noneFillBack { get { return _noneFillBack; } set { _noneFillBack = value; } }

        /// <summary>
        /// 뺐暠혤堵퉜轟혤堵
        /// </summary>
        private short _noneFillPlotAreaBack = 0; /// <summary>
        /// 뺐暠혤堵퉜轟혤堵
        /// </summary>
        public short noneFillPlotAreaBack { get { return _noneFillPlotAreaBack; } set { _noneFillPlotAreaBack = value; } }

        /// <summary>
        /// 笠寧콱離댐令
        /// </summary>
        private short _showFstAxisTitle = 0; /// <summary>
        /// 笠寧콱離댐令
        /// </summary>
        public short showFstAxisTitle { get { return _showFstAxisTitle; } set { _showFstAxisTitle = value; } }

        /// <summary>
        /// 笠勩콱離댐令
        /// </summary>
        private short _showScdAxisTitle = 0; /// <summary>
        /// 笠勩콱離댐令
        /// </summary>
        public short showScdAxisTitle { get { return _showScdAxisTitle; } set { _showScdAxisTitle = value; } }

        /// <summary>
        /// 데3콱離댐令
        /// </summary>
        private short _showTrdAxisTitle = 0; /// <summary>
        /// 데3콱離댐令
        /// </summary>
        public short showTrdAxisTitle { get { return _showTrdAxisTitle; } set { _showTrdAxisTitle = value; } }

        /// <summary>
        /// 笠寧콱輕邯깃囹
        /// </summary>
        private string _strFstAxisLabel = null; /// <summary>
        /// 笠寧콱輕邯깃囹
        /// </summary>
        public string strFstAxisLabel { get { return _strFstAxisLabel; } set { _strFstAxisLabel = value; } }

        /// <summary>
        /// 笠勩콱輕邯깃囹
        /// </summary>
        private string _strScdAxisLabel = null; /// <summary>
        /// 笠勩콱輕邯깃囹
        /// </summary>
        public string strScdAxisLabel { get { return _strScdAxisLabel; } set { _strScdAxisLabel = value; } }

        /// <summary>
        /// 데3콱輕邯깃囹
        /// </summary>
        private string _strTrdAxisLabel = null; /// <summary>
        /// 데3콱輕邯깃囹
        /// </summary>
        public string strTrdAxisLabel { get { return _strTrdAxisLabel; } set { _strTrdAxisLabel = value; } }

        /// <summary>
        /// 笠寧콱輕邯목駕瞳
        /// </summary>
        private uint _trdItemLabelColor = 0; /// <summary>
        /// 笠寧콱輕邯목駕瞳
        /// </summary>
        public uint trdItemLabelColor { get { return _trdItemLabelColor; } set { _trdItemLabelColor = value; } }

        /// <summary>
        /// Distinction CRMgraph
        /// </summary>
        private DrawOleCrmObj _drawOleCrmObj = null;
        /// <summary>
        /// Distinction CRMgraph
        /// </summary>
        public DrawOleCrmObj drawOleCrmObj { get { return _drawOleCrmObj; } set { _drawOleCrmObj = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorAbsGraph()
        {
            // The five fonts are created here because getColorAbsGraph assigns straight into
            // fields such as ret.numberFont.lfHeight. If any font were left null, the first such
            // assignment would throw NullReferenceException, and the catch block would turn the
            // whole read into a null result.
            numberFont = new GraphFont();
            // The title font is the second font block in the stream, read right after the number
            // font's size and color.
            titleFont = new GraphFont();
            // fstLabelFont, scdLabelFont and trdLabelFont each get their own instance, so the
            // three label font blocks read later never overwrite one another.
            fstLabelFont = new GraphFont();
            scdLabelFont = new GraphFont();
            trdLabelFont = new GraphFont();
        }

        /// <summary>
        /// 눙쓱좁혤)듐샌獨꼴받
        /// </summary>
        /// <param name="mesFileDataStream"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public ColorAbsGraph getColorAbsGraph(BinaryReader mesFileDataStream, int encode)
        {
            // ret is either a fully read object or null. It starts null and is set back to null in
            // the catch block, so callers never receive a half-filled graph.
            ColorAbsGraph ret = null;
            // Only used on the error path. The catch block overwrites it before appending, so this
            // empty starting value never reaches the log.
            string strLogMessage = string.Empty;

            // Resolved through reflection on each call and put in front of the log text, so a
            // failure entry names this reader.
            string methodPath = MethodBase.GetCurrentMethod().Name;

            try
            {
                // A new object is built instead of filling this one, so the instance
                // getColorAbsGraph is called on only acts as the reader and its own properties
                // stay as they were. The constructor also gives ret its five GraphFont objects,
                // which the font reads below depend on.
                ret = new ColorAbsGraph();

                //!--- DrawOleObj ---
                ret.drawOleObj = this.getDrawOleObj(mesFileDataStream);

                // From here on every value is read in a fixed order. BinaryReader decodes
                // little-endian: each ReadInt16 takes 2 bytes, and each ReadSingle or ReadUInt32
                // takes 4. The three 2-byte flags are kept as raw shorts with no range check.
                ret.hasGrid = mesFileDataStream.ReadInt16();
                ret.hasTolerance = mesFileDataStream.ReadInt16();
                ret.hasGraphTitle = mesFileDataStream.ReadInt16();
                // The first item's min, max, major unit and minor unit take 16 bytes. With the
                // three 2-byte flags before them and the 4-byte axis color after them, 6 + 16 + 4
                // = 26 bytes are consumed between the DrawOleObj block and the first label string.
                ret.firstItemMin = mesFileDataStream.ReadSingle();
                ret.firstItemMax = mesFileDataStream.ReadSingle();
                ret.firstItemMajorUnit = mesFileDataStream.ReadSingle();
                ret.firstItemMinorUnit = mesFileDataStream.ReadSingle();
                // Kept as a raw 32-bit value; nothing here converts it to a color type.
                ret.firstItemAxisColor = mesFileDataStream.ReadUInt32();
                // This is the first variable-length read. MesFileData.getStringData decides how
                // many bytes it takes, using the caller's encode code page. Every later field is
                // located only after it, so any disagreement about its length shifts all remaining
                // values.
                ret.firstItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                ret.firstItemLabelColor = mesFileDataStream.ReadUInt32();
                // Four 2-byte values in the same order as the min, max, major and minor values
                // above, 8 bytes in all, stored as read.
                ret.autoFirstItemMin = mesFileDataStream.ReadInt16();
                ret.autoFirstItemMax = mesFileDataStream.ReadInt16();
                ret.autoFirstItemMajorUnit = mesFileDataStream.ReadInt16();
                ret.autoFirstItemMinorUnit = mesFileDataStream.ReadInt16();
                // The second and third items follow as four 4-byte floats, 16 bytes: the second
                // item center, the third item maximum, then the shared major and shared minor
                // unit.
                ret.scdItemCenter = mesFileDataStream.ReadSingle();
                ret.trdItemMax = mesFileDataStream.ReadSingle();
                ret.scdTrdItemMajorUnit = mesFileDataStream.ReadSingle();
                ret.scdTrdItemMinorUnit = mesFileDataStream.ReadSingle();
                // A single 4-byte axis color is read for the second and third items together. The
                // second item label string comes next.
                ret.scdTrdItemAxisColor = mesFileDataStream.ReadUInt32();
                ret.secondItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                ret.scdTrdItemLabelColor = mesFileDataStream.ReadUInt32();
                // Four 2-byte flags for the shared second and third item values, then
                // scdTrdItemRangeMax as a 4-byte float, so this stretch spans 8 + 4 = 12 bytes.
                ret.autoScdTrdItemCenterPt = mesFileDataStream.ReadInt16();
                ret.autoScdTrdItemRangeMax = mesFileDataStream.ReadInt16();
                ret.autoScdTrdItemMajorUnit = mesFileDataStream.ReadInt16();
                ret.autoScdTrdItemMinorUnit = mesFileDataStream.ReadInt16();
                ret.scdTrdItemRangeMax = mesFileDataStream.ReadSingle();
                // The third item label and the graph title are read back to back. The title is
                // read whatever hasGraphTitle holds, so the stream layout does not depend on that
                // flag.
                ret.thirdItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
                ret.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // Five 4-byte colors in a row, 20 bytes, each kept as a raw uint.
                ret.graphTitleColor = mesFileDataStream.ReadUInt32();
                ret.bkColor = mesFileDataStream.ReadUInt32();
                ret.plotAreaColor = mesFileDataStream.ReadUInt32();
                ret.plotAreaFrmColor = mesFileDataStream.ReadUInt32();
                ret.gridColor = mesFileDataStream.ReadUInt32();
                // targetMark, sampleMark and markSize are 4-byte Int32 values, while dataMarkSize
                // is a 2-byte Int16. The widths must stay as they are, because changing a read
                // type changes how many bytes it consumes and misaligns everything after it.
                ret.targetMark = mesFileDataStream.ReadInt32();
                ret.sampleMark = mesFileDataStream.ReadInt32();
                ret.markSize = mesFileDataStream.ReadInt32();
                ret.dataMarkSize = mesFileDataStream.ReadInt16();
                // Two more 2-byte values; with dataMarkSize this group spans 6 bytes.
                ret.hasTempImage = mesFileDataStream.ReadInt16();
                ret.hasBrightBar = mesFileDataStream.ReadInt16();
                // Three 4-byte colors, 12 bytes.
                ret.targetColor = mesFileDataStream.ReadUInt32();
                ret.sampleColor = mesFileDataStream.ReadUInt32();
                ret.nonActSampleColor = mesFileDataStream.ReadUInt32();
                // Three 2-byte values, then two 4-byte colors: 6 + 8 = 14 bytes.
                ret.targetPlotRect = mesFileDataStream.ReadInt16();
                ret.samplePlotRect = mesFileDataStream.ReadInt16();
                ret.samplePlotCircle = mesFileDataStream.ReadInt16();
                ret.targetPlotRectColor = mesFileDataStream.ReadUInt32();
                ret.samplePlotRectColor = mesFileDataStream.ReadUInt32();
                // Here a 2-byte value and its 4-byte color alternate instead of being grouped by
                // type, so this pair spans 6 bytes.
                ret.sampleNonSelectPlotRect = mesFileDataStream.ReadInt16();
                ret.sampleNonSelectPlotRectColor = mesFileDataStream.ReadUInt32();
                // Five 2-byte values, 10 bytes, close the fixed-width settings before the first
                // font block.
                ret.dataNumDisplay = mesFileDataStream.ReadInt16();
                ret.allData = mesFileDataStream.ReadInt16();
                ret.fstDecimalDigit = mesFileDataStream.ReadInt16();
                ret.scdDecimalDigit = mesFileDataStream.ReadInt16();
                ret.trdDecimalDigit = mesFileDataStream.ReadInt16();
                // Each font block follows the field order of the Win32 LOGFONT structure. Five
                // 4-byte ints (height, width, escapement, orientation, weight) and eight single
                // bytes make a 28-byte fixed part, followed by FIfFaceNameLength bytes of face
                // name.
                ret.numberFont.lfHeight = mesFileDataStream.ReadInt32();
                ret.numberFont.lfWidth = mesFileDataStream.ReadInt32();
                ret.numberFont.lfEscapement = mesFileDataStream.ReadInt32();
                ret.numberFont.lfOrientation = mesFileDataStream.ReadInt32();
                ret.numberFont.lfWeight = mesFileDataStream.ReadInt32();
                // ReadByte consumes exactly one byte per field, so the eight values from italic to
                // pitch-and-family take 8 bytes.
                ret.numberFont.lfItalic = mesFileDataStream.ReadByte();
                ret.numberFont.lfUnderline = mesFileDataStream.ReadByte();
                ret.numberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                ret.numberFont.lfCharSet = mesFileDataStream.ReadByte();
                ret.numberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                ret.numberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                ret.numberFont.lfQuality = mesFileDataStream.ReadByte();
                ret.numberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // ReadBytes asks for FIfFaceNameLength bytes and returns fewer, without throwing,
                // only at end of stream. GetString decodes every byte it receives, so any padding
                // after the name stays in lfFaceName. Encoding.GetEncoding throws for a code page
                // it does not support, which sends control to the catch block.
                ret.numberFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Only the number font has its size and color stored right after its block. The
                // title and label font sizes are read later as one group, after all five font
                // blocks.
                ret.numberFontSize = mesFileDataStream.ReadInt32();
                ret.numberColor = mesFileDataStream.ReadUInt32();
                // The title font block has the same 28-byte fixed part and face name as the number
                // font. No size or color follows it directly.
                ret.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                ret.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                ret.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                ret.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                ret.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                ret.titleFont.lfItalic = mesFileDataStream.ReadByte();
                ret.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                ret.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                ret.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                ret.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                ret.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                ret.titleFont.lfQuality = mesFileDataStream.ReadByte();
                ret.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Decoded the same way as the number font face name, with the caller's encode.
                ret.titleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // The three label font blocks follow back to back in first, second, third order,
                // each filling the GraphFont the constructor made for it.
                ret.fstLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                ret.fstLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                ret.fstLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                ret.fstLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                ret.fstLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                ret.fstLabelFont.lfItalic = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfQuality = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                ret.fstLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Second label font block, with the same layout and byte count as the first.
                ret.scdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                ret.scdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                ret.scdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                ret.scdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                ret.scdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                ret.scdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                ret.scdLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Third label font block, the last of the five. After its face name the stream
                // returns to plain integers.
                ret.trdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                ret.trdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                ret.trdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                ret.trdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                ret.trdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                ret.trdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                ret.trdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Same face-name decode as the other four blocks; if the stream ends early,
                // ReadBytes returns a short array instead of throwing, and the next ReadInt32 is
                // where EndOfStreamException would surface.
                ret.trdLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Five 4-byte ints, 20 bytes: the template number, then the title, first, second
                // and third label font sizes. The sizes follow the order of the font blocks above,
                // without the number font, whose size was read earlier.
                ret.templateNumber = mesFileDataStream.ReadInt32();
                ret.titleFontSize = mesFileDataStream.ReadInt32();
                ret.fstLabelFontSize = mesFileDataStream.ReadInt32();
                ret.scdLabelFontSize = mesFileDataStream.ReadInt32();
                ret.trdLabelFontSize = mesFileDataStream.ReadInt32();
                // Another variable-length string, so everything after it is again placed by how
                // many bytes getStringData consumed.
                ret.propertyCaption = MesFileData.getStringData(mesFileDataStream, encode);
                // Six 2-byte values, 12 bytes. The last three are stored as read and do not decide
                // whether the axis label strings that follow are read.
                ret.graphMode = mesFileDataStream.ReadInt16();
                ret.noneFillBack = mesFileDataStream.ReadInt16();
                ret.noneFillPlotAreaBack = mesFileDataStream.ReadInt16();
                ret.showFstAxisTitle = mesFileDataStream.ReadInt16();
                ret.showScdAxisTitle = mesFileDataStream.ReadInt16();
                ret.showTrdAxisTitle = mesFileDataStream.ReadInt16();
                // The three axis label strings are read in first, second, third order with the
                // same encode as the other strings, whatever the show flags above hold.
                ret.strFstAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);
                ret.strScdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);
                ret.strTrdAxisLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // The last plain value before the trailing block: one 4-byte value.
                ret.trdItemLabelColor = mesFileDataStream.ReadUInt32();
                // The new DrawOleCrmObj only serves as the object to call getDrawOleCrmObj on. The
                // variable is then replaced by what that method returns, which reads the final
                // block from the current stream position.
                DrawOleCrmObj drawOleCrmObj = new DrawOleCrmObj();
                drawOleCrmObj = drawOleCrmObj.getDrawOleCrmObj(mesFileDataStream);
                // The reader stops after this block, so anything that follows in the stream is
                // left for the caller to read.
                ret.drawOleCrmObj = drawOleCrmObj;
            }
            catch (Exception ex)
            {
                //!--- 稜,댄轎劤藤땍
                strLogMessage = Properties.Resources.Resources_i18n_0009;
                // The log text is built from the localized resource text, a fixed tag, the
                // exception message, a second tag, the stack trace and a newline, in that order.
                strLogMessage += "[Rrrpr]";
                strLogMessage += ex.Message;
                strLogMessage += "[Ssstst]";
                strLogMessage += ex.StackTrace;
                strLogMessage += Environment.NewLine;
                // The entry starts with "ERR_EXCEPT" followed by the method name. The two resource
                // paths and the numeric argument are passed to TheLogger as given.
                TheLogger.Error("ERR_EXCEPT" + methodPath + strLogMessage, Properties.Resources.ErrorLogPath, Properties.Resources.WithMacPath, 986);
                // Discards the partly filled object. A read that fails part way, for example with
                // an EndOfStreamException from a truncated record, therefore yields null rather
                // than a graph whose later fields still hold their zero or null defaults.
                ret = null;
            }

            // No exception escapes this method: it returns the fully read graph or null. Callers
            // must test for null, and they cannot tell from the result how far into the stream the
            // failed read got.
            return ret;
        }
    }
}
