/*
 * Supplies the CM-2600d plug-in's string keys as internal constants and five image properties.
 * Each key's text equals its identifier, spelling included, so the translation table must hold
 * that exact text. Each image property returns a new blank 16 by 16 Bitmap on every read, which
 * the caller owns and disposes. The sensor assembly's CM2600d namespace has a separate Resources
 * class holding a format string, and the two are told apart by namespace.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF.Properties
{
    /// <summary>
    /// The one string and image table of this plug-in. A string is the key that TheGlobalization
    /// translates; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The four CM2600dPlugin keys keep their spelling as written, WHen included, and the
        /// translation entry must use the same text.
        /// </summary>
        internal const string CM2600dPlugin_NotSupportedIlluminant = "CM2600dPlugin_NotSupportedIlluminant";

        internal const string CM2600dPlugin_NumberObservers = "CM2600dPlugin_NumberObservers";

        internal const string CM2600dPlugin_OutOfPermittedWHenDataOfColorValue = "CM2600dPlugin_OutOfPermittedWHenDataOfColorValue";

        internal const string CM2600dPlugin_OutOfPermittedWHenTargetOfSpectralValue = "CM2600dPlugin_OutOfPermittedWHenTargetOfSpectralValue";

        /// <summary>
        /// From here through CanWriteTargetRangeExceededUsedChroma, the keys share the
        /// CanWriteTarget start, except this first one, which is spelled Tardet; its entry must be
        /// spelled the same way.
        /// </summary>
        internal const string CanWriteTardetNotSpectrumData = "CanWriteTardetNotSpectrumData";

        internal const string CanWriteTargetIncludedDemandViewingAngleData = "CanWriteTargetIncludedDemandViewingAngleData";

        internal const string CanWriteTargetNotCheckedMeasuredData = "CanWriteTargetNotCheckedMeasuredData";

        internal const string CanWriteTargetNotReflectedData = "CanWriteTargetNotReflectedData";

        internal const string CanWriteTargetNotSupportIlluminantData = "CanWriteTargetNotSupportIlluminantData";

        internal const string CanWriteTargetNotSupportedDataAreaCharacters = "CanWriteTargetNotSupportedDataAreaCharacters";

        internal const string CanWriteTargetNotSupportedMeasurementArea = "CanWriteTargetNotSupportedMeasurementArea";

        internal const string CanWriteTargetRangeExceededUsedChroma = "CanWriteTargetRangeExceededUsedChroma";

        internal const string CannotRecordGlossReflectedData = "CannotRecordGlossReflectedData";

        /// <summary>
        /// These are three Common_Plugin keys whose text is defined in this table, even though
        /// their names start with Common.
        /// </summary>
        internal const string Common_Plugin_DoesntHaveExpectedMeasurementCondition = "Common_Plugin_DoesntHaveExpectedMeasurementCondition";

        internal const string Common_Plugin_InvalidSampleSingleOrDual = "Common_Plugin_InvalidSampleSingleOrDual";

        internal const string Common_Plugin_NoReflectance = "Common_Plugin_NoReflectance";

        /// <summary>
        /// The Custom_CM2600d group has seven keys, four of them SensorCustomIndexEnum keys ending
        /// in WIE313, WIE313_2012, YBIE313 and YIE313.
        /// </summary>
        internal const string Custom_CM2600d_InstrumentName = "Custom_CM2600d_InstrumentName";

        internal const string Custom_CM2600d_PluginNameFormat = "Custom_CM2600d_PluginNameFormat";

        internal const string Custom_CM2600d_SensorCustomIndexEnum_WIE313 = "Custom_CM2600d_SensorCustomIndexEnum_WIE313";

        internal const string Custom_CM2600d_SensorCustomIndexEnum_WIE313_2012 = "Custom_CM2600d_SensorCustomIndexEnum_WIE313_2012";

        internal const string Custom_CM2600d_SensorCustomIndexEnum_YBIE313 = "Custom_CM2600d_SensorCustomIndexEnum_YBIE313";

        internal const string Custom_CM2600d_SensorCustomIndexEnum_YIE313 = "Custom_CM2600d_SensorCustomIndexEnum_YIE313";

        internal const string Custom_CM2600d_SensorSeries = "Custom_CM2600d_SensorSeries";

        internal const string E050B_A_Select_Failed = "E050B_A_Select_Failed";

        /// <summary>
        /// InstrumentNameCM2500C and PluginNameCM2500C, further down, are separate keys, as are
        /// Option_CM2300_Name and Option_CM2300_Series.
        /// </summary>
        internal const string InstrumentNameCM2500C = "InstrumentNameCM2500C";

        /// <summary>
        /// MessageAutoDark through MessageWriteTargetRotateOut have no underscore after Message,
        /// unlike the Message_NotWriteTarget keys below; either form is part of the key text.
        /// </summary>
        internal const string MessageAutoDark = "MessageAutoDark";

        internal const string MessageInAdjustment = "MessageInAdjustment";

        internal const string MessageUVAdjust = "MessageUVAdjust";

        internal const string MessageWriteTargetRotateOut = "MessageWriteTargetRotateOut";

        /// <summary>
        /// There are nine Message_NotWriteTarget keys, and the two SpectrumInformationError ones
        /// differ only in their _Illumination and _Observer endings.
        /// </summary>
        internal const string Message_NotWriteTarget_ColorInformationError = "Message_NotWriteTarget_ColorInformationError";

        internal const string Message_NotWriteTarget_DataTypeMissMatch = "Message_NotWriteTarget_DataTypeMissMatch";

        internal const string Message_NotWriteTarget_MeasAreaMissMatch = "Message_NotWriteTarget_MeasAreaMissMatch";

        internal const string Message_NotWriteTarget_MeasuredType = "Message_NotWriteTarget_MeasuredType";

        internal const string Message_NotWriteTarget_SpectrumInformationError_Illumination = "Message_NotWriteTarget_SpectrumInformationError_Illumination";

        internal const string Message_NotWriteTarget_SpectrumInformationError_Observer = "Message_NotWriteTarget_SpectrumInformationError_Observer";

        internal const string Message_NotWriteTarget_SpecularComponentMissMatch = "Message_NotWriteTarget_SpecularComponentMissMatch";

        internal const string Message_NotWriteTarget_TargetNameError = "Message_NotWriteTarget_TargetNameError";

        internal const string Message_NotWriteTarget_UVConditionMissMatch = "Message_NotWriteTarget_UVConditionMissMatch";

        /// <summary>
        /// The MSG_ID_CALIBRATION keys and the Sensor_Calibration keys further down are two
        /// independent sets, and each key resolves on its own whichever set a caller uses.
        /// </summary>
        internal const string MSG_ID_CALIBRATION_DARK_TITLE = "MSG_ID_CALIBRATION_DARK_TITLE";

        internal const string MSG_ID_CALIBRATION_DEVICE_WHITE_ID = "MSG_ID_CALIBRATION_DEVICE_WHITE_ID";

        internal const string MSG_ID_CALIBRATION_DEVICE_WHITE_TITLE = "MSG_ID_CALIBRATION_DEVICE_WHITE_TITLE";

        internal const string MSG_ID_CALIBRATION_SENSOR_DARK_DESCRIPTION = "MSG_ID_CALIBRATION_SENSOR_DARK_DESCRIPTION";

        internal const string MSG_ID_CALIBRATION_SENSOR_USER_DESCRIPTION = "MSG_ID_CALIBRATION_SENSOR_USER_DESCRIPTION";

        internal const string MSG_ID_CALIBRATION_SENSOR_WHITE_DESCRIPTION = "MSG_ID_CALIBRATION_SENSOR_WHITE_DESCRIPTION";

        internal const string MSG_ID_CALIBRATION_USER_TITLE = "MSG_ID_CALIBRATION_USER_TITLE";

        internal const string Option_CM2300_Name = "Option_CM2300_Name";

        internal const string Option_CM2300_Series = "Option_CM2300_Series";

        internal const string PluginNameCM2500C = "PluginNameCM2500C";

        internal const string Plugin_Name = "Plugin_Name";

        internal const string Plugin_TargetNumberWriteDestinationNotUse_select = "Plugin_TargetNumberWriteDestinationNotUse_select";

        internal const string Plugin_UnavailableCharacter = "Plugin_UnavailableCharacter";

        /// <summary>
        /// Black, User and White each have a Message key and a Title key, and
        /// Sensor_WhiteCalibrationPlateIDLabel follows them.
        /// </summary>
        internal const string Sensor_CalibrationBlackMessage = "Sensor_CalibrationBlackMessage";

        internal const string Sensor_CalibrationBlackTitle = "Sensor_CalibrationBlackTitle";

        internal const string Sensor_CalibrationUserMessage = "Sensor_CalibrationUserMessage";

        internal const string Sensor_CalibrationUserTitle = "Sensor_CalibrationUserTitle";

        internal const string Sensor_CalibrationWhiteMessage = "Sensor_CalibrationWhiteMessage";

        internal const string Sensor_CalibrationWhiteTitle = "Sensor_CalibrationWhiteTitle";

        internal const string Sensor_WhiteCalibrationPlateIDLabel = "Sensor_WhiteCalibrationPlateIDLabel";

        /// <summary>
        /// There are nine SR_CANNOT_WRITE keys. ILLIGALCHARACTOR, APERATURE and SPECTUM are part of
        /// the key text and must appear the same way in the translation table.
        /// </summary>
        internal const string SR_CANNOT_WRITE_COLOR_VALUE = "SR_CANNOT_WRITE_COLOR_VALUE";

        internal const string SR_CANNOT_WRITE_ILLIGALCHARACTOR = "SR_CANNOT_WRITE_ILLIGALCHARACTOR";

        internal const string SR_CANNOT_WRITE_MEASUREMENT_APERATURE_SIZE = "SR_CANNOT_WRITE_MEASUREMENT_APERATURE_SIZE";

        internal const string SR_CANNOT_WRITE_MULTIOBSERVER = "SR_CANNOT_WRITE_MULTIOBSERVER";

        internal const string SR_CANNOT_WRITE_PWU_PRESENCE = "SR_CANNOT_WRITE_PWU_PRESENCE";

        internal const string SR_CANNOT_WRITE_SENSOR_UNSUPPORTED_LIGHT_SOURCE = "SR_CANNOT_WRITE_SENSOR_UNSUPPORTED_LIGHT_SOURCE";

        internal const string SR_CANNOT_WRITE_SPECTUM_VALUE = "SR_CANNOT_WRITE_SPECTUM_VALUE";

        internal const string SR_CANNOT_WRITE_SPECULAR = "SR_CANNOT_WRITE_SPECULAR";

        internal const string SR_CANNOT_WRITE_UV = "SR_CANNOT_WRITE_UV";

        internal const string SR_SENSORPLUGIN_SHORT_NAME = "SR_SENSORPLUGIN_SHORT_NAME";

        internal const string SR_SENSOR_CALL_SAMLENO_FROM_SND = "SR_SENSOR_CALL_SAMLENO_FROM_SND";

        internal const string SR_SENSOR_CM2500D = "SR_SENSOR_CM2500D";

        internal const string SR_SENSOR_CM26D_SERIES = "SR_SENSOR_CM26D_SERIES";

        /// <summary>
        /// There are four SR_SENSOR_CUSTOM_INDEX keys, ending in DSTAR, LI, NBI and TSI.
        /// </summary>
        internal const string SR_SENSOR_CUSTOM_INDEX_DSTAR = "SR_SENSOR_CUSTOM_INDEX_DSTAR";

        internal const string SR_SENSOR_CUSTOM_INDEX_LI = "SR_SENSOR_CUSTOM_INDEX_LI";

        internal const string SR_SENSOR_CUSTOM_INDEX_NBI = "SR_SENSOR_CUSTOM_INDEX_NBI";

        internal const string SR_SENSOR_CUSTOM_INDEX_TSI = "SR_SENSOR_CUSTOM_INDEX_TSI";

        internal const string SR_SENSOR_MEASURE_X_TYPE_CANNOT_BE_WRITTEN = "SR_SENSOR_MEASURE_X_TYPE_CANNOT_BE_WRITTEN";

        internal const string SensorSeriesKM = "SensorSeriesKM";

        internal const string UVConditionSettingItemNotRecord = "UVConditionSettingItemNotRecord";

        /// <summary>
        /// The four sensorCustomIndex keys start in lower case and end in 10, 20, 30 and 40, and
        /// that case is part of the key text.
        /// </summary>
        internal const string sensorCustomIndex10 = "sensorCustomIndex10";

        internal const string sensorCustomIndex20 = "sensorCustomIndex20";

        internal const string sensorCustomIndex30 = "sensorCustomIndex30";

        internal const string sensorCustomIndex40 = "sensorCustomIndex40";

        /// <summary>
        /// These are instrument images for CM2500c, CM2500d and CM2600d, each a new transparent 16
        /// by 16 Bitmap on every read.
        /// </summary>
        internal static Bitmap Instrument_CM2500c => new Bitmap(16, 16);

        internal static Bitmap Instrument_CM2500d => new Bitmap(16, 16);

        internal static Bitmap Instrument_CM2600d => new Bitmap(16, 16);

        /// <summary>
        /// Like every image property here, these build a new Bitmap on each access, so a caller
        /// that shows one in several places holds several objects, each needing its own Dispose.
        /// </summary>
        internal static Bitmap WhiteCalibration => new Bitmap(16, 16);

        internal static Bitmap ZeroCalibration => new Bitmap(16, 16);
    }
}
