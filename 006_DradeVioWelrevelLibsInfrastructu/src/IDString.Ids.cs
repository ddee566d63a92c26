/*
 * Holds the application's translation keys as string constants on the partial IDString struct. A
 * caller hands a constant, or the result of CreateIDString, to the translator, and the text of the
 * constant is what gets looked up. Top-level constants have a value equal to their own name.
 * Constants inside the nested static classes carry the dotted path of the classes above them, so
 * the same short name can appear in two branches without the keys colliding. Nothing here is
 * computed at run time.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 呼び出し側が使う文字列リソースのID。値はそのまま翻訳のKeyになる。
    /// </summary>
    public partial struct IDString
    {
        /// <summary>
        /// ID文字列を作る
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="defaultText">リソースが無い場合の原文(控え)</param>
        /// <returns>翻訳のKeyとなるID文字列</returns>
        public static string CreateIDString(string id, string defaultText)
        {
            // The id comes back unchanged, so CreateIDString("Loading", "any text") yields
            // "Loading". The key a caller gets is exactly the key it passed, and the second
            // argument does not alter it.
            return id;
        }

        /// <summary>
        /// Because these are const, each value is copied into every referencing assembly at compile
        /// time. Editing a value here reaches another assembly only after that assembly is rebuilt.
        /// Being const also lets these keys appear in switch case labels and attribute arguments.
        /// </summary>
        public const string ASTM_D1003_97_A = "ASTM_D1003_97_A";
        public const string ASTM_D1003_97_C = "ASTM_D1003_97_C";
        public const string DATATAG_NAME = "DATATAG_NAME";
        public const string DATATAG_TEMPLATE_NAME = "DATATAG_TEMPLATE_NAME";
        /// <summary>
        /// The ID_ prefix is part of the key text, since the value keeps it. A resource entry
        /// therefore has to be named ID_AnonymousUserName, not AnonymousUserName.
        /// </summary>
        public const string ID_AnonymousUserName = "ID_AnonymousUserName";
        public const string ID_ExceptionID_300 = "ID_ExceptionID_300";
        public const string ID_InvalidUserRoleDescription = "ID_InvalidUserRoleDescription";
        public const string ID_InvalidUserRoleName = "ID_InvalidUserRoleName";
        public const string ID_SuperUserRoleDescription = "ID_SuperUserRoleDescription";
        public const string ID_SuperUserRoleName = "ID_SuperUserRoleName";
        /// <summary>
        /// The letters and digits are key text only. Nothing in this struct reads them as a number,
        /// and the value spells them exactly as the name does.
        /// </summary>
        public const string Number00d084 = "Number00d084";
        public const string T_ALL_DATA_TOOLTIP = "T_ALL_DATA_TOOLTIP";
        public const string T_COPY_ON_COPY_TAG = "T_COPY_ON_COPY_TAG";
        public const string T_DATA_TREE_ADD_SEARCH_TOOLTIP = "T_DATA_TREE_ADD_SEARCH_TOOLTIP";
        public const string T_MASTER_TARGET_EVALUATE_RESULT = "T_MASTER_TARGET_EVALUATE_RESULT";
        public const string T_TARGET_CLASSIFICATION_TOOLTIP = "T_TARGET_CLASSIFICATION_TOOLTIP";
        public const string T_WORKING_TARGET_EVALUATE_RESULT = "T_WORKING_TARGET_EVALUATE_RESULT";
        /// <summary>
        /// The constant's name is what callers compile against, but the value string is what the
        /// translator matches. Renaming the constant while leaving its value alone keeps existing
        /// translations working, while changing the value changes the lookup key.
        /// </summary>
        public const string SerialCommandBase_FromPacket_ACommandIsMalformed = "SerialCommandBase_FromPacket_ACommandIsMalformed";
        /// <summary>
        /// The keys String56873 and String56875 differ in a single digit. Mistyping one in a
        /// resource file or caller points at the other's entry rather than at nothing.
        /// </summary>
        public const string String56873 = "String56873";
        public const string String56875 = "String56875";
        public const string String57112 = "String57112";
        public const string IDS_CMSA_GRAPHAREA_MAXIMIZE_LABEL_TIP = "IDS_CMSA_GRAPHAREA_MAXIMIZE_LABEL_TIP";
        public const string IDS_CMSA_GRAPHAREA_MINIMIZE_LABEL_TIP = "IDS_CMSA_GRAPHAREA_MINIMIZE_LABEL_TIP";
        public const string IDS_CMSA_GRAPHAREA_SETTINGS_LABEL_TIP = "IDS_CMSA_GRAPHAREA_SETTINGS_LABEL_TIP";
        public const string IDS_CMSA_GRAPHAREA_ZOOMIN_LABEL_TIP = "IDS_CMSA_GRAPHAREA_ZOOMIN_LABEL_TIP";
        public const string IDS_CMSA_GRAPHAREA_ZOOMOUT_LABEL_TIP = "IDS_CMSA_GRAPHAREA_ZOOMOUT_LABEL_TIP";
        public const string IDS_CMSA_WPF_VERSION_LICENSE_VIEW_TITLE = "IDS_CMSA_WPF_VERSION_LICENSE_VIEW_TITLE";
        public const string IDS_COMMON_ERROR = "IDS_COMMON_ERROR";
        public const string IDS_GENERALQC_FILE_LOCK_ERROR = "IDS_GENERALQC_FILE_LOCK_ERROR";
        public const string CanvasItemStyle_HunterLabGraph = "CanvasItemStyle_HunterLabGraph";
        public const string Capttion_SoftwareVersion = "Capttion_SoftwareVersion";
        public const string Capttion_VersionValue = "Capttion_VersionValue";
        public const string ColorMeasure_Canvas_Display_LabGraph = "ColorMeasure_Canvas_Display_LabGraph";
        public const string Common_Button_OK = "Common_Button_OK";
        public const string DialogWLC_Protention = "DialogWLC_Protention";
        public const string DialogWLC_Warning = "DialogWLC_Warning";
        public const string DifferentGroupTrait = "DifferentGroupTrait";
        public const string DifferentObserverCondition = "DifferentObserverCondition";
        public const string HistogramElementDescription = "HistogramElementDescription";
        public const string Information = "Information";
        public const string Loading = "Loading";
        public const string MessageBox_Caption_Confirmation = "MessageBox_Caption_Confirmation";
        public const string MessageBox_Caption_Error = "MessageBox_Caption_Error";
        public const string msg_alert_a_same_name_list_exists = "msg_alert_a_same_name_list_exists";
        public const string msg_delete_refered_others = "msg_delete_refered_others";
        public const string msg_delete_refered_searchCondition = "msg_delete_refered_searchCondition";
        public const string msg_delete_reference_grouping = "msg_delete_reference_grouping";
        public const string N0_ImageObjectName = "N0_ImageObjectName";
        public const string N1_InformationName = "N1_InformationName";
        public const string Navi_RecordEdit_msg_cancel = "Navi_RecordEdit_msg_cancel";
        public const string SearchDataSetting_Desc_SearchNameDuplicated = "SearchDataSetting_Desc_SearchNameDuplicated";
        public const string SearchDataSetting_NewSearchName = "SearchDataSetting_NewSearchName";
        public const string SearchDataSetting_StringSearchCondForward = "SearchDataSetting_StringSearchCondForward";
        public const string SearchDataSetting_StringSearchCondInclude = "SearchDataSetting_StringSearchCondInclude";
        public const string SearchDataSetting_StringSearchCondMatch = "SearchDataSetting_StringSearchCondMatch";
        public const string SearchDataSetting_StringSerchCondNone = "SearchDataSetting_StringSerchCondNone";
        public const string str_DropDownListTxt_SoftwareVersion = "str_DropDownListTxt_SoftwareVersion";
        public const string TargetSampleDataAreSameValue = "TargetSampleDataAreSameValue";
        public const string UI_WelrevelMasterCommander_LoadingMeasureData_Message = "UI_WelrevelMasterCommander_LoadingMeasureData_Message";
        public const string UI_WelrevelMasterCommander_LoadingMeasureData_Title = "UI_WelrevelMasterCommander_LoadingMeasureData_Title";
        public const string UserDefinedInfoTitle_alert_delete_refcount_exception = "UserDefinedInfoTitle_alert_delete_refcount_exception";
        public const string UserDefinedInfoTitls_alert_numeric_range = "UserDefinedInfoTitls_alert_numeric_range";
        public const string XYSettingDialog_TitlePoint = "XYSettingDialog_TitlePoint";
        public const string CM17DSENSOR_JOBFILE_EXTENSION = "CM17DSENSOR_JOBFILE_EXTENSION";
        /// <summary>
        /// The name and value contain Japanese characters and double underscores. The resource
        /// entry must use these same characters, because a transliterated spelling would be a
        /// different key string.
        /// </summary>
        public const string AbstractCM2600dSeries__cs__関数名__Dispose = "AbstractCM2600dSeries__cs__関数名__Dispose";
        public const string AbstractCM2600dSeries__cs__関数名__IsPassedFirmwareVersion = "AbstractCM2600dSeries__cs__関数名__IsPassedFirmwareVersion";
        public const string CMN_DEVIDENTIFY_COMM_ERROR = "CMN_DEVIDENTIFY_COMM_ERROR";
        /// <summary>
        /// Colon is the only top-level constant whose value differs from its name. Its value is the
        /// single character ":", so translating it looks up ":" rather than "Colon".
        /// </summary>
        public const string Colon = ":";
        public const string DataFromPacketArgumentOutOfRangeException = "DataFromPacketArgumentOutOfRangeException";
        public const string sys_FromPacket_Error = "sys_FromPacket_Error";
        public const string TheLabel_SensorLibraryLog = "TheLabel_SensorLibraryLog";
        public const string Ukr = "Ukr";
        public const string UnexpectedDataDuringReceivePacketException = "UnexpectedDataDuringReceivePacketException";
        public const string 操作パス__デバイスドライバ___CM2600dSensor___AbstractCM2600dSeries__cs = "操作パス__デバイスドライバ___CM2600dSensor___AbstractCM2600dSeries__cs";
        public const string CM2600dPlugin_NotSupportedIlluminant = "CM2600dPlugin_NotSupportedIlluminant";
        public const string CM2600dPlugin_NumberObservers = "CM2600dPlugin_NumberObservers";
        public const string CM2600dPlugin_OutOfPermittedWHenDataOfColorValue = "CM2600dPlugin_OutOfPermittedWHenDataOfColorValue";
        public const string CM2600dPlugin_OutOfPermittedWHenTargetOfSpectralValue = "CM2600dPlugin_OutOfPermittedWHenTargetOfSpectralValue";
        /// <summary>
        /// These Common_Plugin_ keys have no dot in their values. That keeps them distinct from the
        /// nested Common.Msg keys, whose values begin with "Common.".
        /// </summary>
        public const string Common_Plugin_DoesntHaveExpectedMeasurementCondition = "Common_Plugin_DoesntHaveExpectedMeasurementCondition";
        public const string Common_Plugin_InvalidSampleSingleOrDual = "Common_Plugin_InvalidSampleSingleOrDual";
        public const string Common_Plugin_NoReflectance = "Common_Plugin_NoReflectance";
        public const string Custom_CM2600d_InstrumentName = "Custom_CM2600d_InstrumentName";
        public const string Custom_CM2600d_PluginNameFormat = "Custom_CM2600d_PluginNameFormat";
        public const string Custom_CM2600d_SensorCustomIndexEnum_WIE313 = "Custom_CM2600d_SensorCustomIndexEnum_WIE313";
        public const string Custom_CM2600d_SensorCustomIndexEnum_WIE313_2012 = "Custom_CM2600d_SensorCustomIndexEnum_WIE313_2012";
        public const string Custom_CM2600d_SensorCustomIndexEnum_YBIE313 = "Custom_CM2600d_SensorCustomIndexEnum_YBIE313";
        public const string Custom_CM2600d_SensorCustomIndexEnum_YIE313 = "Custom_CM2600d_SensorCustomIndexEnum_YIE313";
        public const string Custom_CM2600d_SensorSeries = "Custom_CM2600d_SensorSeries";
        /// <summary>
        /// The nine Message_NotWriteTarget_ keys differ only in their suffix, and so do their
        /// values. Each suffix must stay unique to keep the keys apart.
        /// </summary>
        public const string Message_NotWriteTarget_ColorInformationError = "Message_NotWriteTarget_ColorInformationError";
        public const string Message_NotWriteTarget_DataTypeMissMatch = "Message_NotWriteTarget_DataTypeMissMatch";
        public const string Message_NotWriteTarget_MeasAreaMissMatch = "Message_NotWriteTarget_MeasAreaMissMatch";
        public const string Message_NotWriteTarget_MeasuredType = "Message_NotWriteTarget_MeasuredType";
        public const string Message_NotWriteTarget_SpectrumInformationError_Illumination = "Message_NotWriteTarget_SpectrumInformationError_Illumination";
        public const string Message_NotWriteTarget_SpectrumInformationError_Observer = "Message_NotWriteTarget_SpectrumInformationError_Observer";
        public const string Message_NotWriteTarget_SpecularComponentMissMatch = "Message_NotWriteTarget_SpecularComponentMissMatch";
        public const string Message_NotWriteTarget_TargetNameError = "Message_NotWriteTarget_TargetNameError";
        public const string Message_NotWriteTarget_UVConditionMissMatch = "Message_NotWriteTarget_UVConditionMissMatch";
        public const string Option_CM2300_Name = "Option_CM2300_Name";
        public const string Option_CM2300_Series = "Option_CM2300_Series";
        public const string Plugin_Name = "Plugin_Name";
        public const string Plugin_TargetNumberWriteDestinationNotUse_select = "Plugin_TargetNumberWriteDestinationNotUse_select";
        public const string Plugin_UnavailableCharacter = "Plugin_UnavailableCharacter";
        public const string sensorCustomIndex10 = "sensorCustomIndex10";
        public const string sensorCustomIndex20 = "sensorCustomIndex20";
        public const string sensorCustomIndex30 = "sensorCustomIndex30";
        public const string sensorCustomIndex40 = "sensorCustomIndex40";

        /// <summary>
        /// From here on, values are qualified by the path of nested classes below IDString. For
        /// example, IDString.Common.Msg.WARNING_MSG_COMMON has the key
        /// "Common.Msg.WARNING_MSG_COMMON", and the outer IDString is not part of it.
        /// </summary>
        public static class Common
        {

            public static class Msg
            {
                public const string WARNING_MSG_COMMON = "Common.Msg.WARNING_MSG_COMMON";
                public const string WARNING_MSG_ERROR = "Common.Msg.WARNING_MSG_ERROR";
                public const string WARNING_MSG_WARNING = "Common.Msg.WARNING_MSG_WARNING";
            }
        }

        public static class Core
        {

            public static class Function
            {

                public static class MeasuredData
                {

                    public static class Property
                    {
                        /// <summary>
                        /// The dotted path is written out literally rather than derived from the
                        /// class structure. Moving or renaming a nested class leaves the key
                        /// unchanged unless the string is edited by hand to match.
                        /// </summary>
                        public const string Param_Name_0 = "Core.Function.MeasuredData.Property.Param_Name_0";
                    }
                }
            }

            public static class Message
            {

                /// <summary>
                /// This is a second class named Common, reached as Core.Message.Common. Inside
                /// Core.Message a bare Common resolves to this one, while elsewhere in IDString it
                /// resolves to IDString.Common, so code needing both must qualify them.
                /// </summary>
                public static class Common
                {
                    public const string NULL_REFERENCE_param = "Core.Message.Common.NULL_REFERENCE_param";
                }

                /// <summary>
                /// MeasuredData also exists under Core.Function as a distinct class. Their keys
                /// stay apart because one set starts with "Core.Function." and the other with
                /// "Core.Message.".
                /// </summary>
                public static class MeasuredData
                {
                    public const string CalculationNotAvailable = "Core.Message.MeasuredData.CalculationNotAvailable";
                    public const string CouldNotFindObject = "Core.Message.MeasuredData.CouldNotFindObject";
                    public const string ObservationConditionItemRequired = "Core.Message.MeasuredData.ObservationConditionItemRequired";
                    public const string UNSUPPORTED_DTO_VERSION = "Core.Message.MeasuredData.UNSUPPORTED_DTO_VERSION";
                }
            }
        }

        /// <summary>
        /// Unlike Core, this class has no deeper nesting. Each key here has exactly two dotted
        /// segments, for example "TheSensor.NLOWBATTERY".
        /// </summary>
        public static class TheSensor
        {
            public const string NADCONVERTER = "TheSensor.NADCONVERTER";
            public const string NCHARGINGCIRCUITERROR = "TheSensor.NCHARGINGCIRCUITERROR";
            public const string NCOMMAND = "TheSensor.NCOMMAND";
            public const string NCOMMUNICATIONERROR = "TheSensor.NCOMMUNICATIONERROR";
            public const string NDATESETTING = "TheSensor.NDATESETTING";
            public const string NFLASHERROR = "TheSensor.NFLASHERROR";
            public const string NFUTURE = "TheSensor.NFUTURE";
            public const string NINCORRECTPROCEDURE = "TheSensor.NINCORRECTPROCEDURE";
            public const string NINITIALPROCESS = "TheSensor.NINITIALPROCESS";
            public const string NINMEASURE = "TheSensor.NINMEASURE";
            public const string NINVALITDPARM = "TheSensor.NINVALITDPARM";
            public const string NLOCKED = "TheSensor.NLOCKED";
            public const string NLOWBATTERY = "TheSensor.NLOWBATTERY";
            public const string NNODARKCALIBRATION = "TheSensor.NNODARKCALIBRATION";
            public const string NNODATA = "TheSensor.NNODATA";
            public const string NNOUSERCALIBRATION = "TheSensor.NNOUSERCALIBRATION";
            public const string NNOWHITECALIBRATION = "TheSensor.NNOWHITECALIBRATION";
            public const string NSPECTROPHOTOMETER = "TheSensor.NSPECTROPHOTOMETER";
            public const string NSWITCHERROR = "TheSensor.NSWITCHERROR";
        }
    }
}
