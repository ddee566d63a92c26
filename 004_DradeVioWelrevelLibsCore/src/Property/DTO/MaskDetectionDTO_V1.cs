/*
 * Carries the mask-detection mode as a property ID, a scope and a MaskDetectionEnum value for
 * JSON. The parameterless constructor supplies MaskDetection, Component and Auto, and Newtonsoft
 * calls it before filling in whichever properties the JSON contains. Auto is also the argument
 * given to the Value converter. Version is a readonly 1 that does not appear in the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MaskDetection
    /// </summary>
    [JsonObject("MaskDetection")]
    public class MaskDetectionDTO_V1 : IMaskDetectionDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// Detection mode; it starts as Auto and the setter accepts any value unchecked.
        /// </summary>
        private MaskDetectionEnum value;
        private readonly int version;

        /// <summary>
        /// MaskDetectionDTO_V1
        /// </summary>
        public MaskDetectionDTO_V1() : this(PropertyCode.MaskDetection, PropertyScope.Component, MaskDetectionEnum.Auto)
        {
        }

        /// <summary>
        /// MaskDetectionDTO_V1
        /// </summary>
        public MaskDetectionDTO_V1(PropertyCode iD, PropertyScope scope, MaskDetectionEnum value)
        {
            // All three properties are assigned through their setters, which only store the value.
            ID = iD;
            Scope = scope;
            Value = value;
            this.version = 1;
        }

        /// <summary>
        /// ID
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty(nameof(ID))]
        public PropertyCode ID
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Scope
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty(nameof(Scope))]
        public PropertyScope Scope
        {
            get => scope;
            set => scope = value;
        }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty(nameof(Value))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), MaskDetectionEnum.Auto)]
        public MaskDetectionEnum Value
        {
            // The converter attribute here takes Auto, the same member the parameterless
            // constructor uses.
            get => value;
            set => this.value = value;
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return this.version;
            }
        }
    }
}
