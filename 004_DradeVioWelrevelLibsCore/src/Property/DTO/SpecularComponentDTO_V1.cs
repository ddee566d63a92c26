/*
 * Carries one specular-component enum value with its property code and scope for Json.NET. All
 * three enum fields are written as names through StringEnumConverterWithDefault, and Version stays
 * at 1 outside the JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: SpecularComponent
    /// </summary>
    [JsonObject("SpecularComponent")]
    public class SpecularComponentDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISpecularComponentDTO
    {
        /// <summary>
        /// Deserialization starts from these seeds, so a record with no Value field reads back as
        /// SCI. Unknown is only the default argument handed to the converter on Value, so an absent
        /// field and that converter default are different values.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public SpecularComponentDTO_V1() : this(PropertyCode.SpecularComponent, PropertyScope.Component, SpecularComponentEnum.SCI)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="SpecularComponentDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public SpecularComponentDTO_V1(PropertyCode iD, PropertyScope scope, SpecularComponentEnum value) 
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

        /// <summary>
        /// Written as the enum's name rather than its number, with Unknown given to the converter
        /// as its default argument.
        /// </summary>
        [JsonProperty("Value"), JsonConverter(typeof(StringEnumConverterWithDefault), SpecularComponentEnum.Unknown)]
        public SpecularComponentEnum Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
