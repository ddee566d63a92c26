/*
 * Constants for white calibration data files: file extensions for each data kind, row indexes into
 * the data, column indexes in the wavelength row, and the two specular component labels.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class WhiteCalibrationFileControlConst
    {

        /// <summary>
        /// A wildcard pattern matching any extension rather than one file kind.
        /// </summary>
        public const string WHITECALIBRATION_DATAFILE_SAVE_ALL_EXT = ".*";
        public const string WHITECALIBRATION_DATAFILE_LAV_EXT = ".cwl";
        public const string WHITECALIBRATION_DATAFILE_LMAV_EXT = ".cwlm";
        public const string WHITECALIBRATION_DATAFILE_MAV_EXT = ".cwm";
        public const string WHITECALIBRATION_DATAFILE_SAV_EXT = ".cws";
        public const string WHITECALIBRATION_DATAFILE_XUSAV_EXT = ".cwx";
        public const string WHITECALIBRATION_DATAFILE_TRANSMITTANCE_EXT = ".ctr";
        public const string WHITECALIBRATION_DATAFILE_GLOSS_MAV_EXT = ".gum";
        public const string WHITECALIBRATION_DATAFILE_GLOSS_SAV_EXT = ".gus";
        public const string WHITECALIBRATION_DATAFILE_LAV_SCE_EXT = ".DLE";
        public const string WHITECALIBRATION_DATAFILE_LAV_SCI_EXT = ".DLI";
        public const string WHITECALIBRATION_DATAFILE_MAV_SCE_EXT = ".DME";
        public const string WHITECALIBRATION_DATAFILE_MAV_SCI_EXT = ".DMI";
        public const string WHITECALIBRATION_DATAFILE_SAV_SCE_EXT = ".DSE";
        public const string WHITECALIBRATION_DATAFILE_SAV_SCI_EXT = ".DSI";

        // Row
        public const int WHITECALIBRATION_DATAROW_USRCALPLATEID = 0;
        public const int WHITECALIBRATION_DATAROW_WAVEINFO = 1;
        public const int WHITECALIBRATION_DATAROW_SPECULARCOMPONENT = 2;
        public const int WHITECALIBRATION_DATAROW_STARTVALUE_SCI = 3;
        /// <summary>
        /// Evaluates to 43, so the SCI block takes rows 3 through 42, 40 rows in all, and the SCE
        /// block follows straight after.
        /// </summary>
        public const int WHITECALIBRATION_DATAROW_STARTVALUE_SCE = 3 + 40;
        /// <summary>
        /// This and the next start row reuse the indexes of WAVEINFO and SPECULARCOMPONENT, so each
        /// applies to its own file layout, not the one above.
        /// </summary>
        public const int WHITECALIBRATION_DATAROW_STARTVALUE_GLOSS = 1;
        public const int WHITECALIBRATION_DATAROW_STARTVALUE_CM3700 = 2;

        // Wavelength (LAv_Wavelength)
        public const int WHITECALIBRATION_WAVECOL_FROM = 0;
        /// <summary>
        /// Together with FROM these give the column order of the wavelength row: from, to, then
        /// pitch.
        /// </summary>
        public const int WHITECALIBRATION_WAVECOL_TO = 1;
        public const int WHITECALIBRATION_WAVECOL_PITCH = 2;

        // strSpecular
        public const string WHITECALIBRATION_SPECULARCOMPORNENT_SCI = "SCI";
        public const string WHITECALIBRATION_SPECULARCOMPORNENT_SCE = "SCE";
    }
}
