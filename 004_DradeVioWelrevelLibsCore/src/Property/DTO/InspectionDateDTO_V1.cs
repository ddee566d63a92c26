/*
 * Carries the inspection-date property as a nullable DateTimeOffset, with its property code and
 * scope, for Json.NET. It can only be built through its three-argument constructor.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("InspectionDate")]
    public class InspectionDateDTO_v1 : IInspectionDateDTO, IWelrevelSerializable, IPropertyDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private DateTimeOffset? value;

        public InspectionDateDTO_v1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get => iD; set => iD = value; }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get => scope; set => scope = value; }

        [JsonProperty("Value")]
        public DateTimeOffset? Value { get => value; set => this.value = value; }

        /// <summary>
        /// Returns the constant 1 rather than a stored field, and JsonIgnore keeps it out of the
        /// JSON. The format version therefore never round-trips through the data.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;
    }
}
