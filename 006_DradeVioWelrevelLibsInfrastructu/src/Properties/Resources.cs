/*
 * Fixed English texts for data-file errors. Each property returns a literal, so the text does not
 * depend on the current culture.
 */
namespace VALLANOR.Common.Properties
{
    /// <summary>
    /// データファイル読み書きのエラーメッセージ
    /// </summary>
    public static class Resources
    {
        public static string SID_ERROR_NOT_EXIST_FILE => "The file does not exist.";

        public static string SID_ERROR_CANNOT_LOAD_DIFFERENT_EXTENSION_FILE => "A file with a different extension cannot be loaded.";

        /// <summary>
        /// This text begins with a space, so it reads correctly only after some preceding text.
        /// </summary>
        public static string SID_ERROR_CANNOT_LOAD_DIFFERENT_EXTENSION_FILE2 => " files only.";

        public static string SID_ERROR_FILE_ELSEWHERE => " is open elsewhere.";

        public static string SID_ERROR_READ_FILE => " could not be read.";

        public static string SID_ERROR_FOLDER_NOT_EXIST => "The folder does not exist.";
    }
}
