/*
 * Carries one device warnings-status property whose value is a plain int, along with a property
 * code and scope, for Json.NET. Default construction gives the DeviceWarningsStatus code,
 * Component scope and 0.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceWarningsStatus")]
    public class DeviceWarningsStatusDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceWarningsStatusDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private int value;
        private readonly int version;

        public DeviceWarningsStatusDTO_V1()
            : this(PropertyCode.DeviceWarningsStatus, PropertyScope.Component, default)
        {
        }

        public DeviceWarningsStatusDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            version = 1;
        }

        /// <summary>
        /// The attribute passes PropertyCode.Null as the argument to
        /// StringEnumConverterWithDefault's constructor. Scope passes PropertyScope.Component the
        /// same way.
        /// </summary>
        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get => iD; set => iD = value; }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get => scope; set => scope = value; }

        [JsonProperty("Value")]
        public int Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
