/*
 * Decodes one binary graph-settings record from a BinaryReader into a new object whose properties
 * mirror the record's fields one to one. The record is purely positional, with no tags or lengths
 * of its own. It holds a drawing-object header, three parallel axis blocks (limits, units, auto
 * flags, two colors, a label), then title, colors and marker settings. Five font descriptions,
 * their sizes and a few trailing flags and strings follow. getKMSpectralGraph reads every field in
 * stream order and returns the filled object. If any read or decode throws, it logs the exception
 * and returns null.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Settings holder for one graph record. It derives from DrawOleObj and also keeps a separate
    /// DrawOleObj in drawOleObj. The reader stores the decoded header in that property, not in the
    /// members the new instance inherits.
    /// </summary>
    public class KMSpectralGraph : DrawOleObj
    {
        #region Field
        /// <summary>
        /// Backing field for drawOleObj. It stays null until the reader assigns the result of
        /// getDrawOleObj.
        /// </summary>
        private DrawOleObj cpw;
        /// <summary>
        /// Backing fields for hasGrid, hasGraphTitle, hasColorBar and hasRefDiff. Each holds the
        /// raw Int16 from the stream, with no conversion to bool.
        /// </summary>
        private short cpx;
        private short cpy;
        private short cpz;
        private short cqa;
        /// <summary>
        /// First-axis limits and units, read as four consecutive Singles (16 bytes).
        /// </summary>
        private float cqb;
        private float cqc;
        private float cqd;
        private float cqe;
        /// <summary>
        /// First-axis auto flags, four Int16 values (8 bytes) that follow the limits directly.
        /// </summary>
        private short cqf;
        private short cqg;
        private short cqh;
        private short cqi;
        /// <summary>
        /// First-axis label and axis colors as raw Int32 values.
        /// </summary>
        private int cqj;
        private int cqk;
        /// <summary>
        /// First-axis label text. It is the first variable-length item in the record.
        /// </summary>
        private string cql;
        /// <summary>
        /// Second-axis group, cqm to cqw, with exactly the same types and order as the first-axis
        /// group above.
        /// </summary>
        private float cqm;
        private float cqn;
        private float cqo;
        private float cqp;
        private short cqq;
        private short cqr;
        private short cqs;
        private short cqt;
        private int cqu;
        private int cqv;
        private string cqw;
        /// <summary>
        /// Third-axis group, crx... through crh, again in the same layout as the first axis.
        /// </summary>
        private float cqx;
        private float cqy;
        private float cqz;
        private float cra;
        private short crb;
        private short crc;
        private short crd;
        private short cre;
        private int crf;
        private int crg;
        /// <summary>
        /// Graph title text, read directly after the third-axis label.
        /// </summary>
        private string crh;
        private string cri;
        /// <summary>
        /// Nine Int32 values for the title color, the area colors, the target and sample colors and
        /// the two mark values. Together they take 36 bytes in the stream.
        /// </summary>
        private int crj;
        private int crk;
        private int crl;
        private int crm;
        private int crn;
        private int cro;
        private int crp;
        private int crq;
        private int crr;
        /// <summary>
        /// Mixed widths: crs is an Int16 but crt is an Int32. A maintainer matching field types to
        /// the stream must keep each width exactly.
        /// </summary>
        private short crs;
        private int crt;
        private short cru;
        private short crv;
        private short crw;
        private short crx;
        private int cry;
        private int crz;
        private short csa;
        private int csb;
        private short csc;
        private short csd;
        private short cse;
        private short csf;
        /// <summary>
        /// Font description for numberFont. The constructor creates it so the reader can write into
        /// its members.
        /// </summary>
        private GraphFont csg;
        private int csh;
        private int csi;
        /// <summary>
        /// Font descriptions for the title and the three axis labels. Like csg, the constructor
        /// creates each one before any read.
        /// </summary>
        private GraphFont csj;
        private GraphFont csk;
        private GraphFont csl;
        private GraphFont csm;
        private int csn;
        private int cso;
        private int csp;
        private int csq;
        private int csr;
        /// <summary>
        /// Six Int16 values read near the end of the record, from graphMode through
        /// mBshowTrdAxisTitle.
        /// </summary>
        private short css;
        private short cst;
        private short csu;
        private short csv;
        private short csw;
        private short csx;
        /// <summary>
        /// The last two strings of the record, for mFstLabel and strGroupName.
        /// </summary>
        private string csy;
        private string csz;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the five GraphFont objects up front. The reader sets their members in place and
        /// never assigns a new GraphFont itself.
        /// </summary>
        public KMSpectralGraph()
        {
            // Without these instances, the first font member write in getKMSpectralGraph would
            // throw NullReferenceException. The catch block would then turn the whole record into
            // null.
            titleFont = new GraphFont();
            fstLabelFont = new GraphFont();
            scdLabelFont = new GraphFont();
            trdLabelFont = new GraphFont();
            numberFont = new GraphFont();

        }
        #endregion

        #region Property Method
        /// <summary>
        /// Header object decoded by getDrawOleObj. Like every property here, it is a plain get/set
        /// with no checks.
        /// </summary>
        public DrawOleObj drawOleObj
        {
            get { return cpw; }
            set { cpw = value; }
        }
        /// <summary>
        /// Raw Int16 read from the stream. No value range is enforced, so any short is kept as
        /// read.
        /// </summary>
        public short hasGrid
        {
            get { return cpx; }
            set { cpx = value; }
        }
        public short hasGraphTitle
        {
            get { return cpy; }
            set { cpy = value; }
        }
        public short hasColorBar
        {
            get { return cpz; }
            set { cpz = value; }
        }
        public short hasRefDiff
        {
            get { return cqa; }
            set { cqa = value; }
        }

        /// <summary>
        /// First-axis minimum as a float. Nothing checks that it is below firstItemMax or that the
        /// unit values are positive.
        /// </summary>
        public float firstItemMin
        {
            get { return cqb; }
            set { cqb = value; }
        }
        public float firstItemMax
        {
            get { return cqc; }
            set { cqc = value; }
        }
        public float firstItemMajorUnit
        {
            get { return cqd; }
            set { cqd = value; }
        }
        public float firstItemMinorUnit
        {
            get { return cqe; }
            set { cqe = value; }
        }
        /// <summary>
        /// Raw Int16 auto flag for the first axis, paired with firstItemMin by name only. This
        /// class never relates the two values.
        /// </summary>
        public short autoFstMin
        {
            get { return cqf; }
            set { cqf = value; }
        }
        public short autoFstMax
        {
            get { return cqg; }
            set { cqg = value; }
        }
        public short autoFstMajorUnit
        {
            get { return cqh; }
            set { cqh = value; }
        }
        public short autoFstMinorUnit
        {
            get { return cqi; }
            set { cqi = value; }
        }
        /// <summary>
        /// Color values are kept as the raw Int32 read from the stream, with no unpacking into
        /// components.
        /// </summary>
        public int fstLabelColor
        {
            get { return cqj; }
            set { cqj = value; }
        }
        public int fstAxisColor
        {
            get { return cqk; }
            set { cqk = value; }
        }
        /// <summary>
        /// Result of MesFileData.getStringData for the first axis. It is a different stream
        /// position from mFstLabel, which is read near the end.
        /// </summary>
        public string fstLabel
        {
            get { return cql; }
            set { cql = value; }
        }
        /// <summary>
        /// Second-axis properties follow the same pattern and rules as the first axis.
        /// </summary>
        public float scdItemMin
        {
            get { return cqm; }
            set { cqm = value; }
        }
        public float scdItemMax
        {
            get { return cqn; }
            set { cqn = value; }
        }
        public float scdItemMajorUnit
        {
            get { return cqo; }
            set { cqo = value; }
        }
        public float scdItemMinorUnit
        {
            get { return cqp; }
            set { cqp = value; }
        }
        public short autoScdMin
        {
            get { return cqq; }
            set { cqq = value; }
        }
        public short autoScdMax
        {
            get { return cqr; }
            set { cqr = value; }
        }
        public short autoScdMajorUnit
        {
            get { return cqs; }
            set { cqs = value; }
        }
        public short autoScdMinorUnit
        {
            get { return cqt; }
            set { cqt = value; }
        }
        public int scdLabelColor
        {
            get { return cqu; }
            set { cqu = value; }
        }
        public int scdAxisColor
        {
            get { return cqv; }
            set { cqv = value; }
        }
        public string scdLabel
        {
            get { return cqw; }
            set { cqw = value; }
        }
        /// <summary>
        /// Third-axis properties follow the same pattern and rules as the first axis.
        /// </summary>
        public float trdItemMin
        {
            get { return cqx; }
            set { cqx = value; }
        }
        public float trdItemMax
        {
            get { return cqy; }
            set { cqy = value; }
        }
        public float trdItemMajorUnit
        {
            get { return cqz; }
            set { cqz = value; }
        }
        public float trdItemMinorUnit
        {
            get { return cra; }
            set { cra = value; }
        }
        public short autoTrdMin
        {
            get { return crb; }
            set { crb = value; }
        }
        public short autoTrdMax
        {
            get { return crc; }
            set { crc = value; }
        }
        public short autoTrdMajorUnit
        {
            get { return crd; }
            set { crd = value; }
        }
        public short autoTrdMinorUnit
        {
            get { return cre; }
            set { cre = value; }
        }
        public int trdLabelColor
        {
            get { return crf; }
            set { crf = value; }
        }
        public int trdAxisColor
        {
            get { return crg; }
            set { crg = value; }
        }
        public string trdLabel
        {
            get { return crh; }
            set { crh = value; }
        }
        /// <summary>
        /// Title text decoded with the same code page as the other strings.
        /// </summary>
        public string graphTitle
        {
            get { return cri; }
            set { cri = value; }
        }
        public int graphTitleColor
        {
            get { return crj; }
            set { crj = value; }
        }
        public int bkColor
        {
            get { return crk; }
            set { crk = value; }
        }
        public int plotAreaColor
        {
            get { return crl; }
            set { crl = value; }
        }
        public int plotAreaFrmColor
        {
            get { return crm; }
            set { crm = value; }
        }
        public int gridColor
        {
            get { return crn; }
            set { crn = value; }
        }
        public int targetColor
        {
            get { return cro; }
            set { cro = value; }
        }
        public int sampleColor
        {
            get { return crp; }
            set { crp = value; }
        }
        public int targetMark
        {
            get { return crq; }
            set { crq = value; }
        }
        public int sampleMark
        {
            get { return crr; }
            set { crr = value; }
        }
        /// <summary>
        /// Stored as Int16, unlike markSize that follows it, which is Int32.
        /// </summary>
        public short allData
        {
            get { return crs; }
            set { crs = value; }
        }
        /// <summary>
        /// Int32 in the stream, whereas dataMarkSize just after it is an Int16.
        /// </summary>
        public int markSize
        {
            get { return crt; }
            set { crt = value; }
        }
        public short dataMarkSize
        {
            get { return cru; }
            set { cru = value; }
        }
        public short targetPlotRect
        {
            get { return crv; }
            set { crv = value; }
        }
        public short samplePlotRect
        {
            get { return crw; }
            set { crw = value; }
        }
        public short samplePlotCircle
        {
            get { return crx; }
            set { crx = value; }
        }
        public int targetPlotRectColor
        {
            get { return cry; }
            set { cry = value; }
        }
        public int samplePlotRectColor
        {
            get { return crz; }
            set { crz = value; }
        }
        public short sampleNonSelectPlotRect
        {
            get { return csa; }
            set { csa = value; }
        }
        public int sampleNonSelectPlotRectColor
        {
            get { return csb; }
            set { csb = value; }
        }
        public short dataNumDisplay
        {
            get { return csc; }
            set { csc = value; }
        }
        public short fstDecimalDigit
        {
            get { return csd; }
            set { csd = value; }
        }
        public short scdDecimalDigit
        {
            get { return cse; }
            set { cse = value; }
        }
        public short trdDecimalDigit
        {
            get { return csf; }
            set { csf = value; }
        }
        /// <summary>
        /// Replacing this instance affects only this object. The reader always builds a fresh
        /// KMSpectralGraph with its own fonts.
        /// </summary>
        public GraphFont numberFont
        {
            get { return csg; }
            set { csg = value; }
        }
        public int numberFontSize
        {
            get { return csh; }
            set { csh = value; }
        }
        public int numberColor
        {
            get { return csi; }
            set { csi = value; }
        }
        /// <summary>
        /// Title font. It has the same member layout as the other four fonts and is filled in place
        /// by the reader.
        /// </summary>
        public GraphFont titleFont
        {
            get { return csj; }
            set { csj = value; }
        }
        public GraphFont fstLabelFont
        {
            get { return csk; }
            set { csk = value; }
        }
        public GraphFont scdLabelFont
        {
            get { return csl; }
            set { csl = value; }
        }
        public GraphFont trdLabelFont
        {
            get { return csm; }
            set { csm = value; }
        }
        public int titleFontSize
        {
            get { return csn; }
            set { csn = value; }
        }
        public int fstLabelFontSize
        {
            get { return cso; }
            set { cso = value; }
        }
        public int scdLabelFontSize
        {
            get { return csp; }
            set { csp = value; }
        }
        public int trdLabelFontSize
        {
            get { return csq; }
            set { csq = value; }
        }
        public int nonActiveSampleColor
        {
            get { return csr; }
            set { csr = value; }
        }
        /// <summary>
        /// Raw Int16 with no mapping to named modes in this class.
        /// </summary>
        public short graphMode
        {
            get { return css; }
            set { css = value; }
        }
        public short noneFillBack
        {
            get { return cst; }
            set { cst = value; }
        }
        public short noneFillPlotAreaBack
        {
            get { return csu; }
            set { csu = value; }
        }
        public short mBshowFstAxisTitle
        {
            get { return csv; }
            set { csv = value; }
        }
        public short mBshowScdAxisTitle
        {
            get { return csw; }
            set { csw = value; }
        }
        public short mBshowTrdAxisTitle
        {
            get { return csx; }
            set { csx = value; }
        }
        /// <summary>
        /// Separate from fstLabel. It is read from the second-to-last string position in the
        /// record.
        /// </summary>
        public string mFstLabel
        {
            get { return csy; }
            set { csy = value; }
        }
        /// <summary>
        /// The last field decoded. After it, the reader's position is just past this record.
        /// </summary>
        public string strGroupName
        {
            get { return csz; }
            set { csz = value; }
        }
        #endregion

        #region method
        /// <param name="mesFileDataStream">BinaryReader</param>
        /// <param name="encode">Encoding code page</param>
        /// <returns>KMSpectralGraph</returns>
        public KMSpectralGraph getKMSpectralGraph(BinaryReader mesFileDataStream, int encode)
        {
            // Stays null unless every read succeeds, so callers get either a complete object or
            // null, never a partly filled one.
            KMSpectralGraph kMSpectralGraph = null;
            String logStr = String.Empty;
            // Method name found by reflection at run time. It is used only to label the log entry.
            String methodName = MethodBase.GetCurrentMethod().Name;

            // One try spans every read, so any failure anywhere in the record lands in the single
            // catch below.
            try
            {
                // A new object is filled and returned; the instance this method is called on only
                // supplies getDrawOleObj.
                kMSpectralGraph = new KMSpectralGraph();

                // The header is read first, so every read after this line starts at the position
                // getDrawOleObj leaves the reader at.
                kMSpectralGraph.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                // Four Int16 flags, 8 bytes in little-endian order, as BinaryReader always reads.
                kMSpectralGraph.hasGrid = mesFileDataStream.ReadInt16();
                kMSpectralGraph.hasGraphTitle = mesFileDataStream.ReadInt16();
                kMSpectralGraph.hasColorBar = mesFileDataStream.ReadInt16();
                kMSpectralGraph.hasRefDiff = mesFileDataStream.ReadInt16();
                // First-axis block: 4 Singles (16 bytes), 4 Int16 (8), 2 Int32 (8). That makes 32
                // bytes, then the label string.
                kMSpectralGraph.firstItemMin = mesFileDataStream.ReadSingle();
                kMSpectralGraph.firstItemMax = mesFileDataStream.ReadSingle();
                kMSpectralGraph.firstItemMajorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.firstItemMinorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.autoFstMin = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoFstMax = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoFstMajorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoFstMinorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.fstLabelColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstAxisColor = mesFileDataStream.ReadInt32();
                // The string's length in the stream is decided by getStringData, so every later
                // offset depends on what it consumes.
                kMSpectralGraph.fstLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // Second-axis block with the same 32-byte layout and trailing label as the first.
                kMSpectralGraph.scdItemMin = mesFileDataStream.ReadSingle();
                kMSpectralGraph.scdItemMax = mesFileDataStream.ReadSingle();
                kMSpectralGraph.scdItemMajorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.scdItemMinorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.autoScdMin = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoScdMax = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoScdMajorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoScdMinorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.scdLabelColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdAxisColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // Third-axis block, identical in layout to the two before it.
                kMSpectralGraph.trdItemMin = mesFileDataStream.ReadSingle();
                kMSpectralGraph.trdItemMax = mesFileDataStream.ReadSingle();
                kMSpectralGraph.trdItemMajorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.trdItemMinorUnit = mesFileDataStream.ReadSingle();
                kMSpectralGraph.autoTrdMin = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoTrdMax = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoTrdMajorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.autoTrdMinorUnit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.trdLabelColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdAxisColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabel = MesFileData.getStringData(mesFileDataStream, encode);
                // Two strings in a row, the third-axis label then the graph title, both decoded
                // with the caller's code page.
                kMSpectralGraph.graphTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // Nine Int32 reads, 36 bytes, from graphTitleColor through sampleMark.
                kMSpectralGraph.graphTitleColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.bkColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.plotAreaColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.plotAreaFrmColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.gridColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.targetColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.sampleColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.targetMark = mesFileDataStream.ReadInt32();
                kMSpectralGraph.sampleMark = mesFileDataStream.ReadInt32();
                // Width changes here: Int16, then Int32, then four Int16. Reordering or retyping
                // one read shifts every field after it.
                kMSpectralGraph.allData = mesFileDataStream.ReadInt16();
                kMSpectralGraph.markSize = mesFileDataStream.ReadInt32();
                kMSpectralGraph.dataMarkSize = mesFileDataStream.ReadInt16();
                kMSpectralGraph.targetPlotRect = mesFileDataStream.ReadInt16();
                kMSpectralGraph.samplePlotRect = mesFileDataStream.ReadInt16();
                kMSpectralGraph.samplePlotCircle = mesFileDataStream.ReadInt16();
                kMSpectralGraph.targetPlotRectColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.samplePlotRectColor = mesFileDataStream.ReadInt32();
                // An Int16 switch followed by an Int32 color, 6 bytes in total.
                kMSpectralGraph.sampleNonSelectPlotRect = mesFileDataStream.ReadInt16();
                kMSpectralGraph.sampleNonSelectPlotRectColor = mesFileDataStream.ReadInt32();
                // Four Int16 values: the number-display switch and one decimal-digit count per
                // axis.
                kMSpectralGraph.dataNumDisplay = mesFileDataStream.ReadInt16();
                kMSpectralGraph.fstDecimalDigit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.scdDecimalDigit = mesFileDataStream.ReadInt16();
                kMSpectralGraph.trdDecimalDigit = mesFileDataStream.ReadInt16();
                // Each font block is 5 Int32 (20 bytes), 8 single bytes, then FIfFaceNameLength
                // bytes of face name. The names and order match the Windows LOGFONT structure.
                kMSpectralGraph.numberFont.lfHeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.numberFont.lfWidth = mesFileDataStream.ReadInt32();
                kMSpectralGraph.numberFont.lfEscapement = mesFileDataStream.ReadInt32();
                kMSpectralGraph.numberFont.lfOrientation = mesFileDataStream.ReadInt32();
                kMSpectralGraph.numberFont.lfWeight = mesFileDataStream.ReadInt32();
                // ReadByte returns one unsigned byte for each of the eight style and precision
                // members.
                kMSpectralGraph.numberFont.lfItalic = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfUnderline = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfCharSet = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfQuality = mesFileDataStream.ReadByte();
                kMSpectralGraph.numberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // GetEncoding(encode) throws for an unsupported code page, which lands in the
                // catch. ReadBytes returns fewer bytes only at end of stream, and GetString keeps
                // any NUL padding as characters.
                kMSpectralGraph.numberFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                kMSpectralGraph.numberFontSize = mesFileDataStream.ReadInt32();
                kMSpectralGraph.numberColor = mesFileDataStream.ReadInt32();
                // Title font, using the same 28-byte-plus-name layout as numberFont.
                kMSpectralGraph.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                kMSpectralGraph.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                kMSpectralGraph.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                kMSpectralGraph.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.titleFont.lfItalic = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfQuality = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                kMSpectralGraph.titleFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // First-axis label font, same layout.
                kMSpectralGraph.fstLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFont.lfItalic = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfQuality = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                kMSpectralGraph.fstLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Second-axis label font, same layout.
                kMSpectralGraph.scdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                kMSpectralGraph.scdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Third-axis label font, same layout.
                kMSpectralGraph.trdLabelFont.lfHeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFont.lfWidth = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFont.lfEscapement = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFont.lfOrientation = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFont.lfWeight = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFont.lfItalic = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfUnderline = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfCharSet = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfQuality = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                kMSpectralGraph.trdLabelFont.lfFaceName = System.Text.Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Four Int32 sizes stored apart from the fonts, in the order title, first, second,
                // third. It differs from the order the fonts were read, where numberFont came
                // first.
                kMSpectralGraph.titleFontSize = mesFileDataStream.ReadInt32();
                kMSpectralGraph.fstLabelFontSize = mesFileDataStream.ReadInt32();
                kMSpectralGraph.scdLabelFontSize = mesFileDataStream.ReadInt32();
                kMSpectralGraph.trdLabelFontSize = mesFileDataStream.ReadInt32();
                // Int32 color, followed by six Int16 values (12 bytes).
                kMSpectralGraph.nonActiveSampleColor = mesFileDataStream.ReadInt32();
                kMSpectralGraph.graphMode = mesFileDataStream.ReadInt16();
                kMSpectralGraph.noneFillBack = mesFileDataStream.ReadInt16();
                kMSpectralGraph.noneFillPlotAreaBack = mesFileDataStream.ReadInt16();
                kMSpectralGraph.mBshowFstAxisTitle = mesFileDataStream.ReadInt16();
                kMSpectralGraph.mBshowScdAxisTitle = mesFileDataStream.ReadInt16();
                kMSpectralGraph.mBshowTrdAxisTitle = mesFileDataStream.ReadInt16();
                // The record ends with two strings, so its total length can't be known without
                // decoding them.
                kMSpectralGraph.mFstLabel = MesFileData.getStringData(mesFileDataStream, encode);
                kMSpectralGraph.strGroupName = MesFileData.getStringData(mesFileDataStream, encode);

            }
            catch (Exception e)
            {
                // Any exception ends up here, including end of stream, a bad code page or a null
                // font. The reader is left wherever the failing read stopped and is not rewound.
                logStr = "The data of gets abnormal error.";
                logStr = logStr + " e.Message = " + e.Message + " e.StackTrace = " + e.StackTrace + "\n";
                // Logs the method name, message and stack trace, along with a category string and
                // the number 1015.
                DradeVio.Welrevel.Libs.Infrastructure.TheLogger.Error("MES FILE IMPORT ERROR : " + methodName + logStr, methodName, "MES FILE IMPORT", 1015);
                // Discards the partly filled object, so a failure always yields null rather than
                // partial data.
                kMSpectralGraph = null;
            }
            // Either the complete object or null. Callers must check for null before using any
            // property.
            return kMSpectralGraph;
        }


        #endregion
    }
}
