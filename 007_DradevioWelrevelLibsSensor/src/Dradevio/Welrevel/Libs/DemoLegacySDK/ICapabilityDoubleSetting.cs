/*
 * Internal interface pairing a settable double with its CapabilityRangeDouble.
 */
namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    interface ICapabilityDoubleSetting
    {
        double Data { get; set; }

        CapabilityRangeDouble Capability { get; }
    }
}
