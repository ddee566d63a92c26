/*
 * Wraps a device-class enum with its property ID and scope for JSON. All three enums pass through
 * StringEnumConverterWithDefault, each given a member of its own enum: PropertyCode.Null,
 * PropertyScope.Component and DeviceClassEnum.Spot. A new instance starts as a Component-scoped
 * DeviceClass holding Spot.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceClass")]
    public class DeviceClassDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceClassDTO
    {
        public DeviceClassDTO_V1() : this(PropertyCode.DeviceClass, PropertyScope.Component, DeviceClassEnum.Spot) { }
        public DeviceClassDTO_V1(PropertyCode iD, PropertyScope scope, DeviceClassEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version is fixed at 1 here and excluded from JSON, so it never round-trips through
            // serialized data.
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty("Scope")]
        public PropertyScope Scope { get; set; }
        /// <summary>
        /// The converter argument Spot is the same member the parameterless constructor assigns.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeviceClassEnum.Spot)]
        [JsonProperty("Value")]
        public DeviceClassEnum Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
