/*
 * Fixed strings and numbers: the application name, tab and unit texts, pieces of the messages
 * logged while importing old measurement files, their extensions, culture names and Windows code
 * page numbers. Every member is const, so values are compiled into each caller and a change
 * reaches callers only when they are rebuilt.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Fixed texts and code pages of the old measurement file import and of the spectrum copy.
    /// </summary>
    public static class Constants
    {
        #region Application

        public const string APPLICATION_NAME = "CMSA";

        public const string TAB = "\t";

        public const string UNIT_nm = "nm";

        #endregion

        #region Log texts

        /// <summary>
        /// The value is a space and an opening parenthesis, not a log text.
        /// </summary>
        public const string log = " (";

        public const string BLANK_SPACE = " ";

        public const string SPLITTER = ":";

        public const string MES_MODULE = "MesFileImport";

        /// <summary>
        /// LINE and FORMAT_LINE hold the same Windows line break, so switching one for the other
        /// changes nothing in the output.
        /// </summary>
        public const string LINE = "\r\n";

        public const string FORMAT_LINE = "\r\n";

        public const string END_OF_SENTENCE = ". ";

        /// <summary>
        /// Texts that begin with a space are written to follow another text directly, and those
        /// ending in ": " expect a value such as a file path after them. For example,
        /// MES_READ_ORIGINAL_FILE_DOES_NOT_EXIST followed by a.mes gives " The file does not exist:
        /// a.mes".
        /// </summary>
        public const string MES_APP_GENERIC_ERR_SEQ001 = "An error occurred while reading the file.";

        public const string MES_PARSE_ERROR_EXCEPTION = " Parse error: ";

        public const string MES_READ_ORIGINAL_FILE_DOES_NOT_EXIST = " The file does not exist: ";

        public const string MES_READ_NOT_SUPPORTED_FILE = " The file is not supported: ";

        public const string MES_READ_CREATION_FAILURES_FRAME = "Failed to create the frame structure.";

        public const string MES_READ_CREATION_FAILED_STRUCTURE_THUMBNAIL = "Failed to create the thumbnail structure.";

        public const string MES_READ_CREATION_FAILURE_CONFIGURATION_STRUCTURE = "Failed to create the settings structure.";

        public const string MES_READ_CREATION_FAILURE_DOCUMENT_DATA_STRUCTURE = "Failed to create the document data structure.";

        public const string MES_READ_CREATION_FAILURE_DATA_STRUCTURE_OBJECT_SECTION = "Failed to create the object section data structure.";

        public const string MES_READ_OBJECT_SECTION_DATA_CREATION_FAILURE = "Failed to create the object section data.";

        public const string MES_READ_OBJECT_SECTION_PATH = " Reading the object section (x64): ";

        public const string MES_GET_OBJECT_SECTION_PATH = " Getting the object section: ";

        #endregion

        #region File extensions

        /// <summary>
        /// Each extension includes its leading dot, the form Path.GetExtension returns, and is
        /// lower case, so comparisons with mixed-case file names need a case-insensitive match.
        /// </summary>
        public const string FILE_EXTENTION_MTP = ".mtp";

        public const string FILE_EXTENTION_MES = ".mes";

        public const string FILE_EXTENTION_MEA = ".mea";

        #endregion

        #region Culture names

        public const string CultureNameJaJP = "ja-JP";

        public const string CultureNameZhCN = "zh-CN";

        public const string CultureNameKoKR = "ko-KR";

        public const string CultureNameZhTW = "zh-TW";

        public const string CultureNameTrTR = "tr-TR";

        public const string CultureNamePlPL = "pl-PL";

        public const string CultureNamePtBR = "pt-BR";

        public const string CultureNameRuRU = "ru-RU";

        public const string CultureNameFrCA = "fr-CA";

        public const string CultureNameDeDE = "de-DE";

        public const string CultureNameFrFR = "fr-FR";

        public const string CultureNameEsES = "es-ES";

        public const string CultureNameItIT = "it-IT";

        #endregion

        #region Code pages of the old files

        /// <summary>
        /// These are Windows code page numbers for Encoding.GetEncoding, and on .NET Core and later
        /// they need CodePagesEncodingProvider registered first. There are eight of them against
        /// thirteen culture names, and no pairing between the two is defined here.
        /// </summary>
        public const int JapaneseCharCode = 932;

        public const int ChineseCharCode = 936;

        public const int KoreanCharCode = 949;

        public const int TaiwaneseCharCode = 950;

        public const int EastEuropeCharCode = 1250;

        public const int RussianCharCode = 1251;

        public const int EuropeCharCode = 1252;

        public const int TurkishCharCode = 1254;

        #endregion
    }
}
