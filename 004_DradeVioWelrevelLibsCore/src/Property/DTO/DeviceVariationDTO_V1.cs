/*
 * Carries one device-variation property as a code, a scope and a free-text string value for
 * Json.NET. There is no parameterless constructor, so Json.NET builds it through the only public
 * constructor. It matches the JSON keys ID, Scope and Value to the parameters iD, scope and value
 * by name, ignoring case.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceVariation")]
    public class DeviceVariationDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceVariationDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private string value;
        private readonly int version;

        public DeviceVariationDTO_V1(
            PropertyCode iD,
            PropertyScope scope,
            string value)
        {
            ID = iD;
            Scope = scope;
            // Null is stored as is; nothing here checks the string.
            Value = value;
            version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get => iD; set => iD = value; }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get => scope; set => scope = value; }

        [JsonProperty("Value")]
        public string Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
