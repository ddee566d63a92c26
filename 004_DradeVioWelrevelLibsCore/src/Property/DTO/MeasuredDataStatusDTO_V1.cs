/*
 * Holds the status of measured data as a property ID, a scope and a MeasuredDataStatusEnum value
 * for Newtonsoft.Json. A deserialized instance starts from the parameterless constructor's values,
 * and only the members present in the JSON then replace them, so a missing status stays Unknown.
 * The Value converter is given the same Unknown member as its argument. Version comes from a
 * readonly field fixed at 1 and is kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MeasuredDataStatus
    /// </summary>
    [JsonObject("MeasuredDataStatus")]
    public class MeasuredDataStatusDTO_V1 : IMeasuredDataStatusDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// The status value; the setter stores any enum value it receives, without validation.
        /// </summary>
        private MeasuredDataStatusEnum value;
        private readonly int version;

        /// <summary>
        /// MeasuredDataStatus
        /// </summary>
        public MeasuredDataStatusDTO_V1() : this(PropertyCode.MeasuredDataStatus, PropertyScope.Component, MeasuredDataStatusEnum.Unknown)
        {
        }

        /// <summary>
        /// MeasuredDataStatus
        /// </summary>
        public MeasuredDataStatusDTO_V1(PropertyCode iD, PropertyScope scope, MeasuredDataStatusEnum value)
        {
            // The parameterless constructor passes PropertyCode.MeasuredDataStatus together with
            // Component and Unknown.
            ID = iD;
            Scope = scope;
            Value = value;
            // Only a constructor can assign this readonly field, so each instance reports version
            // 1, whatever JSON it was built from.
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
        [JsonConverter(typeof(StringEnumConverterWithDefault), MeasuredDataStatusEnum.Unknown)]
        public MeasuredDataStatusEnum Value
        {
            // The getter and setter access the backing field directly; assigning a new status has
            // no other effect.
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
