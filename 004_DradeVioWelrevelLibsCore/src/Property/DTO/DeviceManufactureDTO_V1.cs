/*
 * Holds a DeviceManufacture string with its property ID and scope. Deserialization can only call
 * this three-argument constructor, which binds iD, scope and value to the JSON keys ID, Scope and
 * Value by name.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceManufacture")]
    public class DeviceManufactureDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceManufactureDTO
    {
        public DeviceManufactureDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            ID = iD;
            Scope = scope;
            // The string is stored as given, with no null or empty check.
            Value = value;
            // Version is excluded from JSON and set only here, so it always reads 1.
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
