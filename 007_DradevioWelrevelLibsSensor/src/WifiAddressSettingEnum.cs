/*
 * Two Wi-Fi address modes: connect as 0 and instrument search as 1.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum WifiAddressSettingEnum
    {
        WifiConnect,
        WifiInstrumentSearch
    }
}
