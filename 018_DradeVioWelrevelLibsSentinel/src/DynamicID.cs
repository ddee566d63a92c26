using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    /// <summary>
    /// Message ids of this part whose text is not held here: each is a placeholder naming the id.
    /// </summary>
    internal static class DynamicID
    {
        /// <summary>
        /// The message for a failed licence server request; its text takes the HTTP status as {0}.
        /// </summary>
        internal static readonly IDString _100_0_1236 = "#100_0_1236";
    }
}
