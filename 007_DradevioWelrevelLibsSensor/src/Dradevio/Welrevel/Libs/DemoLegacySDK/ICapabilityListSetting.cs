/*
 * Internal interface pairing a settable int value with a CapabilityList.
 */
namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    interface ICapabilityListSetting
    {
        int Data { get; set; }

        CapabilityList Capability { get; }
    }
}
