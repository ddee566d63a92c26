/*
 * Carries an integer property with an ID and scope, and writes the enums as names. The
 * parameterless constructor chains to the full one, so a bare instance is a Component-scoped
 * DataNumber with value 0 and Version 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DataNumber")]
    public class DataNumberDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDataNumberDTO
    {
        /// <summary>
        /// Newtonsoft.Json calls this public parameterless constructor when reading JSON, then sets
        /// ID, Scope and Value through their setters, so keys missing from the input keep these
        /// defaults.
        /// </summary>
        public DataNumberDTO_V1() : this(PropertyCode.DataNumber, PropertyScope.Component, 0) { }
        public DataNumberDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            Version = 1;
        }

        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        [JsonProperty("Value")]
        public int Value { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
