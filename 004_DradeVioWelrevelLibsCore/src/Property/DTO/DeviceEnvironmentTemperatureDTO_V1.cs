/*
 * Stores a temperature reading as a double with its property ID and scope, in the same shape as
 * the humidity DTO. The enums pass through plain StringEnumConverter as names, the parameterless
 * constructor yields a Data-scoped DeviceEnvironmentTemperature of 0, and Version stays 1 outside
 * JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceEnvironmentTemperature")]
    public class DeviceEnvironmentTemperatureDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceEnvironmentTemperatureDTO
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so keys absent from the input
        /// leave these defaults in place.
        /// </summary>
        public DeviceEnvironmentTemperatureDTO_V1() : this(PropertyCode.DeviceEnvironmentTemperature, PropertyScope.Data, 0) { }
        public DeviceEnvironmentTemperatureDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            Version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverter))]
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
