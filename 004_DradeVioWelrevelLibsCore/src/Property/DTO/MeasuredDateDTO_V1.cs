/*
 * Holds a measurement timestamp as a nullable DateTimeOffset, together with its property ID and
 * scope. Unlike the types beside it, it has only the three-argument constructor. Newtonsoft.Json
 * therefore deserializes it by matching JSON names to the constructor parameters
 * case-insensitively, so ID feeds iD, and a parameter missing from the JSON receives its type's
 * default. Version is fixed at 1 and is not serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  MeasuredDate
    /// </summary>
    [JsonObject("MeasuredDate")]
    public class MeasuredDateDTO_V1 : IMeasuredDateDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// Null means no date is recorded; Value has no converter attribute, so Newtonsoft's own
        /// date handling reads and writes it.
        /// </summary>
        private DateTimeOffset? value;
        private readonly int version;

        /// <summary>
        /// MeasuredDate
        /// </summary>
        public MeasuredDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
        {
            // No defaults are supplied here: every caller, including the deserializer, must pass
            // the ID, the scope and the date.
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
        public DateTimeOffset? Value
        {
            // The nullable is stored as given; a null date is accepted and kept.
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
