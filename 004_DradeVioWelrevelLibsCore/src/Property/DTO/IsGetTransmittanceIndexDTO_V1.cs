/*
 * Carries the IsGetTransmittanceIndex flag together with its property ID and scope as a
 * Newtonsoft.Json object. Called without arguments, it starts as IsGetTransmittanceIndex,
 * Component and false. A deserialized instance is built that way first, so a missing Value stays
 * false. The version is stored in a readonly field that only the constructor sets.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  IsGetTransmittanceIndex
    /// </summary>
    [JsonObject("IsGetTransmittanceIndex")]
    public class IsGetTransmittanceIndexDTO_V1 : IIsGetTransmittanceIndexDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        private bool value;
        /// <summary>
        /// Set to 1 in the constructor and never changed; because Version is marked JsonIgnore,
        /// this field is neither written to nor read from JSON.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// IsGetTransmittanceIndex
        /// </summary>
        public IsGetTransmittanceIndexDTO_V1() : this(PropertyCode.IsGetTransmittanceIndex, PropertyScope.Component, false)
        {
        }

        /// <summary>
        /// IsGetTransmittanceIndex
        /// </summary>
        public IsGetTransmittanceIndexDTO_V1(PropertyCode iD, PropertyScope scope, bool value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Only a constructor may assign a readonly field, so every instance, including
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
        [JsonProperty(nameof(Value))]
        public bool Value
        {
            // A bool has no converter attribute, so Newtonsoft writes it as a bare JSON true or
            // false.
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
