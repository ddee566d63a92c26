namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// On/OffEnum
    /// </summary>
    public enum OnOFFEnum
    {
        /// <summary>
        /// Off
        /// </summary>
        Off,

        /// <summary>
        /// On
        /// </summary>
        On
    };
}
