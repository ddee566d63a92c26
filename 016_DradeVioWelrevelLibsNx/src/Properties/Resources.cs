/*
 * Holds this assembly's fixed strings and marker images as compile-time constants and getters;
 * there is no state and no order of calls. Most strings repeat their own constant name as their
 * value, so the quoted value, not the identifier, is the text that reaches a lookup. The other
 * strings differ from their names and carry the literal word, format pattern, separator or log
 * fragment itself. The cell patterns use composite-format alignment, which pads short text but
 * never cuts long text. The five marker getters all decode the same Base64 text again on every
 * read.
 */
using System;

namespace DradeVio.Welrevel.Libs.Nx.Properties
{
    /// <summary>
    /// The one string and image table of this assembly. A string is the key that TheGlobalization
    /// translates, except the print cells, separators and log texts, which are used as they are.
    /// The marker icons are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Like most keys here, the value equals the name. Renaming the constant leaves the value
        /// the same, but editing the quoted text changes which translation entry is requested.
        /// </summary>
        internal const string Caption_0266_Warning = "Caption_0266_Warning";

        internal const string Caption_often_00007_OK = "Caption_often_00007_OK";

        internal const string Caption_often_00009_Warning = "Caption_often_00009_Warning";

        internal const string Confirm_ContinueWith_ExistingUserIlluminant = "Confirm_ContinueWith_ExistingUserIlluminant";

        internal const string Confirm_OverwriteImportedUserEquationUserIlluminantData_Message = "Confirm_OverwriteImportedUserEquationUserIlluminantData_Message";

        internal const string Confirm_OverwriteUserEquation_Caption = "Confirm_OverwriteUserEquation_Caption";

        internal const string Confirm_OverwriteUserEquation_Message = "Confirm_OverwriteUserEquation_Message";

        internal const string DtoIsNotPersistMessage = "DtoIsNotPersistMessage";

        internal const string DtoIsNotPersistTitle = "DtoIsNotPersistTitle";

        internal const string DtoWrongTypeMessage = "DtoWrongTypeMessage";

        internal const string DtoWrongTypeTitle = "DtoWrongTypeTitle";

        internal const string ERR_MSG_DATA_BROKEN = "ERR_MSG_DATA_BROKEN";

        internal const string ERR_MSG_FILE_HAS_UNSUPPORTED_TYPE = "ERR_MSG_FILE_HAS_UNSUPPORTED_TYPE";

        internal const string ERR_TITLE_WELREVEL_NOT_EXEC_SOMETHING = "ERR_TITLE_WELREVEL_NOT_EXEC_SOMETHING";

        internal const string Error = "Error";

        internal const string ErrorMessage_Title = "ErrorMessage_Title";

        /// <summary>
        /// Numbered keys are unrelated lookups despite neighbouring numbers: Exception_0200 and
        /// Exception_0201 each need their own translation entry.
        /// </summary>
        internal const string Exception_0198 = "Exception_0198";

        internal const string Exception_0200 = "Exception_0200";

        internal const string Exception_0201 = "Exception_0201";

        internal const string Exception_0230 = "Exception_0230";

        internal const string Exception_0266 = "Exception_0266";

        internal const string Exception_0290 = "Exception_0290";

        internal const string Exception_0333 = "Exception_0333";

        internal const string Exception_0334 = "Exception_0334";

        internal const string Exception_0907 = "Exception_0907";

        internal const string FOR_OPERATION_AUXILIARY_POSSIBLE = "FOR_OPERATION_AUXILIARY_POSSIBLE";

        internal const string FileAlreadyOpenApplicationException = "FileAlreadyOpenApplicationException";

        internal const string FileLockApplicationException = "FileLockApplicationException";

        internal const string IDS_DATA_PROPERTYTAB_ADDITIONAL = "IDS_DATA_PROPERTYTAB_ADDITIONAL";

        internal const string IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG = "IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG";

        internal const string IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG_MESSAGE = "IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG_MESSAGE";

        /// <summary>
        /// A single double-quote character, used as is. Placing it on both sides of abc gives "abc"
        /// with the quotes.
        /// </summary>
        internal const string IDS_DOUBLE_QUOTE = "\"";

        /// <summary>
        /// The values are the plain words FAIL and PASS, not their constant names, unlike IDS_PASS
        /// further down, whose value repeats its name.
        /// </summary>
        internal const string IDS_EC_FAIL = "FAIL";

        internal const string IDS_EC_PASS = "PASS";

        /// <summary>
        /// A negative width left-aligns the argument in three characters, so A becomes A plus two
        /// spaces. Text longer than three characters is not cut and widens the row.
        /// </summary>
        internal const string IDS_ILLUMINANT_CELL = "{0,-3}";

        /// <summary>
        /// A two-character literal. Placed in IDS_ILLUMINANT_CELL it becomes UI plus one trailing
        /// space, filling the three-character cell.
        /// </summary>
        internal const string IDS_IL_CUSTOM = "UI";

        /// <summary>
        /// A left-aligned cell seven characters wide, between the short (4) and long (14) item-name
        /// cells. For example, L* becomes L* followed by five spaces.
        /// </summary>
        internal const string IDS_ITEM_NAME_CELL = "{0,-7}";

        /// <summary>
        /// A fourteen-character left-aligned cell. A ten-character name gains four trailing spaces,
        /// and a name of fifteen characters or more is printed whole, pushing the next cell right.
        /// </summary>
        internal const string IDS_ITEM_NAME_LONG_CELL = "{0,-14}";

        /// <summary>
        /// A four-character left-aligned cell, so a* becomes a* plus two spaces.
        /// </summary>
        internal const string IDS_ITEM_NAME_SHORT_CELL = "{0,-4}";

        /// <summary>
        /// The left, middle and right keys differ only in their last word, and each value must
        /// match its translation entry character for character.
        /// </summary>
        internal const string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_LEFT = "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_LEFT";

        internal const string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_MIDDLE = "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_MIDDLE";

        internal const string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_RIGHT = "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_RIGHT";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE = "IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE_COLOR = "IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE_COLOR";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE = "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_COLOR = "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_COLOR";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_RADIUS = "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_RADIUS";

        internal const string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_WEIGHT = "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_WEIGHT";

        internal const string IDS_LIBS_NX_GRAPH_AXIS = "IDS_LIBS_NX_GRAPH_AXIS";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_DATA = "IDS_LIBS_NX_GRAPH_AXIS_DATA";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE = "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO = "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE = "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO = "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE = "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO = "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE = "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_NUMBER_OF_DIVISIONS = "IDS_LIBS_NX_GRAPH_AXIS_NUMBER_OF_DIVISIONS";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_SERIES = "IDS_LIBS_NX_GRAPH_AXIS_SERIES";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE = "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR = "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT = "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT = "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE = "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_X = "IDS_LIBS_NX_GRAPH_AXIS_X";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_Y = "IDS_LIBS_NX_GRAPH_AXIS_Y";

        internal const string IDS_LIBS_NX_GRAPH_AXIS_Y1 = "IDS_LIBS_NX_GRAPH_AXIS_Y1";

        internal const string IDS_LIBS_NX_GRAPH_BACKGROUND = "IDS_LIBS_NX_GRAPH_BACKGROUND";

        internal const string IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR = "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY = "IDS_LIBS_NX_GRAPH_DISPLAY";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_DATA = "IDS_LIBS_NX_GRAPH_DISPLAY_DATA";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_GRID = "IDS_LIBS_NX_GRAPH_DISPLAY_GRID";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND = "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE = "IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_OPTION = "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_TARGET = "IDS_LIBS_NX_GRAPH_DISPLAY_TARGET";

        internal const string IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE = "IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE";

        internal const string IDS_LIBS_NX_GRAPH_GRID = "IDS_LIBS_NX_GRAPH_GRID";

        internal const string IDS_LIBS_NX_GRAPH_HISTOGRAM = "IDS_LIBS_NX_GRAPH_HISTOGRAM";

        internal const string IDS_LIBS_NX_GRAPH_HISTOGRAM_COLOR = "IDS_LIBS_NX_GRAPH_HISTOGRAM_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_LABEL = "IDS_LIBS_NX_GRAPH_LABEL";

        internal const string IDS_LIBS_NX_GRAPH_LINE_COLOR = "IDS_LIBS_NX_GRAPH_LINE_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_LINE_STYLE = "IDS_LIBS_NX_GRAPH_LINE_STYLE";

        internal const string IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000 = "IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000";

        internal const string IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST = "IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST";

        internal const string IDS_LIBS_NX_GRAPH_MARKER = "IDS_LIBS_NX_GRAPH_MARKER";

        internal const string IDS_LIBS_NX_GRAPH_MARKER_COLOR = "IDS_LIBS_NX_GRAPH_MARKER_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_OTHERS = "IDS_LIBS_NX_GRAPH_OTHERS";

        internal const string IDS_LIBS_NX_GRAPH_PANE = "IDS_LIBS_NX_GRAPH_PANE";

        internal const string IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR = "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_PANE_COLOR = "IDS_LIBS_NX_GRAPH_PANE_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR = "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_C = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_C";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_COLORIMETRIC_LIST = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_COLORIMETRIC_LIST";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_TWO = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_TWO";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_L = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_L";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_ITEM_REFLECTANCE = "IDS_LIBS_NX_GRAPH_PLOT_ITEM_REFLECTANCE";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_TYPE_Y_xy = "IDS_LIBS_NX_GRAPH_PLOT_TYPE_Y_xy";

        internal const string IDS_LIBS_NX_GRAPH_PLOT_TYPE_xy = "IDS_LIBS_NX_GRAPH_PLOT_TYPE_xy";

        internal const string IDS_LIBS_NX_GRAPH_SAMPLE = "IDS_LIBS_NX_GRAPH_SAMPLE";

        internal const string IDS_LIBS_NX_GRAPH_SCALE_SETTING = "IDS_LIBS_NX_GRAPH_SCALE_SETTING";

        internal const string IDS_LIBS_NX_GRAPH_TAB_AXIS_XY = "IDS_LIBS_NX_GRAPH_TAB_AXIS_XY";

        internal const string IDS_LIBS_NX_GRAPH_TAB_AXIS_Y = "IDS_LIBS_NX_GRAPH_TAB_AXIS_Y";

        internal const string IDS_LIBS_NX_GRAPH_TARGET = "IDS_LIBS_NX_GRAPH_TARGET";

        internal const string IDS_LIBS_NX_GRAPH_TITLE = "IDS_LIBS_NX_GRAPH_TITLE";

        internal const string IDS_LIBS_NX_GRAPH_TITLE_COLOR = "IDS_LIBS_NX_GRAPH_TITLE_COLOR";

        internal const string IDS_LIBS_NX_GRAPH_TITLE_FONT = "IDS_LIBS_NX_GRAPH_TITLE_FONT";

        internal const string IDS_LIBS_NX_GRAPH_TITLE_TEXT = "IDS_LIBS_NX_GRAPH_TITLE_TEXT";

        internal const string IDS_LIBS_NX_GRAPH_TITLE_VISIBLE = "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE";

        internal const string IDS_LIBS_NX_GRAPH_TOLERANCE = "IDS_LIBS_NX_GRAPH_TOLERANCE";

        internal const string IDS_LIBS_NX_GRAPH_WARNING = "IDS_LIBS_NX_GRAPH_WARNING";

        internal const string IDS_LIBS_NX_MASK_5F = "IDS_LIBS_NX_MASK_5F";

        /// <summary>
        /// Three dashes, used as is. Through IDS_NUMBER_CELL they become six spaces followed by
        /// ---, so the dashes line up with right-aligned numbers.
        /// </summary>
        internal const string IDS_NOT_AVALAIBLE = "---";

        /// <summary>
        /// A positive width right-aligns the argument in nine characters. 12.5 gives five spaces
        /// followed by 12.5. With string.Format and no format provider, the current culture decides
        /// the decimal separator.
        /// </summary>
        internal const string IDS_NUMBER_CELL = "{0,9}";

        /// <summary>
        /// A two-character left-aligned cell. 10 fills it exactly, and 2 gets one trailing space.
        /// </summary>
        internal const string IDS_OBSERVATION_CONDITION_CELL = "{0,-2}";

        internal const string IDS_PASS = "IDS_PASS";

        /// <summary>
        /// The same character as ArchiveImageFilePathSeparator, but the two are separate constants,
        /// so editing one leaves the other unchanged.
        /// </summary>
        internal const string IDS_PIPE_GT = "|";

        internal const string IDS_PP_KEY_LABEL_302 = "IDS_PP_KEY_LABEL_302";

        internal const string IDS_PP_USER_EQUATION = "IDS_PP_USER_EQUATION";

        /// <summary>
        /// Its value is the literal word Sample rather than the constant's name, so the text is
        /// used as it stands.
        /// </summary>
        internal const string IDS_PRINTER_SAMPLE_NAME = "Sample";

        /// <summary>
        /// The widest cell, left-aligned in 24 characters. Sample (6 characters) gains 18 trailing
        /// spaces.
        /// </summary>
        internal const string IDS_TARGET_SAMPLE_CELL = "{0,-24}";

        internal const string ID_100000724_SpectralGraph = "ID_100000724_SpectralGraph";

        internal const string ID_KSTR_14 = "ID_KSTR_14";

        internal const string ID_TI_STD_FIELD_HUE = "ID_TI_STD_FIELD_HUE";

        internal const string ID_TI_STD_FIELD_VALUE = "ID_TI_STD_FIELD_VALUE";

        internal const string INFO_NO_INFOMATION = "INFO_NO_INFOMATION";

        internal const string InvalidReadDataApplicationException = "InvalidReadDataApplicationException";

        internal const string JKFT_Y1FV = "JKFT_Y1FV";

        /// <summary>
        /// Begins with a space so it can follow text directly: Read plus this gives "Read Failed to
        /// read the object section."
        /// </summary>
        internal const string MesFileData_getObjectSection_Error1 = " Failed to read the object section.";

        /// <summary>
        /// The same text as exception_trace, with one more leading space than
        /// NxSystemDef.LOG_STACKTRACE ("StackTrace: ").
        /// </summary>
        internal const string MesFileData_getObjectSection_StackTrace = " StackTrace: ";

        /// <summary>
        /// Begins with a space, so a method name joins directly: Load plus this gives "Load Leave".
        /// </summary>
        internal const string MethodLeave = " Leave";

        internal const string MultiChannelGraph = "MultiChannelGraph";

        internal const string New = "New";

        internal const string Nx_CouldNotConvert = "Nx_CouldNotConvert";

        internal const string Nx_Histogram = "Nx_Histogram";

        internal const string Nx_HistogramStandardColor = "Nx_HistogramStandardColor";

        internal const string Nx_IsNull = "Nx_IsNull";

        /// <summary>
        /// Its value drops the _COMMON suffix of the constant's name, so it is the bare text
        /// OpenMesFile.
        /// </summary>
        internal const string OpenMesFile_COMMON = "OpenMesFile";

        /// <summary>
        /// The three OpenMesFile error fragments carry their own spaces. "Error: " + "bad header" +
        /// " Line: " + 12 + " Method: " + "Read" gives "Error: bad header Line: 12 Method: Read".
        /// </summary>
        internal const string OpenMesFile_ERROR_BEGIN = "Error: ";

        internal const string OpenMesFile_ERROR_LINE = " Line: ";

        internal const string OpenMesFile_ERROR_METHOD = " Method: ";

        internal const string PlotSpectralAbs = "PlotSpectralAbs";

        internal const string PlotSpectralAbsDiff = "PlotSpectralAbsDiff";

        internal const string PlotSpectralKbyS = "PlotSpectralKbyS";

        internal const string PlotSpectralKbySDiff = "PlotSpectralKbySDiff";

        internal const string PlotSpectralRef = "PlotSpectralRef";

        internal const string PlotSpectralRefDiff = "PlotSpectralRefDiff";

        internal const string SETTING_CALIBRATION_DOC_URL = "SETTING_CALIBRATION_DOC_URL";

        internal const string SETTING_CALIBRATION_TITLE = "SETTING_CALIBRATION_TITLE";

        internal const string STRID_NX_MESFILECONV_ERR_067 = "STRID_NX_MESFILECONV_ERR_067";

        internal const string STRID_NX_MESFILECONV_ERR_068 = "STRID_NX_MESFILECONV_ERR_068";

        internal const string STRID_NX_MESFILECONV_ERR_069 = "STRID_NX_MESFILECONV_ERR_069";

        internal const string STRID_NX_MESFILECONV_ERR_108 = "STRID_NX_MESFILECONV_ERR_108";

        internal const string SameNameAlreadyExistise = "SameNameAlreadyExistise";

        internal const string SaveDirectoryNotFoundApplicationException = "SaveDirectoryNotFoundApplicationException";

        internal const string Throw_0050 = "Throw_0050";

        internal const string USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX = "USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX";

        internal const string UserDefinedInfoListAlreadyRegistered = "UserDefinedInfoListAlreadyRegistered";

        internal const string UserEquationSettingItemDefaultName = "UserEquationSettingItemDefaultName";

        internal const string UserEquation_Fail_Save = "UserEquation_Fail_Save";

        internal const string WRXB_1R1R = "WRXB_1R1R";

        internal const string WS3Y_865 = "WS3Y_865";

        internal const string Warning = "Warning";

        /// <summary>
        /// A three-part version pattern: the arguments 1, 4 and 2 give 1.4.2. string.Format throws
        /// FormatException if a third argument is not supplied.
        /// </summary>
        internal const string eDeviceFirmwareDefaultFormat = "{0}.{1}.{2}";

        /// <summary>
        /// A two-part version pattern: 2 and 7 give 2.7. A third argument is accepted but does not
        /// appear in the result.
        /// </summary>
        internal const string eDeviceFirmwareMaeStudioFormat = "{0}.{1}";

        internal const string eFailedGetColorAbsGraph = "eFailedGetColorAbsGraph";

        internal const string eFailedGetColorDiffGraph = "eFailedGetColorDiffGraph";

        internal const string eFailedGetKMLineGraph = "eFailedGetKMLineGraph";

        internal const string eFailedGetKMNXYGraph = "eFailedGetKMNXYGraph";

        internal const string eFailedGetKMSpectralGraph = "eFailedGetKMSpectralGraph";

        internal const string eFailedGetKMXYGraph = "eFailedGetKMXYGraph";

        internal const string eFailedGetLab3DGraph = "eFailedGetLab3DGraph";

        internal const string eFailedGetLabel = "eFailedGetLabel";

        internal const string eFailedGetList = "eFailedGetList";

        internal const string eFailedGetPictureViewer = "eFailedGetPictureViewer";

        internal const string eFailedGetRALLELORPseudoColg = "eFailedGetRALLELORPseudoColg";

        internal const string eFailedGetShape = "eFailedGetShape";

        internal const string eFailedGetTrendGraph = "eFailedGetTrendGraph";

        internal const string eFailedReadFile = "eFailedReadFile";

        /// <summary>
        /// Its value has no e prefix, unlike the constant's name: it is FileData.
        /// </summary>
        internal const string eFileData = "FileData";

        internal const string eInvalidGraph = "eInvalidGraph";

        /// <summary>
        /// Ends with a space so a following name joins directly: adding OpenMesFile gives "Error
        /// occurred in OpenMesFile".
        /// </summary>
        internal const string eOccurredIn = "Error occurred in ";

        /// <summary>
        /// The same text as OpenMesFile_ERROR_BEGIN, but the two are separate constants, so
        /// changing one does not change the other.
        /// </summary>
        internal const string errorJoin = "Error: ";

        /// <summary>
        /// Each of these three fragments begins with a space. Read + exception + exception_message
        /// + denied gives "Read Exception Message: denied".
        /// </summary>
        internal const string exception = " Exception";

        internal const string exception_message = " Message: ";

        internal const string exception_trace = " StackTrace: ";

        internal const string ValidateAxisXProperty = "ValidateAxisXProperty";

        internal const string ValidateAxisYProperty = "ValidateAxisYProperty";

        /// <summary>
        /// Both this and CS_LF are a carriage return plus a line feed, two characters long, fixed
        /// on every platform, unlike Environment.NewLine.
        /// </summary>
        internal const string CSTR_BREAK_KAIGYO = "\r\n";

        internal const string CS_LF = "\r\n";

        internal const string CS_MDL_MSG1_ERR_PROCESS = "CS_MDL_MSG1_ERR_PROCESS";

        internal const string CS_MDL_MSG2_ERR_MESSAGE = "CS_MDL_MSG2_ERR_MESSAGE";

        internal const string CanNotConnectErrorMessage = "CanNotConnectErrorMessage";

        internal const string CaptionQcSettingsLabelDisplayOptionsLineStyleDashed = "CaptionQcSettingsLabelDisplayOptionsLineStyleDashed";

        internal const string CaptionQcSettingsLabelDisplayOptionsLineStyleDotted = "CaptionQcSettingsLabelDisplayOptionsLineStyleDotted";

        internal const string CaptionQcSettingsLabelDisplayOptionsLineStyleSolid = "CaptionQcSettingsLabelDisplayOptionsLineStyleSolid";

        internal const string Color_Hunter_L = "Color_Hunter_L";

        internal const string Color_Hunter_a = "Color_Hunter_a";

        internal const string Color_Hunter_b = "Color_Hunter_b";

        internal const string CsvIoPathSetting_SelectedSample = "CsvIoPathSetting_SelectedSample";

        internal const string DATA_FILE_PATH = "DATA_FILE_PATH";

        internal const string DataproperConditionControl = "DataproperConditionControl";

        internal const string DialogMessageBox228 = "DialogMessageBox228";

        internal const string DialogMessageBox230 = "DialogMessageBox230";

        internal const string DialogMessageBox568 = "DialogMessageBox568";

        internal const string DialogMessageBox570 = "DialogMessageBox570";

        internal const string DialogMessageBox574 = "DialogMessageBox574";

        internal const string E5932 = "E5932";

        internal const string E6038 = "E6038";

        internal const string ELAbs94Value = "ELAbs94Value";

        internal const string E_HALADJ_SA_INPUT_VALUE = "E_HALADJ_SA_INPUT_VALUE";

        internal const string FigureItemTrendGraph = "FigureItemTrendGraph";

        internal const string GUIID_R20120481 = "GUIID_R20120481";

        internal const string Gloss = "Gloss";

        internal const string GroupTraitControl_NoGroup = "GroupTraitControl_NoGroup";

        internal const string HueArcAxisTitleChroma = "HueArcAxisTitleChroma";

        internal const string HueArcAxisTitleHueAngle = "HueArcAxisTitleHueAngle";

        internal const string HueArcAxisValueWithoutUnit = "HueArcAxisValueWithoutUnit";

        internal const string ID5E017CF66AFF41B18FC5DA1E9A43E186 = "ID5E017CF66AFF41B18FC5DA1E9A43E186";

        internal const string InvalidCastDTO = "InvalidCastDTO";

        internal const string InvalidNullDTO = "InvalidNullDTO";

        internal const string KEY_IMAGECONTROL103 = "KEY_IMAGECONTROL103";

        internal const string KEY_IMAGECONTROL104 = "KEY_IMAGECONTROL104";

        internal const string KEY_MESD1_MESSAGE015 = "KEY_MESD1_MESSAGE015";

        internal const string KEY_MESSAGE126 = "KEY_MESSAGE126";

        internal const string KEY_MESSAGE133 = "KEY_MESSAGE133";

        internal const string KM_LOG_WTF_TYPEID_CS_Constant = "KM_LOG_WTF_TYPEID_CS_Constant";

        internal const string LIBS_NX_GRAPH_TAB_AXIS_X_2 = "LIBS_NX_GRAPH_TAB_AXIS_X_2";

        internal const string LIBS_NX_GRAPH_TAB_AXIS_Y1_2 = "LIBS_NX_GRAPH_TAB_AXIS_Y1_2";

        internal const string LIBS_NX_GRAPH_TAB_AXIS_Y2_2 = "LIBS_NX_GRAPH_TAB_AXIS_Y2_2";

        internal const string LabelCheckedAverageStaticValue = "LabelCheckedAverageStaticValue";

        internal const string LabelCheckedStaticValue = "LabelCheckedStaticValue";

        internal const string LabelSelectedStaticValue = "LabelSelectedStaticValue";

        internal const string LowerCase_x_NAME = "LowerCase_x_NAME";

        internal const string LowerCase_x_SYMBOL = "LowerCase_x_SYMBOL";

        internal const string LowerCase_y_NAME = "LowerCase_y_NAME";

        internal const string LowerCase_y_SYMBOL = "LowerCase_y_SYMBOL";

        internal const string M34298 = "M34298";

        internal const string M61442 = "M61442";

        internal const string M61494 = "M61494";

        internal const string M64126 = "M64126";

        internal const string MEAN = "MEAN";

        internal const string MSG_004021 = "MSG_004021";

        internal const string MSG_004403 = "MSG_004403";

        internal const string MSG_004406 = "MSG_004406";

        internal const string MSG_004407 = "MSG_004407";

        internal const string MSG_004408 = "MSG_004408";

        internal const string MSG_FILE_OPERATE_EXP1 = "MSG_FILE_OPERATE_EXP1";

        internal const string MSG_FORMAT_TABS_EXP2 = "MSG_FORMAT_TABS_EXP2";

        internal const string MSG_HUE_GRAPH_DEFAULT_TITLE = "MSG_HUE_GRAPH_DEFAULT_TITLE";

        internal const string MSG_HUE_GRAPH_SELECTED_ITEM_MATCHING_DATA = "MSG_HUE_GRAPH_SELECTED_ITEM_MATCHING_DATA";

        internal const string MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA = "MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA";

        internal const string MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA_ON_AVERAGE_COLUMN = "MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA_ON_AVERAGE_COLUMN";

        internal const string Meas_555WaveLengthThreshold = "Meas_555WaveLengthThreshold";

        internal const string Meas_Threshold = "Meas_Threshold";

        internal const string Meas_YMax = "Meas_YMax";

        internal const string MessageDialogTitle_DialogTitleMessage = "MessageDialogTitle_DialogTitleMessage";

        internal const string NxEvaluation_ApplyNotPossible = "NxEvaluation_ApplyNotPossible";

        internal const string NxEvaluation_ConditionNotFount = "NxEvaluation_ConditionNotFount";

        internal const string NxEvaluation_ObserverNotFound = "NxEvaluation_ObserverNotFound";

        internal const string NxEvaluation_RequiredParamValue = "NxEvaluation_RequiredParamValue";

        internal const string OpenFileNotFoundApplicationException_Message = "OpenFileNotFoundApplicationException_Message";

        internal const string Option_Button_Confirm = "Option_Button_Confirm";

        internal const string OverMaxConnectSensorsMessage = "OverMaxConnectSensorsMessage";

        internal const string PJ_NAMELIB = "PJ_NAMELIB";

        internal const string PostProcExecutionHistoryGridView_Selected = "PostProcExecutionHistoryGridView_Selected";

        internal const string PropertyItemSettings128 = "PropertyItemSettings128";

        internal const string RESOURCE_ID_FAILED_READ_FILE = "RESOURCE_ID_FAILED_READ_FILE";

        internal const string RESOURCE_ID_FAILED_READ_FILE_DETAIL = "RESOURCE_ID_FAILED_READ_FILE_DETAIL";

        internal const string RESOURCE_ID_LOGFOLDER_ERROR_PATH = "RESOURCE_ID_LOGFOLDER_ERROR_PATH";

        internal const string RESOURCE_ID_METHOD_NAME = "RESOURCE_ID_METHOD_NAME";

        internal const string RESOURCE_ID_NX_FILEIMPORT_FILENAME = "RESOURCE_ID_NX_FILEIMPORT_FILENAME";

        internal const string RESOURCE_ID_STACKTRACE = "RESOURCE_ID_STACKTRACE";

        internal const string RootMenu_MeasurementDataList_QcGrid_RowHeader_Group = "RootMenu_MeasurementDataList_QcGrid_RowHeader_Group";

        internal const string SampleEvaluationTab = "SampleEvaluationTab";

        internal const string TargetEvaluationTab = "TargetEvaluationTab";

        internal const string TrendGraphItemImageId = "TrendGraphItemImageId";

        internal const string ULPassInputCheckCondition1 = "ULPassInputCheckCondition1";

        internal const string ULPassInputCheckCondition2 = "ULPassInputCheckCondition2";

        internal const string ULPassInputCheckCondition3 = "ULPassInputCheckCondition3";

        internal const string ULPassInputCheckCondition4 = "ULPassInputCheckCondition4";

        internal const string UserEquation_SettingFilterView = "UserEquation_SettingFilterView";

        internal const string XyGraphModel_InvalidObservationNo = "XyGraphModel_InvalidObservationNo";

        internal const string Y_NAME = "Y_NAME";

        internal const string Y_SYMBOL = "Y_SYMBOL";

        internal const string _idDrawITE = "_idDrawITE";

        internal const string _idITEGraphCustomStyle = "_idITEGraphCustomStyle";

        internal const string _idsITEGraph = "_idsITEGraph";

        internal const string cs_messageDummy = "cs_messageDummy";

        internal const string cs_messageidDummy = "cs_messageidDummy";

        internal const string hipQ8dK6FLWNkq6niO = "hipQ8dK6FLWNkq6niO";

        internal const string hnswS0gR9VTCc2mivI = "hnswS0gR9VTCc2mivI";

        internal const string hphLrijXkQl5exQBB3 = "hphLrijXkQl5exQBB3";

        internal const string htfvNwOKdykR3UOxqZ = "htfvNwOKdykR3UOxqZ";

        internal const string hwRjZ1LspiQyCH1GUN = "hwRjZ1LspiQyCH1GUN";

        internal const string hzxlDNIORr3cmFXa1y = "hzxlDNIORr3cmFXa1y";

        internal const string StringNoUV = "StringNoUV";

        internal const string TrendGraphItemSmall = "TrendGraphItemSmall";

        internal const string Resources_i18n_0009 = "Resources_i18n_0009";

        internal const string ErrorLogPath = "ErrorLogPath";

        internal const string WithMacPath = "WithMacPath";

        internal const string MAIN_PROJ_GUID = "MAIN_PROJ_GUID";

        internal const string FILE_NAME = "TrendGraph";

        internal const string LIB_LOG_ID = "LIB_LOG_ID";

        /// <summary>
        /// A vertical bar cannot occur in a Windows file name, so paths joined with it split back
        /// without ambiguity: a.png|b.png splits into a.png and b.png.
        /// </summary>
        internal const string ArchiveImageFilePathSeparator = "|";

        /// <summary>
        /// A non-ASCII key. The source file's encoding must preserve these characters, or the value
        /// changes and the translation lookup no longer finds its entry.
        /// </summary>
        internal const string 頭出し画像 = "頭出し画像";

        /// <summary>
        /// Extension of the old signal colour result file.
        /// </summary>
        internal const string NX_SIGNALCOLOR = ".otr";

        /// <summary>
        /// Extension of the signal colour result file of this program.
        /// </summary>
        internal const string WELREVEL_SIGNALCOLOR = ".otrx";

        /// <summary>
        /// Blank 16 x 16 placeholder image (PNG) for the marker icons.
        /// </summary>
        private const string BlankIcon = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAEklEQVR4nGNgGAWjYBSMAggAAAQQAAFVN1rQAAAAAElFTkSuQmCC";

        /// <summary>
        /// An expression-bodied getter, so each read decodes BlankIcon again and returns a new
        /// array. A caller may change its array without affecting later reads, but reading it in a
        /// loop repeats the decode each time.
        /// </summary>
        internal static byte[] graph_ex_circle => Convert.FromBase64String(BlankIcon);

        /// <summary>
        /// Returns the same bytes as graph_ex_circle, so giving this marker its own image means
        /// changing only this getter.
        /// </summary>
        internal static byte[] graph_ex_cross => Convert.FromBase64String(BlankIcon);

        /// <summary>
        /// Returns the same bytes as graph_ex_circle, and also decodes BlankIcon again on every
        /// read.
        /// </summary>
        internal static byte[] graph_ex_minus => Convert.FromBase64String(BlankIcon);

        /// <summary>
        /// Returns the same bytes as graph_ex_circle, so its image changes only by editing this
        /// getter.
        /// </summary>
        internal static byte[] graph_ex_square => Convert.FromBase64String(BlankIcon);

        /// <summary>
        /// Returns the same bytes as graph_ex_circle, and each read gives a new array.
        /// </summary>
        internal static byte[] graph_ex_triangle => Convert.FromBase64String(BlankIcon);
    }
}
