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
        internal static string Caption_0266_Warning => "Caption_0266_Warning";

        internal static string Caption_often_00007_OK => "Caption_often_00007_OK";

        internal static string Caption_often_00009_Warning => "Caption_often_00009_Warning";

        internal static string Confirm_ContinueWith_ExistingUserIlluminant => "Confirm_ContinueWith_ExistingUserIlluminant";

        internal static string Confirm_OverwriteImportedUserEquationUserIlluminantData_Message => "Confirm_OverwriteImportedUserEquationUserIlluminantData_Message";

        internal static string Confirm_OverwriteUserEquation_Caption => "Confirm_OverwriteUserEquation_Caption";

        internal static string Confirm_OverwriteUserEquation_Message => "Confirm_OverwriteUserEquation_Message";

        internal static string DtoIsNotPersistMessage => "DtoIsNotPersistMessage";

        internal static string DtoIsNotPersistTitle => "DtoIsNotPersistTitle";

        internal static string DtoWrongTypeMessage => "DtoWrongTypeMessage";

        internal static string DtoWrongTypeTitle => "DtoWrongTypeTitle";

        internal static string ERR_MSG_DATA_BROKEN => "ERR_MSG_DATA_BROKEN";

        internal static string ERR_MSG_FILE_HAS_UNSUPPORTED_TYPE => "ERR_MSG_FILE_HAS_UNSUPPORTED_TYPE";

        internal static string ERR_TITLE_WELREVEL_NOT_EXEC_SOMETHING => "ERR_TITLE_WELREVEL_NOT_EXEC_SOMETHING";

        internal static string Error => "Error";

        internal static string ErrorMessage_Title => "ErrorMessage_Title";

        internal static string Exception_0198 => "Exception_0198";

        internal static string Exception_0200 => "Exception_0200";

        internal static string Exception_0201 => "Exception_0201";

        internal static string Exception_0230 => "Exception_0230";

        internal static string Exception_0266 => "Exception_0266";

        internal static string Exception_0290 => "Exception_0290";

        internal static string Exception_0333 => "Exception_0333";

        internal static string Exception_0334 => "Exception_0334";

        internal static string Exception_0907 => "Exception_0907";

        internal static string FOR_OPERATION_AUXILIARY_POSSIBLE => "FOR_OPERATION_AUXILIARY_POSSIBLE";

        internal static string FileAlreadyOpenApplicationException => "FileAlreadyOpenApplicationException";

        internal static string FileLockApplicationException => "FileLockApplicationException";

        internal static string IDS_DATA_PROPERTYTAB_ADDITIONAL => "IDS_DATA_PROPERTYTAB_ADDITIONAL";

        internal static string IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG => "IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG";

        internal static string IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG_MESSAGE => "IDS_DELETEDATAPROPERTYIMAGECONFIRMDIALOG_MESSAGE";

        internal static string IDS_DOUBLE_QUOTE => "\"";

        internal static string IDS_EC_FAIL => "FAIL";

        internal static string IDS_EC_PASS => "PASS";

        internal static string IDS_ILLUMINANT_CELL => "{0,-3}";

        internal static string IDS_IL_CUSTOM => "UI";

        internal static string IDS_ITEM_NAME_CELL => "{0,-7}";

        internal static string IDS_ITEM_NAME_LONG_CELL => "{0,-14}";

        internal static string IDS_ITEM_NAME_SHORT_CELL => "{0,-4}";

        internal static string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_LEFT => "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_LEFT";

        internal static string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_MIDDLE => "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_MIDDLE";

        internal static string IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_RIGHT => "IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_RIGHT";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE => "IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE_COLOR => "IDS_LIBS_NX_DATA_RECTANGLE_BACKGROUND_TITLE_COLOR";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE => "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_COLOR => "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_COLOR";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_RADIUS => "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_RADIUS";

        internal static string IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_WEIGHT => "IDS_LIBS_NX_DATA_RECTANGLE_OUTLINE_TITLE_WEIGHT";

        internal static string IDS_LIBS_NX_GRAPH_AXIS => "IDS_LIBS_NX_GRAPH_AXIS";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_DATA => "IDS_LIBS_NX_GRAPH_AXIS_DATA";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE => "IDS_LIBS_NX_GRAPH_AXIS_DECIMAL_PLACE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO => "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_AUTO";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE => "IDS_LIBS_NX_GRAPH_AXIS_MAINSCALE_MANUAL_VALUE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO => "IDS_LIBS_NX_GRAPH_AXIS_MAX_AUTO";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE => "IDS_LIBS_NX_GRAPH_AXIS_MAX_MANUAL_VALUE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO => "IDS_LIBS_NX_GRAPH_AXIS_MIN_AUTO";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE => "IDS_LIBS_NX_GRAPH_AXIS_MIN_MANUAL_VALUE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_NUMBER_OF_DIVISIONS => "IDS_LIBS_NX_GRAPH_AXIS_NUMBER_OF_DIVISIONS";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_SERIES => "IDS_LIBS_NX_GRAPH_AXIS_SERIES";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE => "IDS_LIBS_NX_GRAPH_AXIS_SUBSCALE_VISIBLE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR => "IDS_LIBS_NX_GRAPH_AXIS_TITLE_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT => "IDS_LIBS_NX_GRAPH_AXIS_TITLE_FONT";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT => "IDS_LIBS_NX_GRAPH_AXIS_TITLE_TEXT";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE => "IDS_LIBS_NX_GRAPH_AXIS_TITLE_VISIBLE";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_X => "IDS_LIBS_NX_GRAPH_AXIS_X";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_Y => "IDS_LIBS_NX_GRAPH_AXIS_Y";

        internal static string IDS_LIBS_NX_GRAPH_AXIS_Y1 => "IDS_LIBS_NX_GRAPH_AXIS_Y1";

        internal static string IDS_LIBS_NX_GRAPH_BACKGROUND => "IDS_LIBS_NX_GRAPH_BACKGROUND";

        internal static string IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR => "IDS_LIBS_NX_GRAPH_BACKGROUND_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY => "IDS_LIBS_NX_GRAPH_DISPLAY";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_DATA => "IDS_LIBS_NX_GRAPH_DISPLAY_DATA";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_GRID => "IDS_LIBS_NX_GRAPH_DISPLAY_GRID";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND => "IDS_LIBS_NX_GRAPH_DISPLAY_LEGEND";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE => "IDS_LIBS_NX_GRAPH_DISPLAY_LOWER_TOLERANCE";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_OPTION => "IDS_LIBS_NX_GRAPH_DISPLAY_OPTION";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_TARGET => "IDS_LIBS_NX_GRAPH_DISPLAY_TARGET";

        internal static string IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE => "IDS_LIBS_NX_GRAPH_DISPLAY_UPPER_TOLERANCE";

        internal static string IDS_LIBS_NX_GRAPH_GRID => "IDS_LIBS_NX_GRAPH_GRID";

        internal static string IDS_LIBS_NX_GRAPH_HISTOGRAM => "IDS_LIBS_NX_GRAPH_HISTOGRAM";

        internal static string IDS_LIBS_NX_GRAPH_HISTOGRAM_COLOR => "IDS_LIBS_NX_GRAPH_HISTOGRAM_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_LABEL => "IDS_LIBS_NX_GRAPH_LABEL";

        internal static string IDS_LIBS_NX_GRAPH_LINE_COLOR => "IDS_LIBS_NX_GRAPH_LINE_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_LINE_STYLE => "IDS_LIBS_NX_GRAPH_LINE_STYLE";

        internal static string IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000 => "IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_DELTA_E_2000";

        internal static string IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST => "IDS_LIBS_NX_GRAPH_LISTDISPLAYITEM_SPECTRALLIST";

        internal static string IDS_LIBS_NX_GRAPH_MARKER => "IDS_LIBS_NX_GRAPH_MARKER";

        internal static string IDS_LIBS_NX_GRAPH_MARKER_COLOR => "IDS_LIBS_NX_GRAPH_MARKER_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_OTHERS => "IDS_LIBS_NX_GRAPH_OTHERS";

        internal static string IDS_LIBS_NX_GRAPH_PANE => "IDS_LIBS_NX_GRAPH_PANE";

        internal static string IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR => "IDS_LIBS_NX_GRAPH_PANE_BORDER_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_PANE_COLOR => "IDS_LIBS_NX_GRAPH_PANE_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR => "IDS_LIBS_NX_GRAPH_PANE_GRID_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_C => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_C";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_COLORIMETRIC_LIST => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_COLORIMETRIC_LIST";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_ONE";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_TWO => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_DELTA_STAR_TWO";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_L => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_L";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_ITEM_REFLECTANCE => "IDS_LIBS_NX_GRAPH_PLOT_ITEM_REFLECTANCE";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_TYPE_Y_xy => "IDS_LIBS_NX_GRAPH_PLOT_TYPE_Y_xy";

        internal static string IDS_LIBS_NX_GRAPH_PLOT_TYPE_xy => "IDS_LIBS_NX_GRAPH_PLOT_TYPE_xy";

        internal static string IDS_LIBS_NX_GRAPH_SAMPLE => "IDS_LIBS_NX_GRAPH_SAMPLE";

        internal static string IDS_LIBS_NX_GRAPH_SCALE_SETTING => "IDS_LIBS_NX_GRAPH_SCALE_SETTING";

        internal static string IDS_LIBS_NX_GRAPH_TAB_AXIS_XY => "IDS_LIBS_NX_GRAPH_TAB_AXIS_XY";

        internal static string IDS_LIBS_NX_GRAPH_TAB_AXIS_Y => "IDS_LIBS_NX_GRAPH_TAB_AXIS_Y";

        internal static string IDS_LIBS_NX_GRAPH_TARGET => "IDS_LIBS_NX_GRAPH_TARGET";

        internal static string IDS_LIBS_NX_GRAPH_TITLE => "IDS_LIBS_NX_GRAPH_TITLE";

        internal static string IDS_LIBS_NX_GRAPH_TITLE_COLOR => "IDS_LIBS_NX_GRAPH_TITLE_COLOR";

        internal static string IDS_LIBS_NX_GRAPH_TITLE_FONT => "IDS_LIBS_NX_GRAPH_TITLE_FONT";

        internal static string IDS_LIBS_NX_GRAPH_TITLE_TEXT => "IDS_LIBS_NX_GRAPH_TITLE_TEXT";

        internal static string IDS_LIBS_NX_GRAPH_TITLE_VISIBLE => "IDS_LIBS_NX_GRAPH_TITLE_VISIBLE";

        internal static string IDS_LIBS_NX_GRAPH_TOLERANCE => "IDS_LIBS_NX_GRAPH_TOLERANCE";

        internal static string IDS_LIBS_NX_GRAPH_WARNING => "IDS_LIBS_NX_GRAPH_WARNING";

        internal static string IDS_LIBS_NX_MASK_5F => "IDS_LIBS_NX_MASK_5F";

        internal static string IDS_NOT_AVALAIBLE => "---";

        internal static string IDS_NUMBER_CELL => "{0,9}";

        internal static string IDS_OBSERVATION_CONDITION_CELL => "{0,-2}";

        internal static string IDS_PASS => "IDS_PASS";

        internal static string IDS_PIPE_GT => "|";

        internal static string IDS_PP_KEY_LABEL_302 => "IDS_PP_KEY_LABEL_302";

        internal static string IDS_PP_USER_EQUATION => "IDS_PP_USER_EQUATION";

        internal static string IDS_PRINTER_SAMPLE_NAME => "Sample";

        internal static string IDS_TARGET_SAMPLE_CELL => "{0,-24}";

        internal static string ID_100000724_SpectralGraph => "ID_100000724_SpectralGraph";

        internal static string ID_KSTR_14 => "ID_KSTR_14";

        internal static string ID_TI_STD_FIELD_HUE => "ID_TI_STD_FIELD_HUE";

        internal static string ID_TI_STD_FIELD_VALUE => "ID_TI_STD_FIELD_VALUE";

        internal static string INFO_NO_INFOMATION => "INFO_NO_INFOMATION";

        internal static string InvalidReadDataApplicationException => "InvalidReadDataApplicationException";

        internal static string JKFT_Y1FV => "JKFT_Y1FV";

        internal static string MesFileData_getObjectSection_Error1 => " Failed to read the object section.";

        internal static string MesFileData_getObjectSection_StackTrace => " StackTrace: ";

        internal static string MethodLeave => " Leave";

        internal static string MultiChannelGraph => "MultiChannelGraph";

        internal static string New => "New";

        internal static string Nx_CouldNotConvert => "Nx_CouldNotConvert";

        internal static string Nx_Histogram => "Nx_Histogram";

        internal static string Nx_HistogramStandardColor => "Nx_HistogramStandardColor";

        internal static string Nx_IsNull => "Nx_IsNull";

        internal static string OpenMesFile_COMMON => "OpenMesFile";

        internal static string OpenMesFile_ERROR_BEGIN => "Error: ";

        internal static string OpenMesFile_ERROR_LINE => " Line: ";

        internal static string OpenMesFile_ERROR_METHOD => " Method: ";

        internal static string PlotSpectralAbs => "PlotSpectralAbs";

        internal static string PlotSpectralAbsDiff => "PlotSpectralAbsDiff";

        internal static string PlotSpectralKbyS => "PlotSpectralKbyS";

        internal static string PlotSpectralKbySDiff => "PlotSpectralKbySDiff";

        internal static string PlotSpectralRef => "PlotSpectralRef";

        internal static string PlotSpectralRefDiff => "PlotSpectralRefDiff";

        internal static string SETTING_CALIBRATION_DOC_URL => "SETTING_CALIBRATION_DOC_URL";

        internal static string SETTING_CALIBRATION_TITLE => "SETTING_CALIBRATION_TITLE";

        internal static string STRID_NX_MESFILECONV_ERR_067 => "STRID_NX_MESFILECONV_ERR_067";

        internal static string STRID_NX_MESFILECONV_ERR_068 => "STRID_NX_MESFILECONV_ERR_068";

        internal static string STRID_NX_MESFILECONV_ERR_069 => "STRID_NX_MESFILECONV_ERR_069";

        internal static string STRID_NX_MESFILECONV_ERR_108 => "STRID_NX_MESFILECONV_ERR_108";

        internal static string SameNameAlreadyExistise => "SameNameAlreadyExistise";

        internal static string SaveDirectoryNotFoundApplicationException => "SaveDirectoryNotFoundApplicationException";

        internal static string Throw_0050 => "Throw_0050";

        internal static string USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX => "USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX";

        internal static string UserDefinedInfoListAlreadyRegistered => "UserDefinedInfoListAlreadyRegistered";

        internal static string UserEquationSettingItemDefaultName => "UserEquationSettingItemDefaultName";

        internal static string UserEquation_Fail_Save => "UserEquation_Fail_Save";

        internal static string WRXB_1R1R => "WRXB_1R1R";

        internal static string WS3Y_865 => "WS3Y_865";

        internal static string Warning => "Warning";

        internal static string eDeviceFirmwareDefaultFormat => "{0}.{1}.{2}";

        internal static string eDeviceFirmwareMaeStudioFormat => "{0}.{1:D2}";

        internal static string eFailedGetColorAbsGraph => "eFailedGetColorAbsGraph";

        internal static string eFailedGetColorDiffGraph => "eFailedGetColorDiffGraph";

        internal static string eFailedGetKMLineGraph => "eFailedGetKMLineGraph";

        internal static string eFailedGetKMNXYGraph => "eFailedGetKMNXYGraph";

        internal static string eFailedGetKMSpectralGraph => "eFailedGetKMSpectralGraph";

        internal static string eFailedGetKMXYGraph => "eFailedGetKMXYGraph";

        internal static string eFailedGetLab3DGraph => "eFailedGetLab3DGraph";

        internal static string eFailedGetLabel => "eFailedGetLabel";

        internal static string eFailedGetList => "eFailedGetList";

        internal static string eFailedGetPictureViewer => "eFailedGetPictureViewer";

        internal static string eFailedGetRALLELORPseudoColg => "eFailedGetRALLELORPseudoColg";

        internal static string eFailedGetShape => "eFailedGetShape";

        internal static string eFailedGetTrendGraph => "eFailedGetTrendGraph";

        internal static string eFailedReadFile => "eFailedReadFile";

        internal static string eFileData => "FileData";

        internal static string eInvalidGraph => "eInvalidGraph";

        internal static string eOccurredIn => "Error occurred in ";

        internal static string errorJoin => "Error: ";

        internal static string exception => " Exception";

        internal static string exception_message => " Message: ";

        internal static string exception_trace => " StackTrace: ";

        internal static string ValidateAxisXProperty => "ValidateAxisXProperty";

        internal static string ValidateAxisYProperty => "ValidateAxisYProperty";

        internal static string CSTR_BREAK_KAIGYO => "\r\n";

        internal static string CS_LF => "\r\n";

        internal static string CS_MDL_MSG1_ERR_PROCESS => "CS_MDL_MSG1_ERR_PROCESS";

        internal static string CS_MDL_MSG2_ERR_MESSAGE => "CS_MDL_MSG2_ERR_MESSAGE";

        internal static string CanNotConnectErrorMessage => "CanNotConnectErrorMessage";

        internal static string CaptionQcSettingsLabelDisplayOptionsLineStyleDashed => "CaptionQcSettingsLabelDisplayOptionsLineStyleDashed";

        internal static string CaptionQcSettingsLabelDisplayOptionsLineStyleDotted => "CaptionQcSettingsLabelDisplayOptionsLineStyleDotted";

        internal static string CaptionQcSettingsLabelDisplayOptionsLineStyleSolid => "CaptionQcSettingsLabelDisplayOptionsLineStyleSolid";

        internal static string Color_Hunter_L => "Color_Hunter_L";

        internal static string Color_Hunter_a => "Color_Hunter_a";

        internal static string Color_Hunter_b => "Color_Hunter_b";

        internal static string CsvIoPathSetting_SelectedSample => "CsvIoPathSetting_SelectedSample";

        internal static string DATA_FILE_PATH => "DATA_FILE_PATH";

        internal static string DataproperConditionControl => "DataproperConditionControl";

        internal static string DialogMessageBox228 => "DialogMessageBox228";

        internal static string DialogMessageBox230 => "DialogMessageBox230";

        internal static string DialogMessageBox568 => "DialogMessageBox568";

        internal static string DialogMessageBox570 => "DialogMessageBox570";

        internal static string DialogMessageBox574 => "DialogMessageBox574";

        internal static string E5932 => "E5932";

        internal static string E6038 => "E6038";

        internal static string ELAbs94Value => "ELAbs94Value";

        internal static string E_HALADJ_SA_INPUT_VALUE => "E_HALADJ_SA_INPUT_VALUE";

        internal static string FigureItemTrendGraph => "FigureItemTrendGraph";

        internal static string GUIID_R20120481 => "GUIID_R20120481";

        internal static string Gloss => "Gloss";

        internal static string GroupTraitControl_NoGroup => "GroupTraitControl_NoGroup";

        internal static string HueArcAxisTitleChroma => "HueArcAxisTitleChroma";

        internal static string HueArcAxisTitleHueAngle => "HueArcAxisTitleHueAngle";

        internal static string HueArcAxisValueWithoutUnit => "HueArcAxisValueWithoutUnit";

        internal static string ID5E017CF66AFF41B18FC5DA1E9A43E186 => "ID5E017CF66AFF41B18FC5DA1E9A43E186";

        internal static string InvalidCastDTO => "InvalidCastDTO";

        internal static string InvalidNullDTO => "InvalidNullDTO";

        internal static string KEY_IMAGECONTROL103 => "KEY_IMAGECONTROL103";

        internal static string KEY_IMAGECONTROL104 => "KEY_IMAGECONTROL104";

        internal static string KEY_MESD1_MESSAGE015 => "KEY_MESD1_MESSAGE015";

        internal static string KEY_MESSAGE126 => "KEY_MESSAGE126";

        internal static string KEY_MESSAGE133 => "KEY_MESSAGE133";

        internal static string KM_LOG_WTF_TYPEID_CS_Constant => "KM_LOG_WTF_TYPEID_CS_Constant";

        internal static string LIBS_NX_GRAPH_TAB_AXIS_X_2 => "LIBS_NX_GRAPH_TAB_AXIS_X_2";

        internal static string LIBS_NX_GRAPH_TAB_AXIS_Y1_2 => "LIBS_NX_GRAPH_TAB_AXIS_Y1_2";

        internal static string LIBS_NX_GRAPH_TAB_AXIS_Y2_2 => "LIBS_NX_GRAPH_TAB_AXIS_Y2_2";

        internal static string LabelCheckedAverageStaticValue => "LabelCheckedAverageStaticValue";

        internal static string LabelCheckedStaticValue => "LabelCheckedStaticValue";

        internal static string LabelSelectedStaticValue => "LabelSelectedStaticValue";

        internal static string LowerCase_x_NAME => "LowerCase_x_NAME";

        internal static string LowerCase_x_SYMBOL => "LowerCase_x_SYMBOL";

        internal static string LowerCase_y_NAME => "LowerCase_y_NAME";

        internal static string LowerCase_y_SYMBOL => "LowerCase_y_SYMBOL";

        internal static string M34298 => "M34298";

        internal static string M61442 => "M61442";

        internal static string M61494 => "M61494";

        internal static string M64126 => "M64126";

        internal static string MEAN => "MEAN";

        internal static string MSG_004021 => "MSG_004021";

        internal static string MSG_004403 => "MSG_004403";

        internal static string MSG_004406 => "MSG_004406";

        internal static string MSG_004407 => "MSG_004407";

        internal static string MSG_004408 => "MSG_004408";

        internal static string MSG_FILE_OPERATE_EXP1 => "MSG_FILE_OPERATE_EXP1";

        internal static string MSG_FORMAT_TABS_EXP2 => "MSG_FORMAT_TABS_EXP2";

        internal static string MSG_HUE_GRAPH_DEFAULT_TITLE => "MSG_HUE_GRAPH_DEFAULT_TITLE";

        internal static string MSG_HUE_GRAPH_SELECTED_ITEM_MATCHING_DATA => "MSG_HUE_GRAPH_SELECTED_ITEM_MATCHING_DATA";

        internal static string MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA => "MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA";

        internal static string MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA_ON_AVERAGE_COLUMN => "MSG_HUE_GRAPH_SELECTED_ITEM_MEASUREMENT_DATA_ON_AVERAGE_COLUMN";

        internal static string Meas_555WaveLengthThreshold => "Meas_555WaveLengthThreshold";

        internal static string Meas_Threshold => "Meas_Threshold";

        internal static string Meas_YMax => "Meas_YMax";

        internal static string MessageDialogTitle_DialogTitleMessage => "MessageDialogTitle_DialogTitleMessage";

        internal static string NxEvaluation_ApplyNotPossible => "NxEvaluation_ApplyNotPossible";

        internal static string NxEvaluation_ConditionNotFount => "NxEvaluation_ConditionNotFount";

        internal static string NxEvaluation_ObserverNotFound => "NxEvaluation_ObserverNotFound";

        internal static string NxEvaluation_RequiredParamValue => "NxEvaluation_RequiredParamValue";

        internal static string OpenFileNotFoundApplicationException_Message => "OpenFileNotFoundApplicationException_Message";

        internal static string Option_Button_Confirm => "Option_Button_Confirm";

        internal static string OverMaxConnectSensorsMessage => "OverMaxConnectSensorsMessage";

        internal static string PJ_NAMELIB => "PJ_NAMELIB";

        internal static string PostProcExecutionHistoryGridView_Selected => "PostProcExecutionHistoryGridView_Selected";

        internal static string PropertyItemSettings128 => "PropertyItemSettings128";

        internal static string RESOURCE_ID_FAILED_READ_FILE => "RESOURCE_ID_FAILED_READ_FILE";

        internal static string RESOURCE_ID_FAILED_READ_FILE_DETAIL => "RESOURCE_ID_FAILED_READ_FILE_DETAIL";

        internal static string RESOURCE_ID_LOGFOLDER_ERROR_PATH => "RESOURCE_ID_LOGFOLDER_ERROR_PATH";

        internal static string RESOURCE_ID_METHOD_NAME => "RESOURCE_ID_METHOD_NAME";

        internal static string RESOURCE_ID_NX_FILEIMPORT_FILENAME => "RESOURCE_ID_NX_FILEIMPORT_FILENAME";

        internal static string RESOURCE_ID_STACKTRACE => "RESOURCE_ID_STACKTRACE";

        internal static string RootMenu_MeasurementDataList_QcGrid_RowHeader_Group => "RootMenu_MeasurementDataList_QcGrid_RowHeader_Group";

        internal static string SampleEvaluationTab => "SampleEvaluationTab";

        internal static string TargetEvaluationTab => "TargetEvaluationTab";

        internal static string TrendGraphItemImageId => "TrendGraphItemImageId";

        internal static string ULPassInputCheckCondition1 => "ULPassInputCheckCondition1";

        internal static string ULPassInputCheckCondition2 => "ULPassInputCheckCondition2";

        internal static string ULPassInputCheckCondition3 => "ULPassInputCheckCondition3";

        internal static string ULPassInputCheckCondition4 => "ULPassInputCheckCondition4";

        internal static string UserEquation_SettingFilterView => "UserEquation_SettingFilterView";

        internal static string XyGraphModel_InvalidObservationNo => "XyGraphModel_InvalidObservationNo";

        internal static string Y_NAME => "Y_NAME";

        internal static string Y_SYMBOL => "Y_SYMBOL";

        internal static string _idDrawITE => "_idDrawITE";

        internal static string _idITEGraphCustomStyle => "_idITEGraphCustomStyle";

        internal static string _idsITEGraph => "_idsITEGraph";

        internal static string cs_messageDummy => "cs_messageDummy";

        internal static string cs_messageidDummy => "cs_messageidDummy";

        internal static string hipQ8dK6FLWNkq6niO => "hipQ8dK6FLWNkq6niO";

        internal static string hnswS0gR9VTCc2mivI => "hnswS0gR9VTCc2mivI";

        internal static string hphLrijXkQl5exQBB3 => "hphLrijXkQl5exQBB3";

        internal static string htfvNwOKdykR3UOxqZ => "htfvNwOKdykR3UOxqZ";

        internal static string hwRjZ1LspiQyCH1GUN => "hwRjZ1LspiQyCH1GUN";

        internal static string hzxlDNIORr3cmFXa1y => "hzxlDNIORr3cmFXa1y";

        internal static string StringNoUV => "StringNoUV";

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

        internal static byte[] graph_ex_circle => Convert.FromBase64String(BlankIcon);

        internal static byte[] graph_ex_cross => Convert.FromBase64String(BlankIcon);

        internal static byte[] graph_ex_minus => Convert.FromBase64String(BlankIcon);

        internal static byte[] graph_ex_square => Convert.FromBase64String(BlankIcon);

        internal static byte[] graph_ex_triangle => Convert.FromBase64String(BlankIcon);
    }
}
