/*
 * Holds the string constants used by file dialogs and file naming: the current and older document
 * extensions, the zip extension for images, the dialog filter and a format pattern for the manual
 * file name.
 */
namespace DradeVio.NewCMSA.Core
{
    public class CMSAFileControlConst
    {
        public const string CMSA_DOCUMENT_DIALOG_DEFAULT_FILE_NAME = "";
        public const string CMSA_DOCUMENT_DIALOG_DEFAULT_EXT = ".mln2";
        public const string CMSA_IMAGES_DIALOG_DEFAULT_EXT = ".zip";
        public const string LEGACY_CMSA_DOCUMENT_DIALOG_DEFAULT_EXT = ".mln";
        /// <summary>
        /// The text before the pipe is what the dialog shows; the part after it holds the
        /// semicolon-separated patterns, so files with either extension can be picked.
        /// </summary>
        public const string CMSA_DOCUMENT_DIALOG_FILTER = "CMSA Document File(*.mln2, *.mln)|*.mln2; *.mln";
        public const string CMSA_MANUAL_FILE_BASE_NAME = "CM-SA2 Manual_{0}.pdf";
    }
}
