// Stands in for the obfuscator's start-up call class (namespace form); it does nothing.
namespace aDHb0vD5eVfstwNBjg
{
    internal static class zZy8t1YW97pc3woiAl
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        internal static void F7YG9aUCB98Mg()
        {
        }
    }
}
