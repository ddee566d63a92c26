/*
 * Stores the manual-averaging method setting as a property ID, a scope and a
 * ManualAverageMethodEnum value for JSON exchange. The parameterless constructor chains to the
 * full one with ManualAverageMethod, Component and Manual. The same Manual member is also passed
 * as the argument of the Value converter. Deserialization runs the parameterless constructor and
 * then sets only the properties present in the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  ManualAverageMethodDTO_V1
    /// </summary>
    [JsonObject("ManualAverageMethod")]
    public class ManualAverageMethodDTO_V1 : IManualAverageMethodDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// The chosen method; the setter stores whatever enum value it is given, without checking
        /// it against the declared members.
        /// </summary>
        private ManualAverageMethodEnum value;
        private readonly int version;

        /// <summary>
        /// ManualAverageMethodDTO_V1
        /// </summary>
        public ManualAverageMethodDTO_V1() : this(PropertyCode.ManualAverageMethod, PropertyScope.Component, ManualAverageMethodEnum.Manual)
        {
        }

        /// <summary>
        /// ManualAverageMethodDTO_V1
        /// </summary>
        public ManualAverageMethodDTO_V1(PropertyCode id, PropertyScope scope, ManualAverageMethodEnum value)
        {
            ID = id;
            Scope = scope;
            Value = value;
            // Fixed at 1 here; Version is JsonIgnore, so this number is never taken from JSON.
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
        [JsonConverter(typeof(StringEnumConverterWithDefault), ManualAverageMethodEnum.Manual)]
        public ManualAverageMethodEnum Value
        {
            // Each property, and the constructor's assignments, go straight to the backing fields;
            // nothing here reacts to a change.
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
