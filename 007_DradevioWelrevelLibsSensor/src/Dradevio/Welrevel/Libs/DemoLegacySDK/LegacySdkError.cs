/*
 * Success is zero and each error has its own code from 1 to 6, three of them naming a calibration
 * that must run first.
 */
namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    /// <summary>
    /// SDKのエラーコード
    /// </summary>
    public enum LegacySdkError
    {
        Success = 0,
        ErInvalidParameter = 1,
        ErCannotCommand = 2,
        ErNoData = 3,
        ErCalibrationZeroRequired = 4,
        ErCalibrationWhiteRequired = 5,
        ErCalibrationUserRequired = 6
    }
}
