/*
 * Carries the illumination-area property whose value is an IlluminationAreaEnum, with its property
 * code and scope, for Json.NET. The parameterless constructor starts from the IlluminationArea
 * code, Component scope and _28mm.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("IlluminationArea")]
    public class IlluminationAreaDTO_V1 : IPropertyDTO, IWelrevelSerializable, IIlluminationAreaDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private IlluminationAreaEnum value;
        private readonly int version;

        public IlluminationAreaDTO_V1()
            : this(PropertyCode.IlluminationArea, PropertyScope.Component, IlluminationAreaEnum._28mm)
        {
        }

        public IlluminationAreaDTO_V1(PropertyCode iD, PropertyScope scope, IlluminationAreaEnum value)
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
        /// The converter here is given IlluminationAreaEnum.Unknown, while the parameterless
        /// constructor starts from _28mm. The converter only runs when the Value key is present, so
        /// a JSON document without that key keeps _28mm.
        /// </summary>
        [JsonProperty("Value")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), IlluminationAreaEnum.Unknown)]
        public IlluminationAreaEnum Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
