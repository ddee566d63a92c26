/*
 * Carries the Wi-Fi address mode, IP address and broadcast address as version 1 of the Wi-Fi
 * connection setting, serialized through Newtonsoft.Json attributes. The constructor copies its
 * three arguments into settable properties, and Version is a fixed 1 kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    [JsonObject("WifiConnectSetting")]
    public class WifiConnectSettingDTO_v1 : IWifiConnectSettingDTO, IWelrevelSerializable
    {
        public WifiConnectSettingDTO_v1(WifiAddressSettingEnum wifiAddressSetting, string ipAddress, string broadcastAddress)
        {
            this.WifiAddressSetting = wifiAddressSetting;
            this.IPAddress = ipAddress;
            this.BroadcastAddress = broadcastAddress;
        }

        /// <summary>
        /// WifiAddressSettingEnum.WifiConnect is passed to StringEnumConverterWithDefault as its
        /// argument, the role NotSelected plays in the instrument setting DTO.
        /// </summary>
        [JsonProperty("WifiAddressSetting")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), WifiAddressSettingEnum.WifiConnect)]
        public WifiAddressSettingEnum WifiAddressSetting { get; set; }

        [JsonProperty("IPAddress")]
        public string IPAddress { get; set; }

        [JsonProperty("BroadcastAddress")]
        public string BroadcastAddress { get; set; }

        [JsonIgnore]
        public int Version => 1;
    }

}
