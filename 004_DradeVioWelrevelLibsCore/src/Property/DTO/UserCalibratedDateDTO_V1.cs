/*
 * Carries a nullable calibration timestamp with its property code and scope. With no parameterless
 * constructor, Json.NET builds it through the three-argument constructor, matching the parameters
 * iD, scope and value to the JSON keys by name.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UserCalibratedDate.
    /// </summary>
    [JsonObject("UserCalibratedDate")]
    public class UserCalibratedDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUserCalibratedDateDTO
    {
        /// <summary>
        /// Initializes an instance of <see cref="UserCalibratedDateDTO_V1"/>.
        /// </summary>
        public UserCalibratedDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value) 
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
        /// Null when no date is set, and a JSON object that lacks Value or holds null there yields
        /// null here.
        /// </summary>
        [JsonProperty("Value")]
        public DateTimeOffset? Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
