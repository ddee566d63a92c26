/*
 * Holds this assembly's string keys as internal, get-only static properties, and each one returns
 * a literal that is the same as its own name. No lookup happens here. A caller gets only the key
 * text, so what a key displays depends on where that text is passed. The members fall into three
 * runs, each sorted in ordinal order (uppercase, then underscore, then lowercase, then non-ASCII).
 * The first run ends with the Japanese-named entries, the second runs from Category to
 * Unexpectedly, and the third runs from ArgumentIsInvalidNull_1 to the end.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// The one string table of this assembly. Each string is its own key, which TheGlobalization
    /// translates.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each getter is expression-bodied and returns a string literal. C# interns literals, so
        /// every call yields the same string instance and allocates nothing. The literal and the
        /// member name have to change together; otherwise the text handed out stops matching the
        /// name that callers wrote in code.
        /// </summary>
        internal static string ASSERT_FAIL_PREFIX_COMMON => "ASSERT_FAIL_PREFIX_COMMON";

        /// <summary>
        /// ASSERT_FAIL_PREFIX_COMMON comes before this entry because ordinal order puts 'S' (0x53)
        /// ahead of 'l' (0x6C). For the same reason, all-caps names come before mixed-case names
        /// that begin with the same letter.
        /// </summary>
        internal static string AllDataName => "AllDataName";

        internal static string BUILDER_MISSING => "BUILDER_MISSING";

        internal static string CR0007 => "CR0007";

        internal static string CR0093 => "CR0093";

        internal static string CSV_FileCorruption => "CSV_FileCorruption";

        internal static string CalcColorParameterEnumExtension_DispString_Block_DiffL => "CalcColorParameterEnumExtension_DispString_Block_DiffL";

        internal static string CalcColorParameterEnumExtension_DispString_Block_Diffa => "CalcColorParameterEnumExtension_DispString_Block_Diffa";

        internal static string CalcColorParameterEnumExtension_DispString_Block_Diffb => "CalcColorParameterEnumExtension_DispString_Block_Diffb";

        internal static string CalcColorParameterEnumExtension_DispString_C => "CalcColorParameterEnumExtension_DispString_C";

        internal static string CalcColorParameterEnumExtension_DispString_H => "CalcColorParameterEnumExtension_DispString_H";

        internal static string CalcColorParameterEnumExtension_DispString_L => "CalcColorParameterEnumExtension_DispString_L";

        internal static string CalcColorParameterEnumExtension_DispString_Unimplemented_element => "CalcColorParameterEnumExtension_DispString_Unimplemented_element";

        internal static string Cg_Deg20_20 => "Cg_Deg20_20";

        internal static string Cg_Deg60_60 => "Cg_Deg60_60";

        /// <summary>
        /// Cg_Deg85_85 comes before Cg_Deg8_8 because ordinal order compares the third differing
        /// character, and '5' (0x35) is lower than '_' (0x5F).
        /// </summary>
        internal static string Cg_Deg85_85 => "Cg_Deg85_85";

        internal static string Cg_Deg8_8 => "Cg_Deg8_8";

        internal static string ClusteringDataAveragedExplain => "ClusteringDataAveragedExplain";

        internal static string ColObsConditionName => "ColObsConditionName";

        /// <summary>
        /// Returns the five-letter text "Colon", not a colon character, so using it directly would
        /// insert the word rather than the punctuation.
        /// </summary>
        internal static string Colon => "Colon";

        internal static string ColorObservationConditionName => "ColorObservationConditionName";

        internal static string CreateDtoModler => "CreateDtoModler";

        internal static string DA_00208 => "DA_00208";

        internal static string DA_00260 => "DA_00260";

        internal static string DA_00300 => "DA_00300";

        internal static string DA_00306 => "DA_00306";

        internal static string DA_00307 => "DA_00307";

        /// <summary>
        /// This is only a key string. It has no link to the DEBUG compilation symbol and exists in
        /// every build configuration.
        /// </summary>
        internal static string DEBUG => "DEBUG";

        internal static string DTOPrecedentError => "DTOPrecedentError";

        /// <summary>
        /// DTO_IS_NUL_ERR_MSG, DtoIsNull and Strings_DTOIsNull are three distinct keys whose texts
        /// differ. Picking one over another changes the key passed on, even though the names look
        /// alike.
        /// </summary>
        internal static string DTO_IS_NUL_ERR_MSG => "DTO_IS_NUL_ERR_MSG";

        internal static string DataBuilder => "DataBuilder";

        internal static string DataHistoryCollectionConstructorError => "DataHistoryCollectionConstructorError";

        internal static string DataHistoryConstructorDescription => "DataHistoryConstructorDescription";

        internal static string DataID => "DataID";

        internal static string DataMeasurementTime => "DataMeasurementTime";

        internal static string DataTagNoTag => "DataTagNoTag";

        /// <summary>
        /// The value is the key text "DateFormat1", not a date pattern. Any pattern has to come
        /// from whatever this key is resolved to.
        /// </summary>
        internal static string DateFormat1 => "DateFormat1";

        internal static string Default => "Default";

        internal static string DeserializeFailedToUserDefinedInformationFieldTypeEnum => "DeserializeFailedToUserDefinedInformationFieldTypeEnum";

        internal static string DeviceLightSource_Led => "DeviceLightSource_Led";

        internal static string DeviceLightSource_M1 => "DeviceLightSource_M1";

        internal static string DeviceLightSource_M2 => "DeviceLightSource_M2";

        internal static string DeviceLightSource_M3 => "DeviceLightSource_M3";

        internal static string DeviceLightSource_Xenon => "DeviceLightSource_Xenon";

        internal static string DevicePolarization_None => "DevicePolarization_None";

        internal static string DevicePolarization_WithFilter => "DevicePolarization_WithFilter";

        internal static string DtoIsNull => "DtoIsNull";

        internal static string E001 => "E001";

        internal static string EC_02002 => "EC_02002";

        internal static string ERROR008 => "ERROR008";

        internal static string ERROR032 => "ERROR032";

        internal static string ERROR_Unspecified_Code => "ERROR_Unspecified_Code";

        /// <summary>
        /// Returns the text "Empty", which is neither string.Empty nor zero-length. A check such as
        /// string.IsNullOrEmpty on this value is always false.
        /// </summary>
        internal static string Empty => "Empty";

        internal static string Enter => "Enter";

        internal static string Err_CSMT_030 => "Err_CSMT_030";

        internal static string Error001 => "Error001";

        internal static string ErrorStr => "ErrorStr";

        internal static string ExceptionDefaultMessage => "ExceptionDefaultMessage";

        internal static string ExceptionFailDataFormarChange => "ExceptionFailDataFormarChange";

        internal static string ExsistID => "ExsistID";

        internal static string FAIL => "FAIL";

        internal static string Global_CalibrationDateFormat => "Global_CalibrationDateFormat";

        internal static string HdoWhiteCalibrationPlateInvalid => "HdoWhiteCalibrationPlateInvalid";

        internal static string HdoXmlReadingFailed => "HdoXmlReadingFailed";

        internal static string ID_AssertMessage => "ID_AssertMessage";

        internal static string ID_COLORSPACE_LUV => "ID_COLORSPACE_LUV";

        internal static string ID_DsErr_InvalidDataSource_DTOTypeNotMatch => "ID_DsErr_InvalidDataSource_DTOTypeNotMatch";

        internal static string ID_EU_PhEur => "ID_EU_PhEur";

        /// <summary>
        /// The getter returns only this text, even though the name spells out date specifiers. If
        /// the text were passed unresolved to a .NET date format call, letters such as yyyy, MM,
        /// dd, hh, mm, ss and fff inside it would be read as specifiers and mixed with the other
        /// characters.
        /// </summary>
        internal static string ID_Format_yyyyMMdd_hhmmssfff => "ID_Format_yyyyMMdd_hhmmssfff";

        internal static string ID_GARDNER => "ID_GARDNER";

        internal static string ID_HUNTER_LAB => "ID_HUNTER_LAB";

        internal static string ID_HazeBacking_Err => "ID_HazeBacking_Err";

        internal static string ID_HazeBacking_ValueErrMsg => "ID_HazeBacking_ValueErrMsg";

        internal static string ID_HazenAPHA => "ID_HazenAPHA";

        internal static string ID_IODINE => "ID_IODINE";

        internal static string ID_IlluminationArea_11mm => "ID_IlluminationArea_11mm";

        internal static string ID_IlluminationArea_16mm => "ID_IlluminationArea_16mm";

        internal static string ID_IlluminationArea_20mm => "ID_IlluminationArea_20mm";

        internal static string ID_IlluminationArea_24mm => "ID_IlluminationArea_24mm";

        internal static string ID_IlluminationArea_254mm => "ID_IlluminationArea_254mm";

        internal static string ID_IlluminationArea_28mm => "ID_IlluminationArea_28mm";

        internal static string ID_IlluminationArea_30mm => "ID_IlluminationArea_30mm";

        internal static string ID_IlluminationArea_34mm => "ID_IlluminationArea_34mm";

        internal static string ID_IlluminationArea_3_5mm => "ID_IlluminationArea_3_5mm";

        internal static string ID_IlluminationArea_4mm => "ID_IlluminationArea_4mm";

        internal static string ID_IlluminationArea_5_7mm => "ID_IlluminationArea_5_7mm";

        internal static string ID_IlluminationArea_7mm => "ID_IlluminationArea_7mm";

        internal static string ID_IlluminationArea_8mm => "ID_IlluminationArea_8mm";

        internal static string ID_IlluminationArea_Err => "ID_IlluminationArea_Err";

        internal static string ID_IlluminationArea_Unknown => "ID_IlluminationArea_Unknown";

        internal static string ID_IlluminationArea_ValueErrMsg => "ID_IlluminationArea_ValueErrMsg";

        internal static string ID_IsGetTransmittanceIndex => "ID_IsGetTransmittanceIndex";

        internal static string ID_MUNSELL_C => "ID_MUNSELL_C";

        internal static string ID_MUNSELL_D65 => "ID_MUNSELL_D65";

        internal static string ID_M_DDD_MMMM_dd_YYYY_HH_mm_ss => "ID_M_DDD_MMMM_dd_YYYY_HH_mm_ss";

        internal static string ID_Manual => "ID_Manual";

        internal static string ID_ManualAverageMethod_Err => "ID_ManualAverageMethod_Err";

        internal static string ID_ManualAverageMethod_ValueErrMsg => "ID_ManualAverageMethod_ValueErrMsg";

        internal static string ID_NONE => "ID_NONE";

        internal static string ID_NotAvailable => "ID_NotAvailable";

        internal static string ID_SCANNING => "ID_SCANNING";

        internal static string ID_SMC => "ID_SMC";

        internal static string ID_SPOT => "ID_SPOT";

        internal static string ID_Tran_BlackBack => "ID_Tran_BlackBack";

        internal static string ID_Tran_WhiteBack => "ID_Tran_WhiteBack";

        internal static string ID_US_Pharm => "ID_US_Pharm";

        internal static string ID_WL => "ID_WL";

        internal static string ID_WL99 => "ID_WL99";

        internal static string ID_WLCH => "ID_WLCH";

        internal static string ID_WLCH99 => "ID_WLCH99";

        internal static string ID_XYZ => "ID_XYZ";

        internal static string ID_YXY => "ID_YXY";

        internal static string INSPECTION_EXPIRED => "INSPECTION_EXPIRED";

        internal static string INVALID_PROPERTY => "INVALID_PROPERTY";

        internal static string IllegalState => "IllegalState";

        internal static string Illuminant => "Illuminant";

        internal static string IncorrectListItemString => "IncorrectListItemString";

        internal static string InputDtoModeler => "InputDtoModeler";

        internal static string InvalidDataContent => "InvalidDataContent";

        internal static string InvalidDataFormat => "InvalidDataFormat";

        internal static string ItemDescriptionDataMeasurementTime => "ItemDescriptionDataMeasurementTime";

        internal static string ItemDescriptionDeltaA => "ItemDescriptionDeltaA";

        internal static string ItemDescriptionDeltaE => "ItemDescriptionDeltaE";

        internal static string ItemDescriptionDeltaL => "ItemDescriptionDeltaL";

        internal static string K0802410 => "K0802410";

        internal static string K0802430 => "K0802430";

        internal static string K0802450 => "K0802450";

        internal static string K0802460 => "K0802460";

        internal static string K0802480 => "K0802480";

        internal static string K0802500 => "K0802500";

        internal static string K0802510 => "K0802510";

        internal static string K0802530 => "K0802530";

        internal static string K0802550 => "K0802550";

        internal static string K0802560 => "K0802560";

        internal static string K0802580 => "K0802580";

        internal static string K0802600 => "K0802600";

        internal static string K0802610 => "K0802610";

        internal static string K0802630 => "K0802630";

        internal static string K0802650 => "K0802650";

        internal static string K0802660 => "K0802660";

        internal static string K0802680 => "K0802680";

        internal static string K0802700 => "K0802700";

        internal static string K0802710 => "K0802710";

        internal static string K0802730 => "K0802730";

        internal static string K0802750 => "K0802750";

        internal static string K0802760 => "K0802760";

        internal static string K0802780 => "K0802780";

        internal static string K0802800 => "K0802800";

        internal static string K0802810 => "K0802810";

        internal static string K0802830 => "K0802830";

        internal static string K0802850 => "K0802850";

        internal static string K0802860 => "K0802860";

        internal static string K0802880 => "K0802880";

        internal static string K0802900 => "K0802900";

        internal static string ListItemContent_FromDTO_E0 => "ListItemContent_FromDTO_E0";

        internal static string ListItemContent_FromDTO_V1_E0 => "ListItemContent_FromDTO_V1_E0";

        internal static string MA_00015 => "MA_00015";

        internal static string MH0020DbConversionError => "MH0020DbConversionError";

        internal static string MasterTargetID => "MasterTargetID";

        internal static string MeasuredColorBase_Property_A0 => "MeasuredColorBase_Property_A0";

        internal static string MeasuredColorBase_Property_A1 => "MeasuredColorBase_Property_A1";

        internal static string Msg_Err_BedItemListState => "Msg_Err_BedItemListState";

        internal static string Msg_Err_Invalid_Condition => "Msg_Err_Invalid_Condition";

        internal static string Msg_Err_Invalid_Valuer => "Msg_Err_Invalid_Valuer";

        internal static string Msg_Err_IsPostiveSelectListState_Check => "Msg_Err_IsPostiveSelectListState_Check";

        internal static string Msg_JudgementRule_Undefined => "Msg_JudgementRule_Undefined";

        internal static string Msg_NotFoundFile => "Msg_NotFoundFile";

        internal static string NG => "NG";

        internal static string NoDTO => "NoDTO";

        internal static string NoLicenseStr => "NoLicenseStr";

        /// <summary>
        /// None, ID_NONE and NotApplicable are separate keys with separate texts. Matching on one
        /// of them does not match the others.
        /// </summary>
        internal static string None => "None";

        internal static string NotApplicable => "NotApplicable";

        internal static string NotExsistID => "NotExsistID";

        /// <summary>
        /// A plain key string that carries the type's name. It neither creates nor refers to the
        /// exception type.
        /// </summary>
        internal static string NullReferenceException => "NullReferenceException";

        internal static string Number46 => "Number46";

        internal static string OK => "OK";

        internal static string Observer => "Observer";

        internal static string PASS => "PASS";

        internal static string QCListItem_Absorbance => "QCListItem_Absorbance";

        internal static string QCListItem_Difference => "QCListItem_Difference";

        internal static string QCListItem_KS => "QCListItem_KS";

        internal static string S009 => "S009";

        internal static string S010 => "S010";

        internal static string S011 => "S011";

        internal static string S012 => "S012";

        internal static string S013 => "S013";

        internal static string S014 => "S014";

        internal static string S015 => "S015";

        internal static string S016 => "S016";

        internal static string S017 => "S017";

        internal static string S018 => "S018";

        internal static string S019 => "S019";

        internal static string S020 => "S020";

        internal static string S021 => "S021";

        internal static string S022 => "S022";

        internal static string S023 => "S023";

        internal static string S024 => "S024";

        internal static string S025 => "S025";

        internal static string S026 => "S026";

        internal static string S027 => "S027";

        internal static string S028 => "S028";

        internal static string S029 => "S029";

        internal static string S030 => "S030";

        internal static string S031 => "S031";

        internal static string S032 => "S032";

        internal static string S033 => "S033";

        internal static string S034 => "S034";

        internal static string S035 => "S035";

        internal static string SameMessage => "SameMessage";

        internal static string SensorCategory_45_0 => "SensorCategory_45_0";

        internal static string SensorCategory_Unknown => "SensorCategory_Unknown";

        internal static string SensorCategory_d0 => "SensorCategory_d0";

        internal static string SensorCategory_d8 => "SensorCategory_d8";

        internal static string SensorCategory_multi_angle_m3 => "SensorCategory_multi_angle_m3";

        internal static string SensorCategory_multi_angle_m6 => "SensorCategory_multi_angle_m6";

        internal static string SensorUserCalibrationMode_Off => "SensorUserCalibrationMode_Off";

        internal static string SensorUserCalibrationMode_On => "SensorUserCalibrationMode_On";

        internal static string SettingListItemsToDisplayWhenEvaluatingSampleData => "SettingListItemsToDisplayWhenEvaluatingSampleData";

        internal static string SpecularComponent_NotAvailable => "SpecularComponent_NotAvailable";

        internal static string SpecularComponent_SCE => "SpecularComponent_SCE";

        internal static string SpecularComponent_SCI => "SpecularComponent_SCI";

        internal static string TheDataIsInvalid => "TheDataIsInvalid";

        internal static string UNCONFIRMED => "UNCONFIRMED";

        internal static string UserDefinedInformationFieldTypeEnum_Numeric => "UserDefinedInformationFieldTypeEnum_Numeric";

        internal static string UserDefinedInformationFieldTypeEnum_Selection => "UserDefinedInformationFieldTypeEnum_Selection";

        internal static string UserDefinedInformationFieldTypeEnum_Text => "UserDefinedInformationFieldTypeEnum_Text";

        internal static string UvCondition_AllExecute => "UvCondition_AllExecute";

        internal static string UvCondition_UVExecute => "UvCondition_UVExecute";

        internal static string UvCondition_UvAdjustExecute => "UvCondition_UvAdjustExecute";

        internal static string UvCondition_Uvadjust => "UvCondition_Uvadjust";

        internal static string UvCondition_Uvcut => "UvCondition_Uvcut";

        internal static string UvCondition_Uvcut400 => "UvCondition_Uvcut400";

        internal static string UvCondition_Uvcut400L => "UvCondition_Uvcut400L";

        internal static string UvCondition_Uvcut400N => "UvCondition_Uvcut400N";

        internal static string UvCondition_Uvcut400Normal => "UvCondition_Uvcut400Normal";

        internal static string UvCondition_Uvcut420 => "UvCondition_Uvcut420";

        internal static string UvCondition_Uvcut420L => "UvCondition_Uvcut420L";

        internal static string UvCondition_Uvcut420N => "UvCondition_Uvcut420N";

        internal static string UvCondition_Uvcut420Normal => "UvCondition_Uvcut420Normal";

        internal static string UvCondition_Uvfull => "UvCondition_Uvfull";

        internal static string UvCondition_UvfullL => "UvCondition_UvfullL";

        internal static string UvCondition_UvfullN => "UvCondition_UvfullN";

        internal static string UvCondition_XCutL => "UvCondition_XCutL";

        internal static string UvCondition_XCutN => "UvCondition_XCutN";

        internal static string UvCut_Wavelentgh_Copy => "UvCut_Wavelentgh_Copy";

        internal static string UvCut_Zero_Copy => "UvCut_Zero_Copy";

        internal static string UvErrorReadingFailure => "UvErrorReadingFailure";

        internal static string ViewModelDataTagsName => "ViewModelDataTagsName";

        internal static string WARNING => "WARNING";

        internal static string WARN_REMEASURE => "WARN_REMEASURE";

        internal static string WM_ALL => "WM_ALL";

        internal static string WM_NG => "WM_NG";

        internal static string WM_OK => "WM_OK";

        internal static string WM_WARN => "WM_WARN";

        internal static string Warning => "Warning";

        /// <summary>
        /// X, Y and Z are one-character keys whose values equal their names. They sort here because
        /// uppercase letters come before underscore and lowercase in ordinal order.
        /// </summary>
        internal static string X => "X";

        internal static string Y => "Y";

        internal static string Z => "Z";

        /// <summary>
        /// A C# identifier cannot start with a digit, so these names begin with an underscore.
        /// Because each value repeats its name, the underscore is part of the key too, and "1_0430"
        /// without it would be a different string.
        /// </summary>
        internal static string _1_0430 => "_1_0430";

        internal static string _1_0431 => "_1_0431";

        internal static string _1_1671 => "_1_1671";

        internal static string _1_1673 => "_1_1673";

        internal static string _1_1684 => "_1_1684";

        internal static string _1_1686 => "_1_1686";

        internal static string _2_0092 => "_2_0092";

        internal static string _2_0300 => "_2_0300";

        /// <summary>
        /// dE, dL and da come after the uppercase and underscore names because lowercase letters
        /// have higher code points. Among them, 'E' (0x45) and 'L' (0x4C) come before 'a' (0x61),
        /// which gives this order.
        /// </summary>
        internal static string dE => "dE";

        internal static string dL => "dL";

        internal static string da => "da";

        internal static string data_access_read_invaliddata => "data_access_read_invaliddata";

        internal static string e_INVALID_CAST => "e_INVALID_CAST";

        internal static string e_MANUFACTURE_KM => "e_MANUFACTURE_KM";

        internal static string e_UNKNOWN => "e_UNKNOWN";

        internal static string e_UNKNOWN_DEV_LIGHT_SRC => "e_UNKNOWN_DEV_LIGHT_SRC";

        internal static string e_UNKNOWN_DEV_POLARIZATION => "e_UNKNOWN_DEV_POLARIZATION";

        internal static string string0125 => "string0125";

        internal static string string0126 => "string0126";

        internal static string string0127 => "string0127";

        internal static string string0128 => "string0128";

        /// <summary>
        /// C# accepts Unicode letters in identifiers, so these members follow the same rule that
        /// the value equals the name. The key is the full text, including the trailing digits on
        /// two of them. They sort after every ASCII name because their code points are higher.
        /// </summary>
        internal static string ロキあくなきアンドレカジノを => "ロキあくなきアンドレカジノを";

        internal static string 二千七百六十九のよるのサディ4 => "二千七百六十九のよるのサディ4";

        internal static string 二千五百二十をボロは着ない => "二千五百二十をボロは着ない";

        internal static string 温存濃密_によむためのフヌアレザ => "温存濃密_によむためのフヌアレザ";

        internal static string 複製品つくるのサディ54 => "複製品つくるのサディ54";

        internal static string 髑髏を生む悪魔ルシフェル => "髑髏を生む悪魔ルシフェル";

        /// <summary>
        /// This starts the second sorted run, which is out of order relative to the first. Checking
        /// whether a key already exists therefore means searching the whole class. A duplicate
        /// member name would fail to compile, so an exact clash shows up at build time.
        /// </summary>
        internal static string Category => "Category";

        internal static string ColorOpacityType_18_Item0 => "ColorOpacityType_18_Item0";

        internal static string ColorOpacityType_18_Item1 => "ColorOpacityType_18_Item1";

        internal static string ColorOpacityType_18_Item2 => "ColorOpacityType_18_Item2";

        internal static string ID_01544 => "ID_01544";

        internal static string ID_01552 => "ID_01552";

        internal static string ID_01604 => "ID_01604";

        internal static string ID_01605 => "ID_01605";

        internal static string NoElement => "NoElement";

        internal static string SID_INVALID_MACHINE_SETTING => "SID_INVALID_MACHINE_SETTING";

        internal static string Strings_DTOIsNull => "Strings_DTOIsNull";

        internal static string Strings_QC_DataNameTitle => "Strings_QC_DataNameTitle";

        internal static string Strings_SearchDataSetting_DTOTypeIsNotSameVersion => "Strings_SearchDataSetting_DTOTypeIsNotSameVersion";

        internal static string Unexpectedly => "Unexpectedly";

        /// <summary>
        /// This starts the third run, which is sorted on its own in ordinal order from here to the
        /// end. The "_1" suffix is part of the key like any other character.
        /// </summary>
        internal static string ArgumentIsInvalidNull_1 => "ArgumentIsInvalidNull_1";

        internal static string Expect => "Expect";

        internal static string ID_Analyze_092 => "ID_Analyze_092";

        internal static string InvalidCast => "InvalidCast";

        internal static string UserDefinedFieldTypeEnum_NumbericList => "UserDefinedFieldTypeEnum_NumbericList";

        internal static string UserDefinedFieldTypeEnum_TextInputList => "UserDefinedFieldTypeEnum_TextInputList";

        /// <summary>
        /// This is the last member. A key appended after it keeps the third run sorted only if its
        /// name comes after this one in ordinal order. For example, a name starting with 'V' or
        /// later would, but one starting with 'A' would not.
        /// </summary>
        internal static string UserDefinedFieldTypeEnum_TextSelectList => "UserDefinedFieldTypeEnum_TextSelectList";
    }
}
