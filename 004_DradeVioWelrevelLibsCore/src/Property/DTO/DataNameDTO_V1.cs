/*
 * Holds a DataName string with its property ID and scope for Newtonsoft.Json. The class has no
 * parameterless constructor, so deserialization calls this three-argument constructor and binds
 * iD, scope and value to the JSON keys ID, Scope and Value by name.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DataName")]
    public class DataNameDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDataNameDTO
    {
        public DataNameDTO_V1(PropertyCode iD, PropertyScope scope, string value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Version is getter-only and JsonIgnore, so every instance reports 1, including
            // deserialized ones.
            Version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
