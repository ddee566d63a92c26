/*
 * Carries one environment-humidity reading as a double, with its property code and scope, for
 * Json.NET. The parameterless constructor picks the EnvironmentHumidity code with Data scope, not
 * Component, and a 0.0 value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("EnvironmentHumidity")]
    public class EnvironmentHumidityDTO_V1 : IPropertyDTO, IWelrevelSerializable, IEnvironmentHumidityDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private double value;
        private readonly int version;

        public EnvironmentHumidityDTO_V1()
            : this(PropertyCode.EnvironmentHumidity, PropertyScope.Data, default)
        {
        }

        public EnvironmentHumidityDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            version = 1;
        }

        /// <summary>
        /// ID and Scope use Newtonsoft's own StringEnumConverter. It writes the enum member name,
        /// and when reading it accepts either a member name or its integer value.
        /// </summary>
        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PropertyCode ID { get => iD; set => iD = value; }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PropertyScope Scope { get => scope; set => scope = value; }

        [JsonProperty("Value")]
        public double Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
