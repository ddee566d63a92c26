namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.Properties
{
    /// <summary>
    /// Messages of this assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Saved data that is missing or in a format this version cannot read.
        /// </summary>
        internal static string WS_READ_ERROR => "The saved data is missing or in an unsupported format.";
    }
}
