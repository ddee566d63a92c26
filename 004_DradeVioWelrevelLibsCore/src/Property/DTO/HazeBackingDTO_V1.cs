/*
 * Carries the haze-backing property whose value is a HazeBackingEnum, with its property code and
 * scope, for Json.NET. A parameterless build starts from the HazeBacking code, Component scope and
 * WhiteBack, before any JSON values are applied.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("HazeBacking")]
    public class HazeBackingDTO_V1 : IPropertyDTO, IWelrevelSerializable, IHazeBackingDTO
    {

        private PropertyCode iD;
        private PropertyScope scope;
        private HazeBackingEnum value;
        private readonly int version;

        public HazeBackingDTO_V1()
            : this(PropertyCode.HazeBacking, PropertyScope.Component, HazeBackingEnum.WhiteBack)
        {
        }

        /// <summary>
        /// The parameter is named id here rather than iD. Because a public parameterless
        /// constructor exists, Json.NET uses that one, so this constructor runs only when called
        /// directly.
        /// </summary>
        public HazeBackingDTO_V1(PropertyCode id, PropertyScope scope, HazeBackingEnum value)
        {
            ID = id;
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

        [JsonProperty("Value")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), HazeBackingEnum.WhiteBack)]
        public HazeBackingEnum Value { get => value; set => this.value = value; }

        [JsonIgnore]
        public int Version => version;
    }
}
