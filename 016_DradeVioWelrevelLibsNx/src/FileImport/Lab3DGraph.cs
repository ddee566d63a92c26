/*
 * Reads one 3D Lab graph settings record from a binary mes file stream and keeps the settings as
 * properties. getLab3DGraph builds a fresh instance and fills it in one fixed order. First comes
 * the common OLE object part from getDrawOleObj. Then come 32-bit integers, doubles, single bytes,
 * fixed-length font face names, helper-read strings and fourteen S3DSetting entries, and last a
 * DrawOleCrmDiffObj block. The constructor must run first, so that the four GraphFont objects and
 * the settings list exist before the reader writes into them. Any exception during reading is
 * logged and gives a null result, and the stream stays advanced to wherever reading stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;


using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{


    /// <summary>
    /// Lab3DGraph情報を保持するクラス
    /// </summary>
    public class Lab3DGraph : DrawOleObj
    {
        /// <summary>
        /// Holds the common OLE object part that getLab3DGraph reads first. The constructor does
        /// not create it, so it stays null until the reader stores the object returned by
        /// getDrawOleObj in the new instance.
        /// </summary>
        DrawOleObj _drawOleObj;
        /// <summary>
        /// Display-section values from here to _displayNonSelectedSize are stored exactly as read,
        /// with no range check. The on/off style options are plain ints, not bools, so any 32-bit
        /// value can appear in them.
        /// </summary>
        int _displayShowPseudoColorPlot;
        int _displayShowGridlineLa;
        int _displayShowGridlineLb;
        int _displayShowGridlineab;
        int _displayShowTolerance;
        int _displayShowConstantHueLocus;
        int _displayShowConstantChromaLocus;
        int _displayShowMasterTargetTolerance;
        int _displayShowAllData;
        int _displayShowDataNumber;
        /// <summary>
        /// Created by the constructor so that getLab3DGraph can assign its fields directly. The
        /// reader fills it with five 32-bit integers, eight single bytes and a fixed-length face
        /// name, in the field order of the Win32 LOGFONT structure.
        /// </summary>
        GraphFont _displayDataNumberFont;
        int _displayDataNumberFontColor;
        int _displayTargetColor;
        int _displayTargetMarker;
        int _displayTargetTransparent;
        int _displayTargetSize;
        int _displaySelectedColor;
        int _displaySelectedMarker;
        int _displaySelectedTransparent;
        int _displaySelectedSize;
        int _displayNonSelectedColor;
        int _displayNonSelectedMarker;
        int _displayNonSelectedTransparent;
        int _displayNonSelectedSize;
        /// <summary>
        /// 3D view values. _threeDL, _threeDA and _threeDB are the only doubles in this group, and
        /// they are read as three consecutive 8-byte values between the 32-bit integers around
        /// them.
        /// </summary>
        int _threeDOriginToTarget;
        double _threeDL;
        double _threeDA;
        double _threeDB;
        int _threeDShowColorSpace;
        int _threeDColorSpaceWireframe;
        int _threeDColorSpaceDencity;
        int _threeDColorSpaceTransparent;
        int _threeDZoomAbs;
        int _threeDZoomDiff;
        /// <summary>
        /// Colour-space settings per entry. The constructor starts this list empty, and
        /// getLab3DGraph appends exactly fourteen S3DSetting entries to it.
        /// </summary>
        List<S3DSetting> _s3DSettingList;
        /// <summary>
        /// Direction values, read as five 32-bit integers right after the fourteenth colour-space
        /// entry.
        /// </summary>
        int _directionRotateXZ;
        int _directionRotateYZ;
        int _directionHorz;
        int _directionVert;
        int _directionStrength;
        /// <summary>
        /// Axis settings. The range and unit values are doubles, the three titles are strings read
        /// through MesFileData.getStringData, and the rest are ints.
        /// </summary>
        int _axisScaleColor;
        int _axisFontColor;
        double _axisMaxRange;
        double _axisMajorUnit;
        double _axisMinorUnit;
        int _axisNumberOfDecimal;
        int _axisShowTitleL;
        int _axisShowTitleA;
        int _axisShowTitleB;
        string _axisTitleL;
        string _axisTitleA;
        string _axisTitleB;
        /// <summary>
        /// The axis title and scale fonts are created by the constructor and filled back to back in
        /// the stream, title font first.
        /// </summary>
        GraphFont _axisTitleFont;
        GraphFont _axisScaleFont;
        /// <summary>
        /// Title settings. The colour and show flag come before the title text, and the title font
        /// follows the text.
        /// </summary>
        int _titleFontColor;
        int _titleShowTitle;
        string _titleTitle;
        GraphFont _titleFont;
        /// <summary>
        /// Last four integers of the fixed layout; the DrawOleCrmDiffObj block follows them
        /// directly in the stream.
        /// </summary>
        int _miscBackgroundColor;
        int _miscAxisLineColor;
        int _miscGridLineColor;
        int _miscEnableAxisColor;
        /// <summary>
        /// Extension block read at the very end. It stays null until getLab3DGraph assigns the
        /// object returned by DrawOleCrmDiffObj.getDrawOleCrmDiffObj.
        /// </summary>
        DrawOleCrmDiffObj _drawOleCrmDiffObj;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Lab3DGraph()
        {
            // Creates the list and the four fonts up front, because getLab3DGraph writes into
            // temp.s3DSettingList and the font fields without creating them. Skipping any of these
            // would raise a NullReferenceException there, which the catch would turn into a null
            // result. The two DrawOle objects and all strings start as null, and every number
            // starts at zero.
            this.s3DSettingList = new List<S3DSetting>();
            this.displayDataNumberFont = new GraphFont();
            this.axisTitleFont = new GraphFont();
            this.axisScaleFont = new GraphFont();
            this.titleFont = new GraphFont();

        }

        /// <summary>
        /// OleOBJ共通
        /// </summary>
        public DrawOleObj drawOleObj
        {
            // Like every property in this class, this is a plain pass-through to its backing field
            // with no validation. Setters accept any value, including null for the reference-typed
            // ones.
            get { return _drawOleObj; }
            set { _drawOleObj = value; }
        }

        /// <summary>
        /// Display_ShowPseudoColorPlot
        /// </summary>
        public int displayShowPseudoColorPlot
        {
            // 1 in the stream is not enforced here; whatever integer was read is kept.
            get { return _displayShowPseudoColorPlot; }
            set { _displayShowPseudoColorPlot = value; }
        }
        /// <summary>
        /// Display_ShowGridLineLa
        /// </summary>
        public int displayShowGridlineLa
        {
            get { return _displayShowGridlineLa; }
            set { _displayShowGridlineLa = value; }
        }
        /// <summary>
        /// Display_ShowGridLineLb
        /// </summary>
        public int displayShowGridlineLb
        {
            get { return _displayShowGridlineLb; }
            set { _displayShowGridlineLb = value; }
        }
        /// <summary>
        /// Display_ShowGridLineab
        /// </summary>
        public int displayShowGridlineab
        {
            get { return _displayShowGridlineab; }
            set { _displayShowGridlineab = value; }
        }
        /// <summary>
        /// Display_ShowTolerance
        /// </summary>
        public int displayShowTolerance
        {
            get { return _displayShowTolerance; }
            set { _displayShowTolerance = value; }
        }
        /// <summary>
        /// Display_ShowConstantHueLocus
        /// </summary>
        public int displaydShowConstantHueLocus
        {
            get { return _displayShowConstantHueLocus; }
            set { _displayShowConstantHueLocus = value; }
        }
        /// <summary>
        /// Display_ShowConstantChromaLocus
        /// </summary>
        public int Display_ShowConstantChromaLocus
        {
            get { return _displayShowConstantChromaLocus; }
            set { _displayShowConstantChromaLocus = value; }
        }
        /// <summary>
        /// Display_ShowMasterTargetTolerance
        /// </summary>
        public int displayShowMasterTargetTolerance
        {
            get { return _displayShowMasterTargetTolerance; }
            set { _displayShowMasterTargetTolerance = value; }
        }
        /// <summary>
        /// Display_ShowAllData
        /// </summary>
        public int displayShowAllData
        {
            get { return _displayShowAllData; }
            set { _displayShowAllData = value; }
        }
        /// <summary>
        /// Display_ShowDataNumber
        /// </summary>
        public int displayShowDataNumber
        {
            get { return _displayShowDataNumber; }
            set { _displayShowDataNumber = value; }
        }
        /// <summary>
        /// Display_DataNumberFont
        /// </summary>
        public GraphFont displayDataNumberFont
        {
            // The reader assigns fields through this property's result, so GraphFont is a
            // reference type. The getter therefore hands out the same font object rather than a
            // copy, and changes made by a caller show up in this instance.
            get { return _displayDataNumberFont; }
            set { _displayDataNumberFont = value; }
        }
        /// <summary>
        /// Display_DataNumberFontColor
        /// </summary>
        public int displayDataNumberFontColor
        {
            get { return _displayDataNumberFontColor; }
            set { _displayDataNumberFontColor = value; }
        }
        /// <summary>
        /// Display_TargetColor
        /// </summary>
        public int displayTargetColor
        {
            get { return _displayTargetColor; }
            set { _displayTargetColor = value; }
        }
        /// <summary>
        /// Display_TargetMarker
        /// </summary>
        public int displayTargetMarker
        {
            get { return _displayTargetMarker; }
            set { _displayTargetMarker = value; }
        }
        /// <summary>
        /// Display_TargetTransparent
        /// </summary>
        public int displayTargetTransparent
        {
            get { return _displayTargetTransparent; }
            set { _displayTargetTransparent = value; }
        }
        /// <summary>
        /// Display_TargetSize
        /// </summary>
        public int displayTargetSize
        {
            get { return _displayTargetSize; }
            set { _displayTargetSize = value; }
        }
        /// <summary>
        /// Display_SelectedColor
        /// </summary>
        public int displaySelectedColor
        {
            get { return _displaySelectedColor; }
            set { _displaySelectedColor = value; }
        }
        /// <summary>
        /// Display_SelectedMarker
        /// </summary>
        public int displaySelectedMarker
        {
            get { return _displaySelectedMarker; }
            set { _displaySelectedMarker = value; }
        }
        /// <summary>
        /// Display_SelectedTransparent
        /// </summary>
        public int displaySelectedTransparent
        {
            get { return _displaySelectedTransparent; }
            set { _displaySelectedTransparent = value; }
        }
        /// <summary>
        /// Display_SelectedSize
        /// </summary>
        public int displaySelectedSize
        {
            get { return _displaySelectedSize; }
            set { _displaySelectedSize = value; }
        }
        /// <summary>
        /// Display_NonSelectedColor
        /// </summary>
        public int displayNonSelectedColor
        {
            get { return _displayNonSelectedColor; }
            set { _displayNonSelectedColor = value; }
        }
        /// <summary>
        /// Display_NonSelectedMarker
        /// </summary>
        public int displayNonSelectedMarker
        {
            get { return _displayNonSelectedMarker; }
            set { _displayNonSelectedMarker = value; }
        }
        /// <summary>
        /// Display_NonSelectedTransparent
        /// </summary>
        public int displayNonSelectedTransparent
        {
            get { return _displayNonSelectedTransparent; }
            set { _displayNonSelectedTransparent = value; }
        }
        /// <summary>
        /// Display_NonSelectedSize
        /// </summary>
        public int displayNonSelectedSize
        {
            get { return _displayNonSelectedSize; }
            set { _displayNonSelectedSize = value; }
        }
        /// <summary>
        /// m_3DOriginToTarget
        /// </summary>
        public int threeDOriginToTarget
        {
            get { return _threeDOriginToTarget; }
            set { _threeDOriginToTarget = value; }
        }
        /// <summary>
        /// m_3DL
        /// </summary>
        public double threeDL
        {
            // Filled from an 8-byte double in the stream, unlike the integer-valued 3D options
            // around it.
            get { return _threeDL; }
            set { _threeDL = value; }
        }
        /// <summary>
        /// m_3DA
        /// </summary>
        public double threeDA
        {
            get { return _threeDA; }
            set { _threeDA = value; }
        }
        /// <summary>
        /// m_3DB
        /// </summary>
        public double threeDB
        {
            get { return _threeDB; }
            set { _threeDB = value; }
        }
        /// <summary>
        /// m_3DShowColorSpace
        /// </summary>
        public int threeDShowColorSpace
        {
            get { return _threeDShowColorSpace; }
            set { _threeDShowColorSpace = value; }
        }
        /// <summary>
        /// m_3DColorSpace_Wireframe
        /// </summary>
        public int threeDColorSpaceWireframe
        {
            get { return _threeDColorSpaceWireframe; }
            set { _threeDColorSpaceWireframe = value; }
        }
        /// <summary>
        /// m_3DColorSpace_Dencity
        /// </summary>
        public int threeDColorSpaceDencity
        {
            get { return _threeDColorSpaceDencity; }
            set { _threeDColorSpaceDencity = value; }
        }
        /// <summary>
        /// m_3DColorSpace_Transparent
        /// </summary>
        public int threeDColorSpaceTransparent
        {
            get { return _threeDColorSpaceTransparent; }
            set { _threeDColorSpaceTransparent = value; }
        }
        /// <summary>
        /// m_3DZoom_Abs
        /// </summary>
        public int threeDZoomAbs
        {
            get { return _threeDZoomAbs; }
            set { _threeDZoomAbs = value; }
        }
        /// <summary>
        /// m_3DZoom_Diff
        /// </summary>
        public int threeDZoomDiff
        {
            get { return _threeDZoomDiff; }
            set { _threeDZoomDiff = value; }
        }
        /// <summary>
        /// 3Dカラースペース設定
        /// </summary>
        public List<S3DSetting> s3DSettingList
        {
            // The getter returns the list itself, not a copy, so entries a caller adds or removes
            // change this object's settings.
            get { return _s3DSettingList; }
            set { _s3DSettingList = value; }
        }
        /// <summary>
        /// Direction_RotateXZ
        /// </summary>
        public int directionRotateXZ
        {
            get { return _directionRotateXZ; }
            set { _directionRotateXZ = value; }
        }
        /// <summary>
        /// Direction_RotateYZ
        /// </summary>
        public int directionRotateYZ
        {
            get { return _directionRotateYZ; }
            set { _directionRotateYZ = value; }
        }
        /// <summary>
        /// Direction_Horz
        /// </summary>
        public int directionHorz
        {
            get { return _directionHorz; }
            set { _directionHorz = value; }
        }
        /// <summary>
        /// Direction_Vert
        /// </summary>
        public int directionVert
        {
            get { return _directionVert; }
            set { _directionVert = value; }
        }
        /// <summary>
        /// Direction_Strength
        /// </summary>
        public int directionStrength
        {
            get { return _directionStrength; }
            set { _directionStrength = value; }
        }
        /// <summary>
        /// Axis_ScaleColor
        /// </summary>
        public int axisScaleColor
        {
            get { return _axisScaleColor; }
            set { _axisScaleColor = value; }
        }
        /// <summary>
        /// Axis_FontColor
        /// </summary>
        public int axisFontColor
        {
            get { return _axisFontColor; }
            set { _axisFontColor = value; }
        }
        /// <summary>
        /// Axis_MaxRange
        /// </summary>
        public double axisMaxRange
        {
            // Read as an 8-byte double together with the major and minor units that follow it.
            get { return _axisMaxRange; }
            set { _axisMaxRange = value; }
        }
        /// <summary>
        /// Axis_MajorUnit
        /// </summary>
        public double axisMajorUnit
        {
            get { return _axisMajorUnit; }
            set { _axisMajorUnit = value; }
        }
        /// <summary>
        /// Axis_MinorUnit
        /// </summary>
        public double axisMinorUnit
        {
            get { return _axisMinorUnit; }
            set { _axisMinorUnit = value; }
        }
        /// <summary>
        /// Axis_NumberOfDecimal
        /// </summary>
        public int axisNumberOfDecimal
        {
            get { return _axisNumberOfDecimal; }
            set { _axisNumberOfDecimal = value; }
        }
        /// <summary>
        /// Axis_ShowTitle_L
        /// </summary>
        public int axisShowTitleL
        {
            get { return _axisShowTitleL; }
            set { _axisShowTitleL = value; }
        }
        /// <summary>
        /// Axis_ShowTitle_A
        /// </summary>
        public int axisShowTitleA
        {
            get { return _axisShowTitleA; }
            set { _axisShowTitleA = value; }
        }
        /// <summary>
        /// Axis_ShowTitle_B
        /// </summary>
        public int axisShowTitleB
        {
            get { return _axisShowTitleB; }
            set { _axisShowTitleB = value; }
        }
        /// <summary>
        /// Axis_Title_L
        /// </summary>
        public string axisTitleL
        {
            // Null on a new instance until getLab3DGraph fills it through
            // MesFileData.getStringData.
            get { return _axisTitleL; }
            set { _axisTitleL = value; }
        }
        /// <summary>
        /// Axis_Title_A
        /// </summary>
        public string axisTitleA
        {
            get { return _axisTitleA; }
            set { _axisTitleA = value; }
        }
        /// <summary>
        /// Axis_Title_B
        /// </summary>
        public string axisTitleB
        {
            get { return _axisTitleB; }
            set { _axisTitleB = value; }
        }
        /// <summary>
        /// Axis_TitleFont
        /// </summary>
        public GraphFont axisTitleFont
        {
            get { return _axisTitleFont; }
            set { _axisTitleFont = value; }
        }
        /// <summary>
        /// Axis_ScaleFont
        /// </summary>
        public GraphFont axisScaleFont
        {
            get { return _axisScaleFont; }
            set { _axisScaleFont = value; }
        }
        /// <summary>
        /// Title_FontColor
        /// </summary>
        public int titleFontColor
        {
            get { return _titleFontColor; }
            set { _titleFontColor = value; }
        }
        /// <summary>
        /// ShowTitle
        /// </summary>
        public int titleShowTitle
        {
            get { return _titleShowTitle; }
            set { _titleShowTitle = value; }
        }
        /// <summary>
        /// Title_Title
        /// </summary>
        public string titleTitle
        {
            // Null on a new instance until read; it comes between the title show flag and the
            // title font in the stream.
            get { return _titleTitle; }
            set { _titleTitle = value; }
        }
        /// <summary>
        /// Title_Font
        /// </summary>
        public GraphFont titleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }
        /// <summary>
        /// Misc_BackgroundColor
        /// </summary>
        public int miscBackgroundColor
        {
            get { return _miscBackgroundColor; }
            set { _miscBackgroundColor = value; }
        }
        /// <summary>
        /// Misc_AxisLineColor
        /// </summary>
        public int miscAxisLineColor
        {
            get { return _miscAxisLineColor; }
            set { _miscAxisLineColor = value; }
        }
        /// <summary>
        /// Misc_GridLineColor
        /// </summary>
        public int miscGridLineColor
        {
            get { return _miscGridLineColor; }
            set { _miscGridLineColor = value; }
        }
        /// <summary>
        /// Misc_EnableAxisColor
        /// </summary>
        public int miscEnableAxisColor
        {
            get { return _miscEnableAxisColor; }
            set { _miscEnableAxisColor = value; }
        }
        /// <summary>
        /// タイトル下拡張
        /// </summary>
        public DrawOleCrmDiffObj drawOleCrmDiffObj
        {
            // Null unless getLab3DGraph has assigned the object read from the tail of the record.
            get { return _drawOleCrmDiffObj; }
            set { _drawOleCrmDiffObj = value; }
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="mesFileDataStream">mesファイルの内容</param>
        /// <param name="encode">エンコード</param>
        /// <returns>結果</returns>
        public Lab3DGraph getLab3DGraph(BinaryReader mesFileDataStream, int encode)
        {
            // Stays null until the new instance is created. The catch resets it to null, so a
            // partly filled object is never returned.
            Lab3DGraph temp = null;
            // Holds the log message built in the catch; it is not used on success.
            string text = string.Empty;
            // Name of this method, obtained by reflection and used as the prefix of the log entry.
            string strFuncName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // Every read below is inside this try. A stream that ends early makes BinaryReader
            // throw EndOfStreamException, an encode value that Encoding.GetEncoding cannot map
            // also throws, and a helper reader can fail; each of these ends in the catch.
            try
            {


                // The result is a new object, and none of the properties of the instance this
                // method is called on are assigned here. The caller must use the returned value.
                temp = new Lab3DGraph();

                // The common OLE part comes first in the stream. getDrawOleObj is called on this
                // but not declared in this class, so it comes from DrawOleObj. Every later read
                // depends on it leaving the stream at the right position.
                temp.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                // From here on each value is read strictly in this order. ReadInt32 takes 4
                // little-endian bytes, so the ten display flags use 40 bytes before the first
                // font. Moving or dropping any line shifts every later field.
                temp.displayShowPseudoColorPlot = mesFileDataStream.ReadInt32();
                temp.displayShowGridlineLa = mesFileDataStream.ReadInt32();
                temp.displayShowGridlineLb = mesFileDataStream.ReadInt32();
                temp.displayShowGridlineab = mesFileDataStream.ReadInt32();
                temp.displayShowTolerance = mesFileDataStream.ReadInt32();
                temp.displaydShowConstantHueLocus = mesFileDataStream.ReadInt32();
                temp.Display_ShowConstantChromaLocus = mesFileDataStream.ReadInt32();
                temp.displayShowMasterTargetTolerance = mesFileDataStream.ReadInt32();
                temp.displayShowAllData = mesFileDataStream.ReadInt32();
                temp.displayShowDataNumber = mesFileDataStream.ReadInt32();
                // Data-number font: five 32-bit integers (20 bytes) and then eight single bytes,
                // 28 bytes in all before the face name.
                temp.displayDataNumberFont.lfHeight = mesFileDataStream.ReadInt32();
                temp.displayDataNumberFont.lfWidth = mesFileDataStream.ReadInt32();
                temp.displayDataNumberFont.lfEscapement = mesFileDataStream.ReadInt32();
                temp.displayDataNumberFont.lfOrientation = mesFileDataStream.ReadInt32();
                temp.displayDataNumberFont.lfWeight = mesFileDataStream.ReadInt32();
                temp.displayDataNumberFont.lfItalic = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfUnderline = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfStrikeOut = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfCharSet = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfOutPrecision = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfClipPrecision = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfQuality = mesFileDataStream.ReadByte();
                temp.displayDataNumberFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // The face name is a fixed block of FIfFaceNameLength bytes, decoded with the code
                // page given by encode. GetString does not stop at a zero byte, so any padding in
                // the block stays in the resulting string. The fixed length keeps the next field
                // in place whatever the real length of the name.
                temp.displayDataNumberFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Font colour, then colour, marker, transparency and size for the target, selected
                // and non-selected data: thirteen integers, 52 bytes.
                temp.displayDataNumberFontColor = mesFileDataStream.ReadInt32();
                temp.displayTargetColor = mesFileDataStream.ReadInt32();
                temp.displayTargetMarker = mesFileDataStream.ReadInt32();
                temp.displayTargetTransparent = mesFileDataStream.ReadInt32();
                temp.displayTargetSize = mesFileDataStream.ReadInt32();
                temp.displaySelectedColor = mesFileDataStream.ReadInt32();
                temp.displaySelectedMarker = mesFileDataStream.ReadInt32();
                temp.displaySelectedTransparent = mesFileDataStream.ReadInt32();
                temp.displaySelectedSize = mesFileDataStream.ReadInt32();
                temp.displayNonSelectedColor = mesFileDataStream.ReadInt32();
                temp.displayNonSelectedMarker = mesFileDataStream.ReadInt32();
                temp.displayNonSelectedTransparent = mesFileDataStream.ReadInt32();
                temp.displayNonSelectedSize = mesFileDataStream.ReadInt32();
                temp.threeDOriginToTarget = mesFileDataStream.ReadInt32();
                // ReadDouble takes 8 bytes each, so these three values use 24 bytes, against 4
                // bytes for each integer around them.
                temp.threeDL = mesFileDataStream.ReadDouble();
                temp.threeDA = mesFileDataStream.ReadDouble();
                temp.threeDB = mesFileDataStream.ReadDouble();
                temp.threeDShowColorSpace = mesFileDataStream.ReadInt32();
                temp.threeDColorSpaceWireframe = mesFileDataStream.ReadInt32();
                temp.threeDColorSpaceDencity = mesFileDataStream.ReadInt32();
                temp.threeDColorSpaceTransparent = mesFileDataStream.ReadInt32();
                temp.threeDZoomAbs = mesFileDataStream.ReadInt32();
                temp.threeDZoomDiff = mesFileDataStream.ReadInt32();
                // The count is fixed at fourteen and is not read from the stream. The record must
                // therefore hold exactly fourteen entries of four 32-bit integers each, 16 bytes
                // per entry and 224 bytes in all. Each entry is appended to the list the
                // constructor created empty, so the new object ends with fourteen entries.
                for (int i = 0; i < 14; i++)
                {
                    // A new S3DSetting is made on each pass, so list entries never share an
                    // object.
                    S3DSetting s3DSetting = new S3DSetting();
                    s3DSetting.color = mesFileDataStream.ReadInt32();
                    s3DSetting.wireframe = mesFileDataStream.ReadInt32();
                    s3DSetting.dencity = mesFileDataStream.ReadInt32();
                    s3DSetting.transparent = mesFileDataStream.ReadInt32();
                    temp.s3DSettingList.Add(s3DSetting);
                }
                // These five direction integers (20 bytes) must directly follow the last
                // colour-space entry.
                temp.directionRotateXZ = mesFileDataStream.ReadInt32();
                temp.directionRotateYZ = mesFileDataStream.ReadInt32();
                temp.directionHorz = mesFileDataStream.ReadInt32();
                temp.directionVert = mesFileDataStream.ReadInt32();
                temp.directionStrength = mesFileDataStream.ReadInt32();
                temp.axisScaleColor = mesFileDataStream.ReadInt32();
                temp.axisFontColor = mesFileDataStream.ReadInt32();
                // Axis range and units are doubles, 24 bytes together. The decimal count and the
                // three show-title flags after them are integers.
                temp.axisMaxRange = mesFileDataStream.ReadDouble();
                temp.axisMajorUnit = mesFileDataStream.ReadDouble();
                temp.axisMinorUnit = mesFileDataStream.ReadDouble();
                temp.axisNumberOfDecimal = mesFileDataStream.ReadInt32();
                temp.axisShowTitleL = mesFileDataStream.ReadInt32();
                temp.axisShowTitleA = mesFileDataStream.ReadInt32();
                temp.axisShowTitleB = mesFileDataStream.ReadInt32();
                // The three axis titles are read by MesFileData.getStringData with the same encode
                // value. That helper decides how many bytes each title consumes, so positions
                // after this point depend on the string contents, not on fixed offsets.
                temp.axisTitleL = MesFileData.getStringData(mesFileDataStream, encode);
                temp.axisTitleA = MesFileData.getStringData(mesFileDataStream, encode);
                temp.axisTitleB = MesFileData.getStringData(mesFileDataStream, encode);
                // Axis title font, with the same 28-byte layout plus face name as the data-number
                // font.
                temp.axisTitleFont.lfHeight = mesFileDataStream.ReadInt32();
                temp.axisTitleFont.lfWidth = mesFileDataStream.ReadInt32();
                temp.axisTitleFont.lfEscapement = mesFileDataStream.ReadInt32();
                temp.axisTitleFont.lfOrientation = mesFileDataStream.ReadInt32();
                temp.axisTitleFont.lfWeight = mesFileDataStream.ReadInt32();
                temp.axisTitleFont.lfItalic = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfUnderline = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfCharSet = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfQuality = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                temp.axisTitleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Axis scale font, in the same layout, follows the axis title font with nothing in
                // between.
                temp.axisScaleFont.lfHeight = mesFileDataStream.ReadInt32();
                temp.axisScaleFont.lfWidth = mesFileDataStream.ReadInt32();
                temp.axisScaleFont.lfEscapement = mesFileDataStream.ReadInt32();
                temp.axisScaleFont.lfOrientation = mesFileDataStream.ReadInt32();
                temp.axisScaleFont.lfWeight = mesFileDataStream.ReadInt32();
                temp.axisScaleFont.lfItalic = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfUnderline = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfCharSet = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfQuality = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                temp.axisScaleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Title colour and show flag come before the title text, which is read the same
                // way as the axis titles.
                temp.titleFontColor = mesFileDataStream.ReadInt32();
                temp.titleShowTitle = mesFileDataStream.ReadInt32();
                temp.titleTitle = MesFileData.getStringData(mesFileDataStream, encode);
                // Title font, again 28 bytes plus a fixed-length face name.
                temp.titleFont.lfHeight = mesFileDataStream.ReadInt32();
                temp.titleFont.lfWidth = mesFileDataStream.ReadInt32();
                temp.titleFont.lfEscapement = mesFileDataStream.ReadInt32();
                temp.titleFont.lfOrientation = mesFileDataStream.ReadInt32();
                temp.titleFont.lfWeight = mesFileDataStream.ReadInt32();
                temp.titleFont.lfItalic = mesFileDataStream.ReadByte();
                temp.titleFont.lfUnderline = mesFileDataStream.ReadByte();
                temp.titleFont.lfStrikeOut = mesFileDataStream.ReadByte();
                temp.titleFont.lfCharSet = mesFileDataStream.ReadByte();
                temp.titleFont.lfOutPrecision = mesFileDataStream.ReadByte();
                temp.titleFont.lfClipPrecision = mesFileDataStream.ReadByte();
                temp.titleFont.lfQuality = mesFileDataStream.ReadByte();
                temp.titleFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                temp.titleFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                // Four misc colour and flag integers close the fixed part of the layout.
                temp.miscBackgroundColor = mesFileDataStream.ReadInt32();
                temp.miscAxisLineColor = mesFileDataStream.ReadInt32();
                temp.miscGridLineColor = mesFileDataStream.ReadInt32();
                temp.miscEnableAxisColor = mesFileDataStream.ReadInt32();
                // This DrawOleCrmDiffObj is created only to call its reader. The object that the
                // reader returns, not this one, is the one stored.
                DrawOleCrmDiffObj drawOleCrmDiffObj = new DrawOleCrmDiffObj();
                temp.drawOleCrmDiffObj = drawOleCrmDiffObj.getDrawOleCrmDiffObj(mesFileDataStream);
            }
            catch (Exception ex)
            {
                // The message is built in this order: resource prefix, exception text, separator
                // resource, stack trace and line-break resource.
                text = Properties.Resources.MSG_FILE_OPERATE_EXP1;
                text = text + ex.Message + Properties.Resources.MSG_FORMAT_TABS_EXP2 + ex.StackTrace + Properties.Resources.CSTR_BREAK_KAIGYO;
                // The entry is logged with the method name in front. The project-name and log-ID
                // resources and the number 842 are passed to TheLogger.Error as they stand.
                TheLogger.Error(strFuncName + text, Properties.Resources.PJ_NAMELIB, Properties.Resources.LIB_LOG_ID, 842);
                // Discards whatever was read so far. The stream is not rewound, so its position
                // stays where the failing read stopped.
                temp = null;
            }
            // Callers must check for null. On success this is the filled new instance, and the
            // stream is positioned just past the DrawOleCrmDiffObj block.
            return temp;
        }
    }
}
