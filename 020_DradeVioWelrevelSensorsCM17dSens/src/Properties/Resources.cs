/*
 * Supplies the CM-17d plug-in's string keys as internal constants and its images as Bitmap
 * properties. The keys are plain text compiled into each use. Each image property builds a new 16
 * by 16 bitmap on every read, so nothing is cached and callers never share an image.
 * System.Drawing is imported here only for the Bitmap type.
 */
using System.Drawing;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF.Properties
{
    /// <summary>
    /// The one string and image table of this plug-in. A string is the key that TheGlobalization
    /// translates; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal const string AssertConditionIsNull = "AssertConditionIsNull";

        /// <summary>
        /// Same text as CM17D in the sensor assembly's own Resources class, so both lead to the
        /// same translation.
        /// </summary>
        internal const string CM17D = "CM17D";

        internal const string CM17DSERIESSENSORPLUGINNAME = "CM17DSERIESSENSORPLUGINNAME";

        /// <summary>
        /// The numbered remark keys appear in ordinal text order, which places Remark12 and
        /// Remark14 between Remark1 and Remark5; each is a separate key.
        /// </summary>
        internal const string CsmaCanNotWriteTargetRemark1 = "CsmaCanNotWriteTargetRemark1";

        internal const string CsmaCanNotWriteTargetRemark12 = "CsmaCanNotWriteTargetRemark12";

        internal const string CsmaCanNotWriteTargetRemark14 = "CsmaCanNotWriteTargetRemark14";

        internal const string CsmaCanNotWriteTargetRemark5 = "CsmaCanNotWriteTargetRemark5";

        /// <summary>
        /// The ToSensor remarks are a separate family: CsmaCanNotWriteTargetToSensorRemark1 and
        /// CsmaCanNotWriteTargetRemark1 share a number but are different keys.
        /// </summary>
        internal const string CsmaCanNotWriteTargetToSensorRemark1 = "CsmaCanNotWriteTargetToSensorRemark1";

        internal const string CsmaCanNotWriteTargetToSensorRemark3 = "CsmaCanNotWriteTargetToSensorRemark3";

        internal const string CsmaCanNotWriteTargetToSensorRemark4 = "CsmaCanNotWriteTargetToSensorRemark4";

        internal const string CsmaCanNotWriteTargetToSensorRemark9 = "CsmaCanNotWriteTargetToSensorRemark9";

        internal const string IDS_CM17D_MESSAGE_MEASUREMENT_MASK_LABEL = "IDS_CM17D_MESSAGE_MEASUREMENT_MASK_LABEL";

        /// <summary>
        /// Colour, white and zero calibration each have a title key and an instruction key, and
        /// only colour (step 2) and white (step 3) also have a step label key.
        /// </summary>
        internal const string IDS_COMMON_COLOR_CALIBRATION = "IDS_COMMON_COLOR_CALIBRATION";

        internal const string IDS_COMMON_COLOR_CALIBRATION_INSTRUCTION = "IDS_COMMON_COLOR_CALIBRATION_INSTRUCTION";

        internal const string IDS_COMMON_COLOR_CALIBRATION_STEP_2_LABEL = "IDS_COMMON_COLOR_CALIBRATION_STEP_2_LABEL";

        internal const string IDS_COMMON_WHITE_CALIBRATION = "IDS_COMMON_WHITE_CALIBRATION";

        internal const string IDS_COMMON_WHITE_CALIBRATION_INSTRUCTION = "IDS_COMMON_WHITE_CALIBRATION_INSTRUCTION";

        internal const string IDS_COMMON_WHITE_CALIBRATION_STEP_3_LABEL = "IDS_COMMON_WHITE_CALIBRATION_STEP_3_LABEL";

        internal const string IDS_COMMON_ZERO_CALIBRATION = "IDS_COMMON_ZERO_CALIBRATION";

        internal const string IDS_COMMON_ZERO_CALIBRATION_INSTRUCTION = "IDS_COMMON_ZERO_CALIBRATION_INSTRUCTION";

        internal const string IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_MAV = "IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_MAV";

        internal const string IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_SAV = "IDS_HANSEN_MEASUREMENT_MEASUREMENT_AREA_SAV";

        internal const string IDS_SENSOR_MESSAGE_CHANGE_MEASUREMENT_AREA = "IDS_SENSOR_MESSAGE_CHANGE_MEASUREMENT_AREA";

        internal const string IDS_SENSOR_MESSAGE_TITLE_ATTENTION_CORRECT_MASK = "IDS_SENSOR_MESSAGE_TITLE_ATTENTION_CORRECT_MASK";

        internal const string MeasurementMaskSettingFailed = "MeasurementMaskSettingFailed";

        internal const string TargetNameWriteDestination = "TargetNameWriteDestination";

        internal const string Welrevel_Exceptions_WelrevelSensorException_MaskMismatchMessage = "Welrevel_Exceptions_WelrevelSensorException_MaskMismatchMessage";

        /// <summary>
        /// Keys named for CM16 sit in this plug-in's table alongside the CM17d ones, as do the
        /// CM16d images below.
        /// </summary>
        internal const string Welrevel_Plugins_CM16_UserCalibration_CalibrationPlateIdLabel = "Welrevel_Plugins_CM16_UserCalibration_CalibrationPlateIdLabel";

        internal const string Welrevel_Plugins_CM16_UserCalibration_StepsDescription = "Welrevel_Plugins_CM16_UserCalibration_StepsDescription";

        internal const string Welrevel_Plugins_CM16_UserCalibration_StepsTitle = "Welrevel_Plugins_CM16_UserCalibration_StepsTitle";

        internal const string Welrevel_Plugins_CM16_WhiteCalibration_CalibrationPlateIdLabel = "Welrevel_Plugins_CM16_WhiteCalibration_CalibrationPlateIdLabel";

        internal const string Welrevel_Plugins_CM16_WhiteCalibration_StepsDescription = "Welrevel_Plugins_CM16_WhiteCalibration_StepsDescription";

        internal const string Welrevel_Plugins_CM16_WhiteCalibration_StepsTitle = "Welrevel_Plugins_CM16_WhiteCalibration_StepsTitle";

        internal const string Welrevel_Plugins_CM16_ZeroCalibration_StepsDescription = "Welrevel_Plugins_CM16_ZeroCalibration_StepsDescription";

        internal const string Welrevel_Plugins_CM16_ZeroCalibration_StepsTitle = "Welrevel_Plugins_CM16_ZeroCalibration_StepsTitle";

        /// <summary>
        /// Each read returns a new Bitmap that the caller owns and must dispose when done. A 16 by
        /// 16 bitmap made this way is 32-bit ARGB with every pixel zero, so it draws as fully
        /// transparent.
        /// </summary>
        internal static Bitmap CM16d_WhiteCalibration => new Bitmap(16, 16);

        internal static Bitmap CM16d_ZeroCalibration => new Bitmap(16, 16);

        internal static Bitmap CM17d_WhiteCalibration => new Bitmap(16, 16);

        internal static Bitmap CM17d_ZeroCalibration => new Bitmap(16, 16);

        internal static Bitmap Instrument_CM16d => new Bitmap(16, 16);

        /// <summary>
        /// Two reads of Instrument_CM17d give two distinct objects, so ReferenceEquals on them is
        /// false, and any caching has to be done by the caller.
        /// </summary>
        internal static Bitmap Instrument_CM17d => new Bitmap(16, 16);

        internal static Bitmap MeasurementAreToMAV_17d => new Bitmap(16, 16);

        internal static Bitmap MeasurementAreToSAV_17d => new Bitmap(16, 16);
    }
}
