/*
 * Carries a nullable white-calibration timestamp with its property code and scope. Json.NET must
 * build it through the three-argument constructor, pairing iD, scope and value with the JSON keys
 * by name.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: WhiteCalibratedDate.
    /// </summary>
    [JsonObject("WhiteCalibratedDate")]
    public class WhiteCalibratedDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, IWhiteCalibratedDateDTO
    {
        /// <summary>
        /// Initializes an instance of <see cref="WhiteCalibratedDateDTO_V1"/>.
        /// </summary>
        public WhiteCalibratedDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value) 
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

        [JsonProperty("Value")]
        public DateTimeOffset? Value { get; set; }

        /// <summary>
        /// Get-only and marked JsonIgnore, so it is never written and always reads back as the 1
        /// the constructor assigns.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
