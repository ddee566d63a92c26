/*
 * Carries one device-temperature property as a code, a scope and a double reading for Json.NET.
 * The parameterless constructor gives the DeviceTemperature code, Component scope and 0.0.
 * Json.NET then overwrites these with whatever ID, Scope and Value the JSON holds.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceTemperature")]
    public class DeviceTemperatureDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceTemperatureDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private double value;
        /// <summary>
        /// Assigned only in the constructor chain, so it stays 1 whichever constructor ran.
        /// JsonIgnore on Version keeps it out of the JSON.
        /// </summary>
        private readonly int version;

        public DeviceTemperatureDTO_V1()
            : this(PropertyCode.DeviceTemperature, PropertyScope.Component, default)
        {
        }

        public DeviceTemperatureDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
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
        public double Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
