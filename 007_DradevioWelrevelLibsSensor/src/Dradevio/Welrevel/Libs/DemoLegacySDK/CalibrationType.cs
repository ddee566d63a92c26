/*
 * Gives four calibration kinds fixed integer values 0 through 3.
 */
namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    /// <summary>
    /// 校正の種類
    /// </summary>
    public enum CalibrationType
    {
        Zero = 0,
        White = 1,
        User = 2,
        Gloss = 3
    }
}
