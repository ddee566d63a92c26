namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Information enum
    /// </summary>
    public enum InformationItemEnum
    {
        /// <summary>
        /// Software version.
        /// </summary>
        SoftwareVersion
    }
}
