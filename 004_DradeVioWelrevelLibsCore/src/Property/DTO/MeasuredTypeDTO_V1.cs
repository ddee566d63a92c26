/*
 * Stores the measurement type as a property ID, a scope and a MeasuredTypeEnum value for JSON
 * exchange. The parameterless constructor chains to the full one with
 * PropertyCode.MeasurementType, Component and Reflectance. Newtonsoft uses that constructor on
 * deserialization and then sets only the properties the JSON contains. The Value converter is
 * handed Unknown rather than Reflectance as its argument. Version is a readonly 1 left out of the
 * JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MeasuredType
    /// </summary>
    [JsonObject("MeasuredType")]
    public class MeasuredTypeDTO_V1 : IMeasuredTypeDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// Measurement type; it starts as Reflectance when the parameterless constructor is used.
        /// </summary>
        private MeasuredTypeEnum value;
        private readonly int version;

        /// <summary>
        /// MeasuredType
        /// </summary>
        public MeasuredTypeDTO_V1() : this(PropertyCode.MeasurementType, PropertyScope.Component, MeasuredTypeEnum.Reflectance)
        {
        }

        /// <summary>
        /// MeasuredType
        /// </summary>
        public MeasuredTypeDTO_V1(PropertyCode iD, PropertyScope scope, MeasuredTypeEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Assigned here only, since the field is readonly, so every instance reports version
            // 1.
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
        [JsonProperty(nameof(Scope))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => scope;
            set => scope = value;
        }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty(nameof(Value))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), MeasuredTypeEnum.Unknown)]
        public MeasuredTypeEnum Value
        {
            // The converter argument for this property is Unknown, which differs from the
            // Reflectance default set by the parameterless constructor.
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
