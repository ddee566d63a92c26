/*
 * Carries the gloss-calibration date property as a nullable DateTimeOffset, with its property code
 * and scope, for Json.NET. The only constructor takes all three values, so deserialization goes
 * through it, matching by parameter name.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("GlossCalibratedDate")]
    public class GlossCalibratedDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, IGlossCalibratedDateDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private DateTimeOffset? value;
        private readonly int version;

        public GlossCalibratedDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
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

        /// <summary>
        /// Nullable, so a JSON null or a missing Value key both leave it null.
        /// </summary>
        [JsonProperty("Value")]
        public DateTimeOffset? Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
