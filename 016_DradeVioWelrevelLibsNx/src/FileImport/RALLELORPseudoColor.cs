/*
 * Reads one pseudo-color graph record from a binary stream into a new RALLELORPseudoColor,
 * consuming fields in a fixed order that must match the stream layout. The order is: the common
 * object header via the inherited getDrawOleObj, then background colors and margins as 32-bit
 * integers, two 16-bit flags, the label font, the font size, and finally a nested
 * DrawOlePseudoColorObj parsed from the same reader. Any exception during the read is logged and
 * turns the result into null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class RALLELORPseudoColor : DrawOleObj
    {
        /// <summary>
        /// Holds the header read by getDrawOleObj as a separate object; the inherited members of
        /// the returned instance are not filled from the stream.
        /// </summary>
        private DrawOleObj _drawOleObj;

        private int _backColor1;

        private int _backColor2;

        private int _leftMargin;

        private int _rightMargin;

        private int _topMargin;

        private int _bottomMargin;

        /// <summary>
        /// Read as a 16-bit value, so the stream holds two bytes here rather than four.
        /// </summary>
        private short _isHorizontal;

        private short _hasLabel;

        private GraphFont _labelFont;

        private int _labelFontSize;

        private DrawOlePseudoColorObj _drawOlePseudoColorObj;

        public DrawOleObj drawOleObj { get { return _drawOleObj; } set { _drawOleObj = value; } }

        public int backColor1 { get { return _backColor1; } set { _backColor1 = value; } }

        public int backColor2 { get { return _backColor2; } set { _backColor2 = value; } }

        public int leftMargin { get { return _leftMargin; } set { _leftMargin = value; } }

        public int rightMargin { get { return _rightMargin; } set { _rightMargin = value; } }

        public int topMargin { get { return _topMargin; } set { _topMargin = value; } }

        public int bottomMargin { get { return _bottomMargin; } set { _bottomMargin = value; } }

        public short isHorizontal { get { return _isHorizontal; } set { _isHorizontal = value; } }

        public short hasLabel { get { return _hasLabel; } set { _hasLabel = value; } }

        public GraphFont labelFont { get { return _labelFont; } set { _labelFont = value; } }

        public int labelFontSize { get { return _labelFontSize; } set { _labelFontSize = value; } }

        public DrawOlePseudoColorObj drawOlePseudoColorObj { get { return _drawOlePseudoColorObj; } set { _drawOlePseudoColorObj = value; } }

        public RALLELORPseudoColor()
        {
            // The font must exist before parsing, because getRALLELORPseudoColor writes into
            // labelFont's fields directly instead of assigning a new font.
            labelFont = new GraphFont();
        }

        /// <summary>
        /// Builds and returns a fresh instance rather than filling the receiver, so the caller must
        /// use the return value. The reader advances past every field consumed, including on
        /// failure, and encode is a code page number passed to Encoding.GetEncoding.
        /// </summary>
        public RALLELORPseudoColor getRALLELORPseudoColor(BinaryReader mesFileDataStream, int encode)
        {
            RALLELORPseudoColor result = null;
            string text = string.Empty;
            // The method name is taken before the try so the error log can include it.
            string name = MethodBase.GetCurrentMethod().Name;
            try
            {
                result = new RALLELORPseudoColor();
                result.drawOleObj = getDrawOleObj(mesFileDataStream);
                result.backColor1 = mesFileDataStream.ReadInt32();
                result.backColor2 = mesFileDataStream.ReadInt32();
                result.leftMargin = mesFileDataStream.ReadInt32();
                result.rightMargin = mesFileDataStream.ReadInt32();
                result.topMargin = mesFileDataStream.ReadInt32();
                result.bottomMargin = mesFileDataStream.ReadInt32();
                result.isHorizontal = mesFileDataStream.ReadInt16();
                result.hasLabel = mesFileDataStream.ReadInt16();
                result.labelFont.lfHeight = mesFileDataStream.ReadInt32();
                result.labelFont.lfWidth = mesFileDataStream.ReadInt32();
                result.labelFont.lfEscapement = mesFileDataStream.ReadInt32();
                result.labelFont.lfOrientation = mesFileDataStream.ReadInt32();
                result.labelFont.lfWeight = mesFileDataStream.ReadInt32();
                result.labelFont.lfItalic = mesFileDataStream.ReadByte();
                result.labelFont.lfUnderline = mesFileDataStream.ReadByte();
                result.labelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                result.labelFont.lfCharSet = mesFileDataStream.ReadByte();
                result.labelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                result.labelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                result.labelFont.lfQuality = mesFileDataStream.ReadByte();
                result.labelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Reads exactly FIfFaceNameLength bytes whatever the name's length, keeping the
                // stream aligned for the fields that follow. The decoded string is stored
                // untrimmed, so its character count follows from those bytes.
                result.labelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                result.labelFontSize = mesFileDataStream.ReadInt32();
                DrawOlePseudoColorObj drawOlePseudoColorObj = new DrawOlePseudoColorObj();
                // Reading continues on the same reader, so the nested object starts right after
                // labelFontSize.
                result.drawOlePseudoColorObj = drawOlePseudoColorObj.getDrawOlePseudoColorObj(mesFileDataStream);
            }
            catch (Exception ex)
            {
                text = " Failed to read pseudo color data.";
                text = text + " Message: " + ex.Message + " StackTrace: " + ex.StackTrace + ".";
                TheLogger.Error("Error in " + name + text, "RALLELORPseudoColor.cs", "getRALLELORPseudoColor", 211);
                // Discards the partly filled object, including when an unsupported code page or an
                // early end of stream throws, so callers see only null.
                result = null;
            }
            return result;
        }
    }
}
