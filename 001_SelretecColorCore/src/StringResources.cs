namespace Selretec.ColorCore
{
    /// <summary>
    /// The folder and file names the importers use to find the native colour-calculation DLL,
    /// looked up by id.
    /// </summary>
    internal static class StringResources
    {
        /// <summary>
        /// Returns the string for an id: 0 is the 32-bit DLL path, 84 the 64-bit DLL path and 78
        /// the separator appended to the folder handed to Calc_Initialize.
        /// </summary>
        public static string Get(int id)
        {
            switch (id)
            {
                case 0:
                    return @"calccolordll\Win32\CalculateColor.dll";
                case 84:
                    return @"calccolordll\x64\CalculateColor.dll";
                case 78:
                    return @"\";
                default:
                    return string.Empty;
            }
        }
    }
}
