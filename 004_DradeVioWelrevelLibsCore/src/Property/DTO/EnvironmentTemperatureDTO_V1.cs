/*
 * Carries one environment-temperature reading as a double, together with its property code and
 * scope, for Json.NET. Default construction sets the EnvironmentTemperature code, Data scope and
 * 0.0. Deserialized JSON then replaces any of these values that it contains.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("EnvironmentTemperature")]
    public class EnvironmentTemperatureDTO_V1 : IPropertyDTO, IWelrevelSerializable, IEnvironmentTemperatureDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private double value;
        private readonly int version;

        public EnvironmentTemperatureDTO_V1()
            : this(PropertyCode.EnvironmentTemperature, PropertyScope.Data, default)
        {
        }

        public EnvironmentTemperatureDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PropertyCode ID { get => iD; set => iD = value; }

        /// <summary>
        /// Newtonsoft's StringEnumConverter writes the scope's member name, such as Data. An input
        /// name that matches no member makes deserialization throw.
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PropertyScope Scope { get => scope; set => scope = value; }

        [JsonProperty("Value")]
        public double Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
