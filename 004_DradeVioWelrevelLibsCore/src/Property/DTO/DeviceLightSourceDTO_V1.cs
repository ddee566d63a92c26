/*
 * Carries a light-source enum with its property ID and scope for JSON exchange. ID, Scope and
 * Value each pass through StringEnumConverterWithDefault configured with a member of its own enum,
 * and the parameterless constructor creates a Component-scoped DeviceLightSource set to Xenon.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceLightSource")]
    public class DeviceLightSourceDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceLightSourceDTO
    {
        public DeviceLightSourceDTO_V1() : this(PropertyCode.DeviceLightSource, PropertyScope.Component, DeviceLightSourceEnum.Xenon) { }
        public DeviceLightSourceDTO_V1(PropertyCode iD, PropertyScope scope, DeviceLightSourceEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version has no setter and is ignored by JSON, so it is 1 on every instance however
            // that instance was created.
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        /// <summary>
        /// The converter argument Xenon is the same member the parameterless constructor assigns,
        /// so a fresh instance and this converter setting agree.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), DeviceLightSourceEnum.Xenon)]
        [JsonProperty("Value")]
        public DeviceLightSourceEnum Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
