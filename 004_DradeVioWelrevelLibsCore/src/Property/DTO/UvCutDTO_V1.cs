/*
 * Holds a UV-cut enum value with its property code and scope, shaped for Json.NET under the keys
 * ID, Scope and Value. Version stays 1 and is excluded from the JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UvCut
    /// </summary>
    [JsonObject("UvCut")]
    public class UvCutDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUvCutDTO
    {

        /// <summary>
        /// Seeds the values Json.NET keeps for any field the JSON leaves out: UvCut, Component
        /// scope and Unknown. Unknown matches the default passed to the Value converter.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UvCutDTO_V1() : this(PropertyCode.UvCut, PropertyScope.Component, UvCutEnum.Unknown) 
        {
        }

        /// <summary>
        /// Initializes the instance of <see cref="UvCutDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UvCutDTO_V1(PropertyCode iD, PropertyScope scope, UvCutEnum value) 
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

        [JsonProperty("Value"), JsonConverter(typeof(StringEnumConverterWithDefault), UvCutEnum.Unknown)]
        public UvCutEnum Value { get; set; }

        /// <summary>
        /// Get-only, so only the constructors set it. JsonIgnore keeps it out of the output, and
        /// the constructor restores 1 on read.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
