/*
 * Holds a DeviceSerial string with its property ID and scope. The class has only this constructor,
 * so Newtonsoft.Json builds instances by passing the JSON keys ID, Scope and Value to iD, scope
 * and value by name.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceSerial")]
    public class DeviceSerialDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceSerialDTO
    {
        public DeviceSerialDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version is set only here and marked JsonIgnore, so a deserialized instance reads 1
            // whatever the input holds.
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
