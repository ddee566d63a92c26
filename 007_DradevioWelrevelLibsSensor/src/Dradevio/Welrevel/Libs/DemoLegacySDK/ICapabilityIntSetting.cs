/*
 * Internal interface pairing a settable int with its CapabilityRangeInt.
 */
namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    interface ICapabilityIntSetting
    {
        int Data { get; set; }

        CapabilityRangeInt Capability { get; }
    }
}
