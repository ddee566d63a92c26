/*
 * Holds the manual-averaging count as an int, alongside its property ID and scope, for
 * Newtonsoft.Json. With no arguments it becomes ManualAverageTimes, Component and 1. A
 * deserialized object is built that way first, so it keeps a count of 1 when the JSON has no
 * Value. The version is set to 1 in the constructor and is excluded from serialization.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    ///  ManualAverageTimes
    /// </summary>
    [JsonObject("ManualAverageTimes")]
    public class ManualAverageTimesDTO_V1 : IManualAverageTimesDTO
    {
        private PropertyCode id;
        private PropertyScope scope;
        /// <summary>
        /// The count has no bounds check: zero, a negative number or a very large number passes
        /// through the constructor and setter unchanged.
        /// </summary>
        private int value;
        private readonly int version;

        /// <summary>
        /// ManualAverageTimes
        /// </summary>
        public ManualAverageTimesDTO_V1() : this(PropertyCode.ManualAverageTimes, PropertyScope.Component, 1)
        {
        }

        /// <summary>
        /// ManualAverageTimes
        /// </summary>
        public ManualAverageTimesDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            // Set after the three properties; it is readonly, so only this constructor can give it
            // a value.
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
        public int Value
        {
            // No converter applies here, so the count is written to JSON as a plain number.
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
