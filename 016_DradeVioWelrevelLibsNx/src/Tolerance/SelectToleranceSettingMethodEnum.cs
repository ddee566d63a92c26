namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// SelectToleranceSettingMethodEnum.
    /// </summary>
    public enum SelectToleranceSettingMethodEnum
    {
        /// <summary>
        /// ByNone.
        /// </summary>
        ByNone,

        /// <summary>
        /// ByDiffEquation.
        /// </summary>
        ByDiffEquation,

        /// <summary>
        /// ByDistribution.
        /// </summary>
        ByDistribution
    }
}
