/// <summary>
/// Holds the numeric feature IDs as int constants in the global namespace, grouped into bands:
/// common features from 0 with sub-bands of 100 (user management 100, license management 200, and
/// so on), sensors from 3000, the QC application from 10000, the config tool at 11000 and the
/// inspection app at 12000. Each ID is its band offset plus a small index; for example,
/// UserManagement_AddDeleteUser is 100 + 3 = 103 and Sensor_CMB1 is 3000 + 45 = 3045. Some names
/// share a value: three offsets and QC_LaunchQC_App are all 10000, and CT_StandaloneConfig,
/// InspectionApp and Other equal their offsets, so a number alone does not show which name was
/// meant. As plain ints, they fit the int feature-ID parameters of IFeatureFilter and
/// ILicenseService.
/// </summary>
public static class WelrevelFeatures
{
	public const int Offset_CommonFeatures = 0;
	public const int Offset_Sensors = 3000;
	public const int Offset_QC_App = 10000; //Quality Control
	public const int Offset_FleetManagement = 10000;
	public const int Offset_VCompany = 10000;

	public const int Offset_UserManagement = 100;
	public const int Offset_LicenseManagement = 200;
	public const int Offset_FleetManagementDB = 300;
	public const int Offset_QCInformationManagement = 400;
	public const int Offset_UVAdjustment = 500;
	public const int Offset_ConfigTool = 11000;
	public const int Offset_InspectionApp = 12000;

	public const int UserManagement_SettingUserManagementEnforce = 101;
	public const int UserManagement_RoleDefinition = 102;
	public const int UserManagement_AddDeleteUser = 103;

	public const int LicenseManagement_LicenseActivate = 201;
	public const int LicenseManagement_LicenseMigration = 202;

	public const int QC_LaunchQC_App = 10000;
	public const int QC_MenuBar = 10003;
	public const int QC_SelectWindowToDisplay = 10001;
	public const int QC_CreateDocument = 10101;
	public const int QC_CreateDocumentUsingQCTemplate = 10103;
	public const int QC_CreateQCTemplate = 10104;
	public const int QC_CreateQCTemplateUsingQCTemplateWizard = 10105;
	public const int QC_EditQCTemplate = 10106;
	public const int QC_OurputQCTemplate = 10107;
	public const int QC_OpenQCDocumentorQCTemplate = 10110;
	public const int QC_OpenRecentryFile = 10111;
	public const int QC_OpenSpectraMagicNXFileMesFile = 10120;
	public const int QC_OpenSpectraMagicNXFileMeaFile = 10121;
	public const int QC_WriteOverAndSaveDocument = 10131;
	public const int QC_RenameAndSaveDocument = 10132;
	public const int QC_SaveSelectedDataTXT = 10140;
	public const int QC_SaveSelectedDataCxF = 10141;
	public const int QC_ImportData = 10142;
	public const int QC_ApplyDisplayTemplateToDocument = 10150;
	public const int QC_CreateDisplayTemplate = 10152;
	public const int QC_ConnectSensor = 10202;
	public const int QC_DisconnectSensor = 10203;
	public const int QC_EditSensorInfomation = 10204;
	public const int QC_SetMeasurementCondition = 10205;
	public const int QC_CalibrationDarkAndCalibrationWhite = 10206;
	public const int QC_UserCalibration = 10207;
	public const int QC_UVAdjustment = 10208;
	public const int QC_CalibrationWhiteNotification = 10209;
	public const int QC_AutoNamingDuringMeasurement = 10210;
	public const int QC_SetDefaultUserDefinitionDuringMeasurement = 10211;
	public const int QC_SetDefaultToleranceDuringMeasurement = 10212;
	public const int QC_SetCalibrationData = 10213;
	public const int QC_MeasureSample = 10220;
	public const int QC_MeasureTarget = 10221;
	public const int QC_InputInformationAtMeasuremant = 10222;
	public const int QC_MeasurementWithManualAveragingTarget = 10223;
	public const int QC_MeasurementWithManualAveragingSample = 10224;
	public const int QC_MeasurementWithInterval = 10225;
	public const int QC_SampleMeasurementWithAutomaticallySelectingTarget = 10226;
	public const int QC_TriggerMeasurementTarget = 10227;
	public const int QC_TriggerMeasurementSample = 10228;
	public const int QC_CM700RemoteMeasurementOption = 10229;
	public const int QC_MeasurementUsingViewFinder = 10230;
	public const int QC_PlaySoundInMeasurement = 10231;
	public const int QC_ExeExternalSoftInMeasurement = 10232;
	public const int QC_OpacityMeasurement = 10233;
	public const int QC_HazeMeasurement = 10234;
	public const int QC_MeasurementPosition = 10235;
	public const int QC_OpenMenuForDataOperation = 10301;
	public const int QC_DataAveraging = 10302;
	public const int QC_CopyData = 10303;
	public const int QC_DeleteData = 10304;
	public const int QC_EditDataProperty = 10305;
	public const int QC_AddDataTag = 10306;
	public const int QC_AddSupplementalInformation = 10307;
	public const int QC_EditMasterDataUserDefinedInformation = 10308;
	public const int QC_CreateTarget = 10309;
	public const int QC_EditTargetAdditional = 10311;
	public const int QC_SpecifyEvaluationConditionAndSampleMeasurementConditionToTarget = 10312;
	public const int QC_SetEvaluationConditionAndToleranceToTarget = 10313;
	public const int QC_AdjustToleranceAutomaticallyFromDistributionSamples = 10314;
	public const int QC_DefineToleranceFromColor = 10315;
	public const int QC_ChangeTargetState = 10316;
	public const int QC_EvaluateSampleAgainstSpecifiedTarget = 10317;
	public const int QC_SelectTargetAutomaticallyUsingCCS = 10318;
	public const int QC_SetVisualAssesement = 10319;
	public const int QC_AdditionalInformation = 10321;
	public const int QC_SetUserIlluminunt = 10322;
	public const int QC_ManageMasterDataUserIlluminunt = 10323;
	public const int QC_RegistMasterDataTolerance = 10324;
	public const int QC_SetEquation = 10325;
	public const int QC_RegistEquationMasterData = 10326;
	public const int QC_OrganizeDataGroup = 10327;
	public const int QC_SearchData = 10328;
	public const int QC_SetListDisplayItem = 10329;
	public const int QC_CustomListDisplayItem = 10330;
	public const int QC_DisplayPropertyDataPropertyWindow = 10331;
	public const int QC_DataGroupingSettingsUserDefinedInformation = 10332;
	public const int QC_SetComment = 10333;
	public const int QC_RelateTarget = 10334;
	public const int QC_SelectPreviousMeasuredData = 10336;
	public const int QC_SelectNextMeasuredData = 10337;
	public const int QC_ChangeTargetToSample = 10338;
	public const int QC_ChangeSampleToTarget = 10339;
	public const int QC_JudgementSettings = 10340;
	/// <summary>XY plot of the residual colour difference of measured data; no native counterpart.</summary>
	public const int QC_ResidualColorDifferenceXYPlot = 10350;
	public const int QC_AddDeleteConfigureCanvas = 10401;
	public const int QC_OpenSelectedDataChangeCanvasWindoeMode = 10402;
	public const int QC_ChangeCanvasWindoeMode = 10409;
	public const int QC_SetDisplayObject = 10403;
	public const int QC_CopyPasteDisplayObject = 10404;
	public const int QC_SetPropertyDisplayObject = 10405;
	public const int QC_PrintSetting = 10410;
	public const int QC_PageSetting = 10411;
	public const int QC_PreviewPrintReport = 10412;
	public const int QC_PrintDataList = 10413;
	public const int QC_DataListPrintSettings = 10414;
	public const int QC_WriteTargetToInstrument = 10501;
	public const int QC_EditTargetInInstrument = 10502;
	public const int QC_ReadEnvaluationFromInstrumentToQCApplication = 10503;
	public const int QC_WriteUserIlluminuntToMeasurementInstrument = 10520;
	public const int QC_UserIndexToMeasurementInstrument = 10521;
	public const int QC_JobSetting = 10522;
	public const int QC_InstrumentSettigs = 10523;
	public const int QC_InstrumentInitialization = 10524;
	public const int QC_SerialPrinterSetting = 10823;
	public const int QC_ExecutePrintSerialPrinter = 10824;
	public const int QC_ExportFileOnEveryMesurement = 10820;
	public const int QC_DemoMode = 10825;
	public const int QC_DefineMacro = 10830;
	public const int QC_ExecuteRegisteredMacro = 10831;
	public const int QC_SpecifyShortcutKeys = 10811;
	public const int QC_OtherConfigurationsSoudSetting = 10821;
	public const int QC_OtherConfigurationsExternalSoftwareSetting = 10822;
	public const int QC_DisplayManual = 10801;
	public const int QC_DisplayPreciseColorCommunication = 10802;
	public const int QC_OtherConfigurations = 10826;

	public const int Sensor_CM3700d = 3031;
	public const int Sensor_CM3700A3700AU = 3032;
	public const int Sensor_CMCM3600A = 3033;
	public const int Sensor_CMCM3610A = 3034;
	public const int Sensor_CM5CR5 = 3035;
	public const int Sensor_CMM6 = 3036;
	public const int Sensor_CM25cG = 3037;
	public const int Sensor_CM700d600d700dU = 3038;
	public const int Sensor_CM2600d2500d = 3039;
	public const int Sensor_CM2500c = 3040;
	public const int Sensor_CM512m3CM512m3A = 3041;
	public const int Sensor_CR400410DP400 = 3042;
	public const int Sensor_CM26d25d26dG = 3043;
	public const int Sensor_CF300 = 3044;
	public const int Sensor_CMB1 = 3045;

	public const int CT_StandaloneConfig = 11000;
	public const int InspectionApp = 12000;
	public const int Other = 0;
}
