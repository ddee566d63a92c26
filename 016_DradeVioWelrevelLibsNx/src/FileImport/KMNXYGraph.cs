/*
 * Reads one graph object from a binary stream into a KMNXYGraph, which holds the parsed settings
 * in plain fields behind get/set properties. getKMNXYGraph first reads a base record through
 * getDrawOleObj. It then reads a long fixed sequence of 16-bit, 32-bit, float and single-byte
 * values, strings through MesFileData.getStringData, and five font blocks. Last, it passes the
 * same reader to DrawOleCrm2Obj and DrawOleCrmNObj for two nested records. Every read advances the
 * one shared BinaryReader, so the order of the assignments is the file layout, and any exception
 * is logged and turns the result into null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	/// <summary>
	/// Inherits from DrawOleObj, and from it or its bases takes getDrawOleObj and
	/// FIfFaceNameLength, both used in the parse below; the base record read from the stream is
	/// stored in the separate drawOleObj field.
	/// </summary>
	public class KMNXYGraph : DrawOleObj
	{
		/// <summary>
		/// Holds the base record returned by getDrawOleObj at the start of the parse; it stays null
		/// on any instance that getKMNXYGraph has not filled.
		/// </summary>
		private DrawOleObj _drawOleObj;

		/// <summary>
		/// Flag-like members such as this one are kept as the raw 16-bit values that ReadInt16
		/// returns; nothing here converts them to bool or checks their range.
		/// </summary>
		private short _hasGrid;

		private short _hasGraphTitle;

		/// <summary>
		/// First-axis range and tick spacing are each read as a 4-byte single-precision float, in
		/// the order min, max, major unit, minor unit.
		/// </summary>
		private float _firstItemMin;

		private float _firstItemMax;

		private float _firstItemMajorUnit;

		private float _firstItemMinorUnit;

		/// <summary>
		/// Colors throughout the class are 32-bit ints taken as-is from the stream, with no
		/// unpacking into components here.
		/// </summary>
		private int _firstItemAxisColor;

		/// <summary>
		/// Decoded by MesFileData.getStringData with the caller's encode value; in the stream it
		/// sits between the axis color and the label color.
		/// </summary>
		private string _firstItemLabel;

		private int _firstItemLabelColor;

		/// <summary>
		/// The four auto values for the first axis are read as a run of four 16-bit values straight
		/// after the label color.
		/// </summary>
		private short _autoFirstItemMin;

		private short _autoFirstItemMax;

		private short _autoFirstItemMajorUnit;

		private short _autoFirstItemMinorUnit;

		/// <summary>
		/// Second-axis members mirror the first axis in type and order: four floats, an axis color,
		/// a label string, a label color, then four 16-bit auto values.
		/// </summary>
		private float _secondItemMin;

		private float _secondItemMax;

		private float _secondItemMajorUnit;

		private float _secondItemMinorUnit;

		private int _secondItemAxisColor;

		private string _secondItemLabel;

		private int _secondItemLabelColor;

		private short _autoSecondItemMin;

		private short _autoSecondItemMax;

		private short _autoSecondItemMajorUnit;

		private short _autoSecondItemMinorUnit;

		/// <summary>
		/// The title string is read right after the second axis's auto values, and its color
		/// straight after it.
		/// </summary>
		private string _graphTitle;

		private int _graphTitleColor;

		private int _bkColor;

		private int _plotAreaColor;

		private int _plotAreaFrmColor;

		private int _gridColor;

		private int _markSize;

		private short _hasTempImage;

		private short _hasBrightBar;

		private int _targetColor;

		private int _sampleColor;

		private int _nonActColor;

		private int _toleranceColor;

		/// <summary>
		/// Read as a 16-bit value just before propertyCaption, the fourth string in the stream.
		/// </summary>
		private short _allData;

		private string _propertyCaption;

		/// <summary>
		/// These three 16-bit values sit between propertyCaption and the group 1 block.
		/// </summary>
		private short _graphMode;

		private short _fstDecimalDigit;

		private short _scdTrdDecimalDigit;

		/// <summary>
		/// Members ending in 1 and 2 form two parallel groups that are read in separate places.
		/// Group 2 starts only after templateNumber and the label font sizes. It also places its
		/// sampleNonSelectPlotRect pair after its number font rather than before it.
		/// </summary>
		private short _noneFillBack1;

		private short _noneFillPlotAreaBack1;

		private int _targetMark1;

		private int _sampleMark1;

		private short _dataMarkSize1;

		private short _targetPlotRect1;

		private short _samplePlotRect1;

		private short _samplePlotCircle1;

		private int _targetPlotRectColor1;

		private int _samplePlotRectColor1;

		private short _dataNumDisplay1;

		private short _sampleNonSelectPlotRect1;

		private int _sampleNonSelectPlotRectColor1;

		/// <summary>
		/// Number font for group 1; the constructor creates it so that the parse can write its
		/// members directly.
		/// </summary>
		private GraphFont _numberFont1;

		private int _numberFontSize1;

		private int _numberColor1;

		private GraphFont _titleFont;

		private GraphFont _fstLabelFont;

		private GraphFont _scdLabelFont;

		/// <summary>
		/// Read between the scdLabelFont block and the run of font sizes.
		/// </summary>
		private int _templateNumber;

		/// <summary>
		/// Sizes for the title font and both label fonts, plus trdLabelFontSize, which has no
		/// GraphFont of its own, are read together after all three fonts rather than beside each
		/// font.
		/// </summary>
		private int _titleFontSize;

		private int _fstLabelFontSize;

		private int _scdLabelFontSize;

		private int _trdLabelFontSize;

		private short _noneFillBack2;

		private short _noneFillPlotAreaBack2;

		private int _targetMark2;

		private int _sampleMark2;

		private short _dataMarkSize2;

		private short _targetPlotRect2;

		private short _samplePlotRect2;

		private short _samplePlotCircle2;

		private int _targetPlotRectColor2;

		private int _samplePlotRectColor2;

		private short _dataNumDisplay2;

		private GraphFont _numberFont2;

		private int _numberFontSize2;

		private int _numberColor2;

		private short _sampleNonSelectPlotRect2;

		private int _sampleNonSelectPlotRectColor2;

		/// <summary>
		/// Backing fields for the mBShow and mStr properties; the property names differ from these
		/// field names, so search for both when tracing a value.
		/// </summary>
		private short _showFstAxisTitle;

		private short _showScdAxisTitle;

		private string _fstTagName;

		private string _scdTagName;

		/// <summary>
		/// The two nested records are the last things read; each is produced by its own type's
		/// reader method.
		/// </summary>
		private DrawOleCrm2Obj _drawOleCrm2Obj;

		private DrawOleCrmNObj _drawOleCrmNObj;

		public DrawOleObj drawOleObj
		{
			get
			{
				return _drawOleObj;
			}
			set
			{
				_drawOleObj = value;
			}
		}

		public short hasGrid
		{
			get
			{
				return _hasGrid;
			}
			set
			{
				_hasGrid = value;
			}
		}

		public short hasGraphTitle
		{
			get
			{
				return _hasGraphTitle;
			}
			set
			{
				_hasGraphTitle = value;
			}
		}

		public float firstItemMin
		{
			get
			{
				return _firstItemMin;
			}
			set
			{
				_firstItemMin = value;
			}
		}

		public float firstItemMax
		{
			get
			{
				return _firstItemMax;
			}
			set
			{
				_firstItemMax = value;
			}
		}

		public float firstItemMajorUnit
		{
			get
			{
				return _firstItemMajorUnit;
			}
			set
			{
				_firstItemMajorUnit = value;
			}
		}

		public float firstItemMinorUnit
		{
			get
			{
				return _firstItemMinorUnit;
			}
			set
			{
				_firstItemMinorUnit = value;
			}
		}

		public int firstItemAxisColor
		{
			get
			{
				return _firstItemAxisColor;
			}
			set
			{
				_firstItemAxisColor = value;
			}
		}

		public string firstItemLabel
		{
			get
			{
				return _firstItemLabel;
			}
			set
			{
				_firstItemLabel = value;
			}
		}

		public int firstItemLabelColor
		{
			get
			{
				return _firstItemLabelColor;
			}
			set
			{
				_firstItemLabelColor = value;
			}
		}

		public short autoFirstItemMin
		{
			get
			{
				return _autoFirstItemMin;
			}
			set
			{
				_autoFirstItemMin = value;
			}
		}

		public short autoFirstItemMax
		{
			get
			{
				return _autoFirstItemMax;
			}
			set
			{
				_autoFirstItemMax = value;
			}
		}

		public short autoFirstItemMajorUnit
		{
			get
			{
				return _autoFirstItemMajorUnit;
			}
			set
			{
				_autoFirstItemMajorUnit = value;
			}
		}

		public short autoFirstItemMinorUnit
		{
			get
			{
				return _autoFirstItemMinorUnit;
			}
			set
			{
				_autoFirstItemMinorUnit = value;
			}
		}

		public float secondItemMin
		{
			get
			{
				return _secondItemMin;
			}
			set
			{
				_secondItemMin = value;
			}
		}

		public float secondItemMax
		{
			get
			{
				return _secondItemMax;
			}
			set
			{
				_secondItemMax = value;
			}
		}

		public float secondItemMajorUnit
		{
			get
			{
				return _secondItemMajorUnit;
			}
			set
			{
				_secondItemMajorUnit = value;
			}
		}

		public float secondItemMinorUnit
		{
			get
			{
				return _secondItemMinorUnit;
			}
			set
			{
				_secondItemMinorUnit = value;
			}
		}

		public int secondItemAxisColor
		{
			get
			{
				return _secondItemAxisColor;
			}
			set
			{
				_secondItemAxisColor = value;
			}
		}

		public string secondItemLabel
		{
			get
			{
				return _secondItemLabel;
			}
			set
			{
				_secondItemLabel = value;
			}
		}

		public int secondItemLabelColor
		{
			get
			{
				return _secondItemLabelColor;
			}
			set
			{
				_secondItemLabelColor = value;
			}
		}

		public short autoSecondItemMin
		{
			get
			{
				return _autoSecondItemMin;
			}
			set
			{
				_autoSecondItemMin = value;
			}
		}

		public short autoSecondItemMax
		{
			get
			{
				return _autoSecondItemMax;
			}
			set
			{
				_autoSecondItemMax = value;
			}
		}

		public short autoSecondItemMajorUnit
		{
			get
			{
				return _autoSecondItemMajorUnit;
			}
			set
			{
				_autoSecondItemMajorUnit = value;
			}
		}

		public short autoSecondItemMinorUnit
		{
			get
			{
				return _autoSecondItemMinorUnit;
			}
			set
			{
				_autoSecondItemMinorUnit = value;
			}
		}

		public string graphTitle
		{
			get
			{
				return _graphTitle;
			}
			set
			{
				_graphTitle = value;
			}
		}

		public int graphTitleColor
		{
			get
			{
				return _graphTitleColor;
			}
			set
			{
				_graphTitleColor = value;
			}
		}

		public int bkColor
		{
			get
			{
				return _bkColor;
			}
			set
			{
				_bkColor = value;
			}
		}

		public int plotAreaColor
		{
			get
			{
				return _plotAreaColor;
			}
			set
			{
				_plotAreaColor = value;
			}
		}

		public int plotAreaFrmColor
		{
			get
			{
				return _plotAreaFrmColor;
			}
			set
			{
				_plotAreaFrmColor = value;
			}
		}

		public int gridColor
		{
			get
			{
				return _gridColor;
			}
			set
			{
				_gridColor = value;
			}
		}

		public int markSize
		{
			get
			{
				return _markSize;
			}
			set
			{
				_markSize = value;
			}
		}

		public short hasTempImage
		{
			get
			{
				return _hasTempImage;
			}
			set
			{
				_hasTempImage = value;
			}
		}

		public short hasBrightBar
		{
			get
			{
				return _hasBrightBar;
			}
			set
			{
				_hasBrightBar = value;
			}
		}

		public int targetColor
		{
			get
			{
				return _targetColor;
			}
			set
			{
				_targetColor = value;
			}
		}

		public int sampleColor
		{
			get
			{
				return _sampleColor;
			}
			set
			{
				_sampleColor = value;
			}
		}

		public int nonActColor
		{
			get
			{
				return _nonActColor;
			}
			set
			{
				_nonActColor = value;
			}
		}

		public int toleranceColor
		{
			get
			{
				return _toleranceColor;
			}
			set
			{
				_toleranceColor = value;
			}
		}

		public short allData
		{
			get
			{
				return _allData;
			}
			set
			{
				_allData = value;
			}
		}

		public string propertyCaption
		{
			get
			{
				return _propertyCaption;
			}
			set
			{
				_propertyCaption = value;
			}
		}

		public short graphMode
		{
			get
			{
				return _graphMode;
			}
			set
			{
				_graphMode = value;
			}
		}

		public short fstDecimalDigit
		{
			get
			{
				return _fstDecimalDigit;
			}
			set
			{
				_fstDecimalDigit = value;
			}
		}

		public short scdTrdDecimalDigit
		{
			get
			{
				return _scdTrdDecimalDigit;
			}
			set
			{
				_scdTrdDecimalDigit = value;
			}
		}

		public short noneFillBack1
		{
			get
			{
				return _noneFillBack1;
			}
			set
			{
				_noneFillBack1 = value;
			}
		}

		public short noneFillPlotAreaBack1
		{
			get
			{
				return _noneFillPlotAreaBack1;
			}
			set
			{
				_noneFillPlotAreaBack1 = value;
			}
		}

		public int targetMark1
		{
			get
			{
				return _targetMark1;
			}
			set
			{
				_targetMark1 = value;
			}
		}

		public int sampleMark1
		{
			get
			{
				return _sampleMark1;
			}
			set
			{
				_sampleMark1 = value;
			}
		}

		public short DataMarkSize1
		{
			get
			{
				return _dataMarkSize1;
			}
			set
			{
				_dataMarkSize1 = value;
			}
		}

		public short TargetPlotRect1
		{
			get
			{
				return _targetPlotRect1;
			}
			set
			{
				_targetPlotRect1 = value;
			}
		}

		public short SamplePlotRect1
		{
			get
			{
				return _samplePlotRect1;
			}
			set
			{
				_samplePlotRect1 = value;
			}
		}

		public short SamplePlotCircle1
		{
			get
			{
				return _samplePlotCircle1;
			}
			set
			{
				_samplePlotCircle1 = value;
			}
		}

		public int targetPlotRectColor1
		{
			get
			{
				return _targetPlotRectColor1;
			}
			set
			{
				_targetPlotRectColor1 = value;
			}
		}

		public int samplePlotRectColor1
		{
			get
			{
				return _samplePlotRectColor1;
			}
			set
			{
				_samplePlotRectColor1 = value;
			}
		}

		public short dataNumDisplay1
		{
			get
			{
				return _dataNumDisplay1;
			}
			set
			{
				_dataNumDisplay1 = value;
			}
		}

		public short sampleNonSelectPlotRect1
		{
			get
			{
				return _sampleNonSelectPlotRect1;
			}
			set
			{
				_sampleNonSelectPlotRect1 = value;
			}
		}

		public int sampleNonSelectPlotRectColor1
		{
			get
			{
				return _sampleNonSelectPlotRectColor1;
			}
			set
			{
				_sampleNonSelectPlotRectColor1 = value;
			}
		}

		public GraphFont numberFont1
		{
			get
			{
				return _numberFont1;
			}
			set
			{
				_numberFont1 = value;
			}
		}

		public int numberFontSize1
		{
			get
			{
				return _numberFontSize1;
			}
			set
			{
				_numberFontSize1 = value;
			}
		}

		public int numberColor1
		{
			get
			{
				return _numberColor1;
			}
			set
			{
				_numberColor1 = value;
			}
		}

		public GraphFont titleFont
		{
			get
			{
				return _titleFont;
			}
			set
			{
				_titleFont = value;
			}
		}

		public GraphFont fstLabelFont
		{
			get
			{
				return _fstLabelFont;
			}
			set
			{
				_fstLabelFont = value;
			}
		}

		public GraphFont scdLabelFont
		{
			get
			{
				return _scdLabelFont;
			}
			set
			{
				_scdLabelFont = value;
			}
		}

		public int templateNumber
		{
			get
			{
				return _templateNumber;
			}
			set
			{
				_templateNumber = value;
			}
		}

		public int titleFontSize
		{
			get
			{
				return _titleFontSize;
			}
			set
			{
				_titleFontSize = value;
			}
		}

		public int fstLabelFontSize
		{
			get
			{
				return _fstLabelFontSize;
			}
			set
			{
				_fstLabelFontSize = value;
			}
		}

		public int scdLabelFontSize
		{
			get
			{
				return _scdLabelFontSize;
			}
			set
			{
				_scdLabelFontSize = value;
			}
		}

		public int trdLabelFontSize
		{
			get
			{
				return _trdLabelFontSize;
			}
			set
			{
				_trdLabelFontSize = value;
			}
		}

		public short noneFillBack2
		{
			get
			{
				return _noneFillBack2;
			}
			set
			{
				_noneFillBack2 = value;
			}
		}

		public short noneFillPlotAreaBack2
		{
			get
			{
				return _noneFillPlotAreaBack2;
			}
			set
			{
				_noneFillPlotAreaBack2 = value;
			}
		}

		public int targetMark2
		{
			get
			{
				return _targetMark2;
			}
			set
			{
				_targetMark2 = value;
			}
		}

		public int sampleMark2
		{
			get
			{
				return _sampleMark2;
			}
			set
			{
				_sampleMark2 = value;
			}
		}

		public short DataMarkSize2
		{
			get
			{
				return _dataMarkSize2;
			}
			set
			{
				_dataMarkSize2 = value;
			}
		}

		public short TargetPlotRect2
		{
			get
			{
				return _targetPlotRect2;
			}
			set
			{
				_targetPlotRect2 = value;
			}
		}

		public short SamplePlotRect2
		{
			get
			{
				return _samplePlotRect2;
			}
			set
			{
				_samplePlotRect2 = value;
			}
		}

		public short SamplePlotCircle2
		{
			get
			{
				return _samplePlotCircle2;
			}
			set
			{
				_samplePlotCircle2 = value;
			}
		}

		public int targetPlotRectColor2
		{
			get
			{
				return _targetPlotRectColor2;
			}
			set
			{
				_targetPlotRectColor2 = value;
			}
		}

		public int samplePlotRectColor2
		{
			get
			{
				return _samplePlotRectColor2;
			}
			set
			{
				_samplePlotRectColor2 = value;
			}
		}

		public short dataNumDisplay2
		{
			get
			{
				return _dataNumDisplay2;
			}
			set
			{
				_dataNumDisplay2 = value;
			}
		}

		public GraphFont numberFont2
		{
			get
			{
				return _numberFont2;
			}
			set
			{
				_numberFont2 = value;
			}
		}

		public int numberFontSize2
		{
			get
			{
				return _numberFontSize2;
			}
			set
			{
				_numberFontSize2 = value;
			}
		}

		public int numberColor2
		{
			get
			{
				return _numberColor2;
			}
			set
			{
				_numberColor2 = value;
			}
		}

		public short sampleNonSelectPlotRect2
		{
			get
			{
				return _sampleNonSelectPlotRect2;
			}
			set
			{
				_sampleNonSelectPlotRect2 = value;
			}
		}

		public int sampleNonSelectPlotRectColor2
		{
			get
			{
				return _sampleNonSelectPlotRectColor2;
			}
			set
			{
				_sampleNonSelectPlotRectColor2 = value;
			}
		}

		/// <summary>
		/// Exposes _showFstAxisTitle under a name of a different shape from the field.
		/// </summary>
		public short mBShowFstAxisTitle
		{
			get
			{
				return _showFstAxisTitle;
			}
			set
			{
				_showFstAxisTitle = value;
			}
		}

		public short mBShowScdAxisTitle
		{
			get
			{
				return _showScdAxisTitle;
			}
			set
			{
				_showScdAxisTitle = value;
			}
		}

		/// <summary>
		/// Exposes _fstTagName; the value is filled from the second-to-last string in the stream.
		/// </summary>
		public string mStrFstTagName
		{
			get
			{
				return _fstTagName;
			}
			set
			{
				_fstTagName = value;
			}
		}

		public string mStrScdTagName
		{
			get
			{
				return _scdTagName;
			}
			set
			{
				_scdTagName = value;
			}
		}

		/// <summary>
		/// The property has the same name as its type, so C# resolves DrawOleCrm2Obj to the type or
		/// the property by context; in getKMNXYGraph the type is used to construct the reader and
		/// the property to store the result.
		/// </summary>
		public DrawOleCrm2Obj DrawOleCrm2Obj
		{
			get
			{
				return _drawOleCrm2Obj;
			}
			set
			{
				_drawOleCrm2Obj = value;
			}
		}

		/// <summary>
		/// Same name-equals-type pattern as the property above, for the final nested record.
		/// </summary>
		public DrawOleCrmNObj DrawOleCrmNObj
		{
			get
			{
				return _drawOleCrmNObj;
			}
			set
			{
				_drawOleCrmNObj = value;
			}
		}

		/// <summary>
		/// Creates all five GraphFont holders up front, because getKMNXYGraph writes into their
		/// members (numberFont1.lfHeight and so on) rather than replacing them. Since those member
		/// writes through a property compile, GraphFont is a reference type. A missing instance
		/// would therefore throw NullReferenceException and end the parse with null.
		/// </summary>
		public KMNXYGraph()
		{
			numberFont1 = new GraphFont();
			titleFont = new GraphFont();
			fstLabelFont = new GraphFont();
			scdLabelFont = new GraphFont();
			numberFont2 = new GraphFont();
		}

		/// <summary>
		/// Builds a new KMNXYGraph from the reader's current position and returns it. The instance
		/// this is called on is used only to call getDrawOleObj and to supply FIfFaceNameLength;
		/// none of its own properties are assigned by the statements below. encode is a code page
		/// number passed to Encoding.GetEncoding and to MesFileData.getStringData. On success the
		/// reader ends just past the last nested record; on failure the method logs and returns
		/// null.
		/// </summary>
		public KMNXYGraph getKMNXYGraph(BinaryReader mesFileDataStream, int encode)
		{
			// Starts as null so that the return value is null whenever the try block fails, even
			// before construction.
			KMNXYGraph kMNXYGraph = null;
			// Stays empty unless the catch block builds the error detail into it.
			string text = string.Empty;
			// Reflection gives this method's own name, getKMNXYGraph, which is used only in the
			// log message.
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				// A fresh instance is needed here because the constructor is what creates the five
				// GraphFont objects the font reads write into.
				kMNXYGraph = new KMNXYGraph();
				// The base record must be read first, because every later read assumes the reader
				// is positioned just past it.
				kMNXYGraph.drawOleObj = getDrawOleObj(mesFileDataStream);
				// From here on, each Read call consumes a fixed width in little-endian order:
				// ReadInt16 takes 2 bytes, ReadInt32 and ReadSingle take 4, and ReadByte takes 1.
				// For example, hasGrid, hasGraphTitle, the four first-axis floats and the axis
				// color together take 2+2+16+4 = 24 bytes before the first label string.
				kMNXYGraph.hasGrid = mesFileDataStream.ReadInt16();
				kMNXYGraph.hasGraphTitle = mesFileDataStream.ReadInt16();
				kMNXYGraph.firstItemMin = mesFileDataStream.ReadSingle();
				kMNXYGraph.firstItemMax = mesFileDataStream.ReadSingle();
				kMNXYGraph.firstItemMajorUnit = mesFileDataStream.ReadSingle();
				kMNXYGraph.firstItemMinorUnit = mesFileDataStream.ReadSingle();
				kMNXYGraph.firstItemAxisColor = mesFileDataStream.ReadInt32();
				// How many bytes this string consumes is decided inside MesFileData.getStringData,
				// so the offsets of all later fields depend on it.
				kMNXYGraph.firstItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
				kMNXYGraph.firstItemLabelColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.autoFirstItemMin = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoFirstItemMax = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoFirstItemMajorUnit = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoFirstItemMinorUnit = mesFileDataStream.ReadInt16();
				// The second-axis block repeats the first-axis sequence exactly, so a change to
				// one layout does not carry over to the other unless both are edited.
				kMNXYGraph.secondItemMin = mesFileDataStream.ReadSingle();
				kMNXYGraph.secondItemMax = mesFileDataStream.ReadSingle();
				kMNXYGraph.secondItemMajorUnit = mesFileDataStream.ReadSingle();
				kMNXYGraph.secondItemMinorUnit = mesFileDataStream.ReadSingle();
				kMNXYGraph.secondItemAxisColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.secondItemLabel = MesFileData.getStringData(mesFileDataStream, encode);
				kMNXYGraph.secondItemLabelColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.autoSecondItemMin = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoSecondItemMax = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoSecondItemMajorUnit = mesFileDataStream.ReadInt16();
				kMNXYGraph.autoSecondItemMinorUnit = mesFileDataStream.ReadInt16();
				// The graph title string and its color precede the background, plot-area, frame
				// and grid colors, which are read in that fixed order.
				kMNXYGraph.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
				kMNXYGraph.graphTitleColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.bkColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.plotAreaColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.plotAreaFrmColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.gridColor = mesFileDataStream.ReadInt32();
				// markSize is read as a 32-bit int, while the later DataMarkSize1 and
				// DataMarkSize2 are read as 16-bit values.
				kMNXYGraph.markSize = mesFileDataStream.ReadInt32();
				kMNXYGraph.hasTempImage = mesFileDataStream.ReadInt16();
				kMNXYGraph.hasBrightBar = mesFileDataStream.ReadInt16();
				kMNXYGraph.targetColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.sampleColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.nonActColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.toleranceColor = mesFileDataStream.ReadInt32();
				kMNXYGraph.allData = mesFileDataStream.ReadInt16();
				// The fourth string in the stream; it separates allData from the graphMode and
				// decimal digit values.
				kMNXYGraph.propertyCaption = MesFileData.getStringData(mesFileDataStream, encode);
				kMNXYGraph.graphMode = mesFileDataStream.ReadInt16();
				kMNXYGraph.fstDecimalDigit = mesFileDataStream.ReadInt16();
				kMNXYGraph.scdTrdDecimalDigit = mesFileDataStream.ReadInt16();
				// The group 1 block starts here and runs until numberColor1.
				kMNXYGraph.noneFillBack1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.noneFillPlotAreaBack1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.targetMark1 = mesFileDataStream.ReadInt32();
				kMNXYGraph.sampleMark1 = mesFileDataStream.ReadInt32();
				kMNXYGraph.DataMarkSize1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.TargetPlotRect1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.SamplePlotRect1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.SamplePlotCircle1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.targetPlotRectColor1 = mesFileDataStream.ReadInt32();
				kMNXYGraph.samplePlotRectColor1 = mesFileDataStream.ReadInt32();
				kMNXYGraph.dataNumDisplay1 = mesFileDataStream.ReadInt16();
				// In group 1, this pair comes before numberFont1; in group 2, the matching pair
				// comes after the number font, size and color.
				kMNXYGraph.sampleNonSelectPlotRect1 = mesFileDataStream.ReadInt16();
				kMNXYGraph.sampleNonSelectPlotRectColor1 = mesFileDataStream.ReadInt32();
				// Each font block reads five 32-bit ints, then eight single bytes, then
				// FIfFaceNameLength raw bytes for the face name. One block therefore spans 20+8 =
				// 28 bytes plus FIfFaceNameLength. The lf member names and their order match the
				// Win32 LOGFONT structure.
				kMNXYGraph.numberFont1.lfHeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont1.lfWidth = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont1.lfEscapement = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont1.lfOrientation = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont1.lfWeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont1.lfItalic = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfUnderline = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfStrikeOut = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfCharSet = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfOutPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfClipPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfQuality = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont1.lfPitchAndFamily = mesFileDataStream.ReadByte();
				// The face name is a fixed-width byte field, and GetString decodes all of it, so
				// any zero padding after the name stays in the string as '\0' characters; nothing
				// here trims it. Encoding.GetEncoding is called again for every face name.
				kMNXYGraph.numberFont1.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
				// Group 1's size and color come straight after its font, unlike the title and
				// label fonts, whose sizes are read only after all three of those fonts.
				kMNXYGraph.numberFontSize1 = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberColor1 = mesFileDataStream.ReadInt32();
				// The title font and the first and second label fonts follow back to back with no
				// fields in between.
				kMNXYGraph.titleFont.lfHeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFont.lfWidth = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFont.lfWeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFont.lfItalic = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfUnderline = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfCharSet = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfQuality = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
				kMNXYGraph.titleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
				kMNXYGraph.fstLabelFont.lfHeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFont.lfWidth = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFont.lfWeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFont.lfItalic = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfUnderline = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfCharSet = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfQuality = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
				kMNXYGraph.fstLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
				kMNXYGraph.scdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFont.lfItalic = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfQuality = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
				kMNXYGraph.scdLabelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
				// templateNumber and then the four font sizes come between the scdLabelFont block
				// and group 2; trdLabelFontSize is the last of the sizes.
				kMNXYGraph.templateNumber = mesFileDataStream.ReadInt32();
				kMNXYGraph.titleFontSize = mesFileDataStream.ReadInt32();
				kMNXYGraph.fstLabelFontSize = mesFileDataStream.ReadInt32();
				kMNXYGraph.scdLabelFontSize = mesFileDataStream.ReadInt32();
				kMNXYGraph.trdLabelFontSize = mesFileDataStream.ReadInt32();
				// The group 2 block starts here and follows group 1's order up to dataNumDisplay2,
				// then reads its number font before its sampleNonSelectPlotRect pair.
				kMNXYGraph.noneFillBack2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.noneFillPlotAreaBack2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.targetMark2 = mesFileDataStream.ReadInt32();
				kMNXYGraph.sampleMark2 = mesFileDataStream.ReadInt32();
				kMNXYGraph.DataMarkSize2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.TargetPlotRect2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.SamplePlotRect2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.SamplePlotCircle2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.targetPlotRectColor2 = mesFileDataStream.ReadInt32();
				kMNXYGraph.samplePlotRectColor2 = mesFileDataStream.ReadInt32();
				kMNXYGraph.dataNumDisplay2 = mesFileDataStream.ReadInt16();
				// Same 28-byte-plus-face-name font layout as the other four blocks.
				kMNXYGraph.numberFont2.lfHeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont2.lfWidth = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont2.lfEscapement = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont2.lfOrientation = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont2.lfWeight = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberFont2.lfItalic = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfUnderline = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfStrikeOut = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfCharSet = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfOutPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfClipPrecision = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfQuality = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfPitchAndFamily = mesFileDataStream.ReadByte();
				kMNXYGraph.numberFont2.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
				kMNXYGraph.numberFontSize2 = mesFileDataStream.ReadInt32();
				kMNXYGraph.numberColor2 = mesFileDataStream.ReadInt32();
				// This pair is read here, after numberColor2; reordering it to match group 1 would
				// shift and misread everything that follows, including both tag names and the
				// nested records.
				kMNXYGraph.sampleNonSelectPlotRect2 = mesFileDataStream.ReadInt16();
				kMNXYGraph.sampleNonSelectPlotRectColor2 = mesFileDataStream.ReadInt32();
				// The two show flags are read right after group 2 and before the two tag-name
				// strings.
				kMNXYGraph.mBShowFstAxisTitle = mesFileDataStream.ReadInt16();
				kMNXYGraph.mBShowScdAxisTitle = mesFileDataStream.ReadInt16();
				// The last two strings in the stream are read through the same helper and encoding
				// as the others.
				kMNXYGraph.mStrFstTagName = MesFileData.getStringData(mesFileDataStream, encode);
				kMNXYGraph.mStrScdTagName = MesFileData.getStringData(mesFileDataStream, encode);
				// Each nested record is read by a temporary object of its own type; only the
				// object that the reader method returns is stored on the graph.
				DrawOleCrm2Obj drawOleCrm2Obj = new DrawOleCrm2Obj();
				kMNXYGraph.DrawOleCrm2Obj = drawOleCrm2Obj.getDrawOleCrm2Obj(mesFileDataStream);
				DrawOleCrmNObj drawOleCrmNObj = new DrawOleCrmNObj();
				kMNXYGraph.DrawOleCrmNObj = drawOleCrmNObj.getDrawOleCrmNObj(mesFileDataStream);
			}
			catch (Exception ex)
			{
				// Any failure ends up here, for example EndOfStreamException when the stream runs
				// short, or an exception from Encoding.GetEncoding for an unsupported code page.
				// The logged message reads as "Error in getKMNXYGraph : Exception=" followed by
				// the message and the stack trace.
				text = " : ";
				text = text + "Exception=" + ex.Message + "\r\nStackTrace=" + ex.StackTrace + "\r\n";
				TheLogger.Error("Error in " + name + text, "KMNXYGraph.cs", "KMNXYGraph", 1074);
				// The partly filled object is dropped, so the caller gets null instead of a
				// half-read graph. The reader is not rewound, so after a failure its position is
				// wherever the failing read stopped.
				kMNXYGraph = null;
			}
			// Returns either the fully read graph or null; the method never returns a partial
			// result.
			return kMNXYGraph;
		}
	}
}
