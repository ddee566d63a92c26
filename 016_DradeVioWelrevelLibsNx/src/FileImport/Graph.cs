/*
 * Holds the parts of one graph and converts it to and from XML text with XmlSerializer. A Graph
 * carries a base list, a document and an OCX serialization object that the constructor creates,
 * plus one slot for each of several graph kinds, which stays null until assigned. Serialize
 * produces indented XML with no declaration and no xsi or xsd namespace attributes, and
 * DeSerializeGraph reads such an element back. GraphFont and GraphFont2 are plain font holders,
 * but GraphFont cleans control characters out of its face name when it is set.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class Graph
    {
        BaseList baseList;
        Document document;
        OCXSerialization _oCXSerialization;
        RectGraph _rectGraph;
        DataListGraph _dataListGraph;
        ColorAbsGraph _colorAbsGraph;
        ColorDiffGraph _colorDiffGraph;
        KMLineGraph _kMLineGraph;
        KMNXYGraph _kMNXYGraph;
        RALLELORPseudoColor _ralleLorPseudoColor;
        KMSpectralGraph _kMSpectralGraph;
        KMXYGraph _kMXYGraph;
        Lab3DGraph _lab3DGraph;
        Label _label;
        PictureViewer _pictureViewer;
        TrendGraph _trendGraph;
        /// <summary>
        /// Only oCXSerialization is created here. XmlSerializer also calls this parameterless
        /// constructor when deserializing, so that object is non-null even when the XML has no
        /// element for it.
        /// </summary>
        public Graph()
        {
            oCXSerialization = new OCXSerialization();
        }
        public BaseList BaseList { get => baseList; set => baseList = value; }
        public Document Document { get => document; set => document = value; }
        public OCXSerialization oCXSerialization { get => _oCXSerialization; set => _oCXSerialization = value; }
        public RectGraph rectGraph { get => _rectGraph; set => _rectGraph = value; }
        public DataListGraph dataListGraph { get => _dataListGraph; set => _dataListGraph = value; }
        public ColorAbsGraph colorAbsGraph { get => _colorAbsGraph; set => _colorAbsGraph = value; }
        public ColorDiffGraph colorDiffGraph { get => _colorDiffGraph; set => _colorDiffGraph = value; }
        public KMLineGraph kMLineGraph { get => _kMLineGraph; set => _kMLineGraph = value; }
        public KMNXYGraph kMNXYGraph { get => _kMNXYGraph; set => _kMNXYGraph = value; }
        public RALLELORPseudoColor ralleLorPseudoColor { get => _ralleLorPseudoColor; set => _ralleLorPseudoColor = value; }
        public KMSpectralGraph kMSpectralGraph { get => _kMSpectralGraph; set => _kMSpectralGraph = value; }
        public KMXYGraph kMXYGraph { get => _kMXYGraph; set => _kMXYGraph = value; }
        public Lab3DGraph lab3DGraph { get => _lab3DGraph; set => _lab3DGraph = value; }
        public Label label { get => _label; set => _label = value; }
        public PictureViewer pictureViewer { get => _pictureViewer; set => _pictureViewer = value; }
        public TrendGraph trendGraph { get => _trendGraph; set => _trendGraph = value; }
        public static string Serialize(Graph graphobj)
        {
            var xsn = new XmlSerializerNamespaces();
            XElement node = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new System.Text.UnicodeEncoding(false,false);
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
            // xmlns:xsi and xmlns:xsd to the root element.
            xsn.Add(string.Empty, string.Empty);
            XmlSerializer serializer = new XmlSerializer(typeof(Graph));
            using (var sww = new StringWriter())
            {
                using (var writer = XmlWriter.Create(sww,settings))
                {
                    serializer.Serialize(writer, graphobj, xsn);
                }
                // The text is parsed back into an XElement and printed again, so the returned
                // string is the root element as LINQ to XML formats it.
                node = XElement.Parse(sww.ToString());
            }
            return node.ToString();
        }
        /// <summary>
        /// Expects an element shaped like Serialize output; a root name or content that
        /// XmlSerializer cannot map to Graph makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static Graph DeSerializeGraph(XElement xElement)
        {
            var serializer = new XmlSerializer(typeof(Graph));

            return (Graph)serializer.Deserialize(xElement.CreateReader());
        }
    }
    /// <summary>
    /// Field names follow the Win32 LOGFONT structure; all values except the face name are stored
    /// as given, with no range checks.
    /// </summary>
    public class GraphFont
    {
        int _lfHeight;
        int _lfWidth;
        int _lfEscapement;
        int _lfOrientation;
        int _lfWeight;
        byte _lfItalic;
        byte _lfUnderline;
        byte _lfStrikeOut;
        byte _lfCharSet;
        byte _lfOutPrecision;
        byte _lfClipPrecision;
        byte _lfQuality;
        byte _lfPitchAndFamily;
        string lffacename;
        public int lfHeight { get => _lfHeight; set => _lfHeight = value; }
        public int lfWidth { get => _lfWidth; set => _lfWidth = value; }
        public int lfEscapement { get => _lfEscapement; set => _lfEscapement = value; }
        public int lfOrientation { get => _lfOrientation; set => _lfOrientation = value; }
        public int lfWeight { get => _lfWeight; set => _lfWeight = value; }
        public byte lfItalic { get => _lfItalic; set => _lfItalic = value; }
        public byte lfUnderline { get => _lfUnderline; set => _lfUnderline = value; }
        public byte lfStrikeOut { get => _lfStrikeOut; set => _lfStrikeOut = value; }
        public byte lfCharSet { get => _lfCharSet; set => _lfCharSet = value; }
        public byte lfOutPrecision { get => _lfOutPrecision; set => _lfOutPrecision = value; }
        public byte lfClipPrecision { get => _lfClipPrecision; set => _lfClipPrecision = value; }
        public byte lfQuality { get => _lfQuality; set => _lfQuality = value; }
        public byte lfPitchAndFamily { get => _lfPitchAndFamily; set => _lfPitchAndFamily = value; }
        /// <summary>
        /// XmlSerializer writes through this setter when reading XML, so imported face names are
        /// cleaned too. The getter returns the stored, already cleaned text.
        /// </summary>
        public string lfFaceName
        {
            get => lffacename; set
            {
                // Removes NUL and U+0003 padding first, then any other control character, so a
                // name such as "Arial Black" or "ＭＳ ゴシック" is kept as it is. A null value throws
                // here.
                lffacename = value.Replace("\0", string.Empty).Replace("\u0003", string.Empty);
                lffacename = System.Text.RegularExpressions.Regex.Replace(lffacename, @"\p{Cc}", string.Empty);
            }
        }
    }
    /// <summary>
    /// A plain holder with no validation. Unlike GraphFont, its name is stored exactly as set,
    /// control characters included.
    /// </summary>
    public class GraphFont2
    {
        uint _cbSizeofstruct;
        string _lpstrName;
        uint _low;
        int _hi;
        short _sWeight;
        short _sCharset;
        int _fItalic;
        int _fUnderline;
        int _fStrikethrough;
        public uint cbSizeofstruct { get => _cbSizeofstruct; set => _cbSizeofstruct = value; }
        public string lpstrName { get => _lpstrName; set => _lpstrName = value; }
        public uint low { get => _low; set => _low = value; }
        public int hi { get => _hi; set => _hi = value; }
        public short sWeight { get => _sWeight; set => _sWeight = value; }
        public short sCharset { get => _sCharset; set => _sCharset = value; }
        public int fItalic { get => _fItalic; set => _fItalic = value; }
        public int fUnderline { get => _fUnderline; set => _fUnderline = value; }
        public int fStrikethrough { get => _fStrikethrough; set => _fStrikethrough = value; }
    }
}
