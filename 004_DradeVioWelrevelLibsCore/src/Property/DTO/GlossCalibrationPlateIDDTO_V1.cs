/*
 * Carries the identifier of a gloss-calibration plate as a string property value, along with its
 * property code and scope, for Json.NET. There is only the one public three-argument constructor,
 * so Json.NET passes the JSON ID, Scope and Value into it by matching parameter names.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("GlossCalibrationPlateID")]
    public class GlossCalibrationPlateIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, IGlossCalibrationPlateIDDTO
    {
        private PropertyCode iD;
        private PropertyScope scope;
        private string value;
        private readonly int version;

        public GlossCalibrationPlateIDDTO_V1(PropertyCode iD, PropertyScope scope, string value)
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
        /// Any string is kept unchanged, including an empty string or null.
        /// </summary>
        [JsonProperty("Value")]
        public string Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
