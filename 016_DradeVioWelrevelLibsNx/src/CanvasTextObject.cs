namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Signs that list item names are written with.
    /// </summary>
    internal static class CanvasTextObject
    {
        /// <summary>
        /// Delta sign (U+2206), as in "∆E".
        /// </summary>
        public const string Delta = "\u2206";

        /// <summary>
        /// Triangle marker (U+25B3) that names may use in place of the delta sign.
        /// </summary>
        public const string TriangleMarker = "\u25B3";
    }
}
