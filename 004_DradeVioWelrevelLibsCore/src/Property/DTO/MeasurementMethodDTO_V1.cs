/*
 * Carries the measurement method as a property ID, a scope and a MeasurementMethodEnum value for
 * JSON exchange. The parameterless constructor chains to the full one with MeasurementMethod,
 * Component and NON_CONTACT. Newtonsoft calls that constructor before assigning whichever
 * properties the JSON holds, so a missing Value stays NON_CONTACT. NON_CONTACT is also passed to
 * the Value converter as its argument. Version is a readonly 1 kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MeasurementMethod
    /// </summary>
    [JsonObject("MeasurementMethod")]
    public class MeasurementMethodDTO_V1 : IMeasurementMethodDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// Measurement method; the setter accepts any enum value without validation.
        /// </summary>
        private MeasurementMethodEnum value;
        private readonly int version;

        /// <summary>
        /// MeasurementMethod
        /// </summary>
        public MeasurementMethodDTO_V1() : this(PropertyCode.MeasurementMethod, PropertyScope.Component, MeasurementMethodEnum.NON_CONTACT)
        {
        }

        /// <summary>
        /// MeasurementMethod
        /// </summary>
        public MeasurementMethodDTO_V1(PropertyCode iD, PropertyScope scope, MeasurementMethodEnum value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Only a constructor can set this readonly field, so every instance, including
            // deserialized ones, reports version 1.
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
        [JsonConverter(typeof(StringEnumConverterWithDefault), MeasurementMethodEnum.NON_CONTACT)]
        [JsonProperty(nameof(Value))]
        public MeasurementMethodEnum Value
        {
            // The getter and setter read and write the backing field directly; a change triggers
            // nothing else.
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
