/*
 * Carries one geometry property whose value is a GeometryEnum, with its property code and scope,
 * for Json.NET. Default construction gives the Geometry code, Component scope and Geo_Unknown.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("Geometry")]
    public class GeometryDTO_V1 : IPropertyDTO, IWelrevelSerializable, IGeometryDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private GeometryEnum value;
        private readonly int version;

        public GeometryDTO_V1()
            : this(PropertyCode.Geometry, PropertyScope.Component, GeometryEnum.Geo_Unknown)
        {
        }

        public GeometryDTO_V1(PropertyCode iD, PropertyScope scope, GeometryEnum value)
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
        /// Value gets its own converter, with Geo_Unknown as the argument. This is the same member
        /// the parameterless constructor starts from, so the constructor default and the converter
        /// argument match.
        /// </summary>
        [JsonProperty("Value")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), GeometryEnum.Geo_Unknown)]
        public GeometryEnum Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
