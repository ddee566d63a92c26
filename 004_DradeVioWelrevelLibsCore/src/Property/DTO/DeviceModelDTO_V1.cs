/*
 * Pairs a DeviceModel string with its property ID and scope for Newtonsoft.Json. ID and Scope are
 * written as enum names through StringEnumConverterWithDefault. With no parameterless constructor,
 * reading JSON goes through this constructor by matching parameter names to keys.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceModel")]
    public class DeviceModelDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceModelDTO
    {
        public DeviceModelDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version is getter-only and JsonIgnore, so it stays 1 and never appears in the
            // output.
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty("Scope")]
        public PropertyScope Scope { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
