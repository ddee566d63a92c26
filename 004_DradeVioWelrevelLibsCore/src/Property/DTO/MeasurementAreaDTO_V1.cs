/*
 * Holds the measurement-area setting as a property ID, a scope and a MeasurementAreaEnum value for
 * Newtonsoft.Json. Built without arguments, it starts as MeasurementArea, Component and MAV_8mm.
 * Deserialization begins from those values and overwrites only the members present in the JSON.
 * The Value converter, however, takes Unknown as its argument. Version comes from a readonly field
 * fixed at 1 and is never serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MeasurementArea
    /// </summary>
    [JsonObject("MeasurementArea")]
    public class MeasurementAreaDTO_V1 : IMeasurementAreaDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// Area setting; it is MAV_8mm by default, and the setter stores any value it is given
        /// without checks.
        /// </summary>
        private MeasurementAreaEnum value;
        private readonly int version;

        /// <summary>
        /// MeasurementArea
        /// </summary>
        public MeasurementAreaDTO_V1() : this(PropertyCode.MeasurementArea, PropertyScope.Component, MeasurementAreaEnum.MAV_8mm)
        {
        }

        /// <summary>
        /// MeasurementArea
        /// </summary>
        public MeasurementAreaDTO_V1(PropertyCode iD, PropertyScope scope, MeasurementAreaEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Set once here; Version is JsonIgnore, so JSON input cannot change it.
            this.version = 1;
        }

        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty(nameof(ID))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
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
        [JsonConverter(typeof(StringEnumConverterWithDefault), MeasurementAreaEnum.Unknown)]
        [JsonProperty(nameof(Value))]
        public MeasurementAreaEnum Value
        {
            // The converter attribute on this property takes Unknown, while the parameterless
            // constructor starts Value at MAV_8mm.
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
