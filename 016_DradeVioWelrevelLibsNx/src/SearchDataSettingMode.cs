namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Search Mode enums.
    /// </summary>
    public enum SearchDataSettingMode
    {
        /// <summary>
        /// Creating a new search condition.
        /// </summary>
        New,

        /// <summary>
        /// Editing the existng search condition
        /// </summary>
        Edit
    }
}
