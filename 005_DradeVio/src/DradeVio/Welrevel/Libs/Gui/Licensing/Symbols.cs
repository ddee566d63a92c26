using System;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// The separators the licence transfer appends to its log texts, and the product key filter.
    /// </summary>
    internal static class Symbols
    {
        public static readonly string NewLine = Environment.NewLine;

        /// <summary>
        /// Follows the "receiving the protection key" log text; its own key.
        /// </summary>
        public const string ReceivedProtectionKey = "ReceivedProtectionKey";

        /// <summary>
        /// Matches every character a product key may not hold (anything but ASCII letters, digits and punctuation).
        /// </summary>
        public const string LicenseKeyRegexP = @"[^a-zA-Z0-9!#$%&'()*+,-./;<=>?@\[\]^_`{|}~\\]";
    }
}
