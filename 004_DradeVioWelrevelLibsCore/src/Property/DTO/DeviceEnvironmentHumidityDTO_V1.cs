/*
 * Stores a humidity reading as a double with its property ID and scope. ID and Scope use
 * Newtonsoft's plain StringEnumConverter, with no extra member argument, unlike the DTOs that use
 * StringEnumConverterWithDefault. The default instance is Data-scoped with value 0.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceEnvironmentHumidity")]
    public class DeviceEnvironmentHumidityDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceEnvironmentHumidityDTO
    {
        /// <summary>
        /// Scope defaults to Data here, not to Component as in the parameterless constructors of
        /// the other DTOs, and the literal 0 converts implicitly to the double parameter.
        /// </summary>
        public DeviceEnvironmentHumidityDTO_V1() : this(PropertyCode.DeviceEnvironmentHumidity, PropertyScope.Data, 0) { }
        public DeviceEnvironmentHumidityDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("Scope")]
        public PropertyScope Scope { get; set; }
        [JsonProperty("Value")]
        public double Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
