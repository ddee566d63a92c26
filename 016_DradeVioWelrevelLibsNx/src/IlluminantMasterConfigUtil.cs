namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Names of the user illuminant master table.
    /// </summary>
    internal static class IlluminantMasterConfigUtil
    {
        /// <summary>
        /// Table name, also the name of its database id file.
        /// </summary>
        public const string TABLE_NAME = "UserIlluminanMaster";
    }
}
