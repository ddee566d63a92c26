/*
 * Carries a polarization enum with its property ID and scope, and writes all three enums as names
 * through StringEnumConverterWithDefault. The parameterless constructor makes a Component-scoped
 * DevicePolarization holding None, the same member passed to the Value converter.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DevicePolarization")]
    public class DevicePolarizationDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDevicePolarizationDTO
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor first when deserializing, then sets ID, Scope and
        /// Value from any matching JSON keys and leaves the rest as set here.
        /// </summary>
        public DevicePolarizationDTO_V1() : this(PropertyCode.DevicePolarization, PropertyScope.Component, DevicePolarizationEnum.None) { }
        public DevicePolarizationDTO_V1(PropertyCode iD, PropertyScope scope, DevicePolarizationEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version cannot be set after construction and is skipped by JSON, so it is 1 on every
            // instance.
            Version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), DevicePolarizationEnum.None)]
        [JsonProperty("Value")]
        public DevicePolarizationEnum Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
