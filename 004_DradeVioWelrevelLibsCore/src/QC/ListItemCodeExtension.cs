namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ListItemCode helpers.
    /// </summary>
    public static class ListItemCodeExtension
    {
        /// <summary>
        /// The code as the int id that list items carry.
        /// </summary>
        public static int ToValue(this ListItemCode code)
        {
            return (int)code;
        }
    }
}
