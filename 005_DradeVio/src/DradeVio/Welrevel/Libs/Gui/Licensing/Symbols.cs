using System;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// The separators the licence transfer appends to its log texts.
    /// </summary>
    internal static class Symbols
    {
        public static readonly string NewLine = Environment.NewLine;

        /// <summary>
        /// Follows the "receiving the protection key" log text; its own key.
        /// </summary>
        public const string ReceivedProtectionKey = "ReceivedProtectionKey";
    }
}
