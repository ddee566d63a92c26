namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Font weights of the Windows LOGFONT structure that old measurement files store.
    /// </summary>
    internal static class LOGFONT
    {
        /// <summary>
        /// lfWeight of a bold font.
        /// </summary>
        public const int FW_BOLD = 700;
    }
}
