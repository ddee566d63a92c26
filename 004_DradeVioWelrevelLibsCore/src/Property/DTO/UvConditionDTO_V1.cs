/*
 * Carries one UV-condition enum value with its property code and scope for Json.NET, with the enum
 * fields written as names. Version is set to 1 by the constructor and never serialized, so every
 * instance read back reports 1.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UvCondition
    /// </summary>
    [JsonObject("UvCondition")]
    public class UvConditionDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUvConditionDTO
    {
        /// <summary>
        /// Json.NET uses this constructor and then overwrites only the fields present. An empty
        /// object therefore reads as UVCondition, Component scope and Unknown, the same value the
        /// Value converter is given as its default.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UvConditionDTO_V1() : this(PropertyCode.UVCondition, PropertyScope.Component, UvConditionEnum.Unknown)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="UvConditionDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Deserializer")]
        public UvConditionDTO_V1(PropertyCode iD, PropertyScope scope, UvConditionEnum value) 
        {
            this.ID = iD;
            this.Scope = scope;
            this.Value = value;
            this.Version = 1;
        }

        [JsonProperty("ID"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }

        [JsonProperty("Scope"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }

        [JsonProperty("Value"), JsonConverter(typeof(StringEnumConverterWithDefault), UvConditionEnum.Unknown)]
        public UvConditionEnum Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
