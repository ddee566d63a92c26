/*
 * Carries a double light-intensity reading with its property code and scope for Json.NET. Only ID
 * and Scope go through the enum converter, while Value is written as a plain JSON number.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UvLightIntensity
    /// </summary>
    [JsonObject("UvLightIntensity")]
    public class UvLightIntensityDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUvLightIntensityDTO
    {
        /// <summary>
        /// Json.NET creates the object here and then fills in the fields present, so a missing
        /// Value stays 0 and a missing ID stays UvLightIntensity.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UvLightIntensityDTO_V1() : this(PropertyCode.UvLightIntensity, PropertyScope.Component, 0) 
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="UvLightIntensityDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UvLightIntensityDTO_V1(PropertyCode iD, PropertyScope scope, double value) 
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
        /// No range check is made, so negative readings are stored as given.
        /// </summary>
        [JsonProperty("Value")]
        public double Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
