/*
 * Carries one GanzGriesser coefficient property whose value is an IGGOutputParameterDTO object
 * instead of a scalar, plus its property code and scope. There is no parameterless constructor, so
 * Json.NET fills the three-argument one by parameter name.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("GanzGriesserCoefficient")]
    public class GanzGriesserCoefficientDTO_V1 : IGanzGriesserCoefficientDTO, IWelrevelSerializable, IPropertyDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private IGGOutputParameterDTO value;
        private readonly int version;

        public GanzGriesserCoefficientDTO_V1(PropertyCode iD, PropertyScope scope, IGGOutputParameterDTO value)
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
        /// Typed as an interface, so on reading Json.NET cannot create it unless a converter or
        /// type-name handling supplies a concrete type.
        /// </summary>
        [JsonProperty("Value")]
        public IGGOutputParameterDTO Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
