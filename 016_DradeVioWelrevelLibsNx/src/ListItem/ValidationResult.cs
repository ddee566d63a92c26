namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// Validation result.
    /// </summary>
    public enum ValidationResult
    {
        /// <summary>
        /// Successful.
        /// </summary>
        Valid,

        /// <summary>
        /// No UserEquation.
        /// </summary>
        NoUserEquation,

        /// <summary>
        /// No UserDef.
        /// </summary>
        NoUserDefInfo,

        /// <summary>
        /// No user illuminat data.
        /// </summary>
        NoUserIlluminant
    }
}
