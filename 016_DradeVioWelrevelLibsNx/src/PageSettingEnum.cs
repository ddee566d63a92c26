namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 1ページあたりの印刷
    /// </summary>
    public enum PageSettingEnum
    {
        /// <summary>
        /// 1ページで印刷
        /// </summary>
        Single,

        /// <summary>
        /// 複数ページで印刷
        /// </summary>
        Multi
    }
}
