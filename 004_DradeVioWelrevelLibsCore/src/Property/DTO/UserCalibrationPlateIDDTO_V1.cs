/*
 * Carries a string plate identifier with its property code and scope for Json.NET. Json.NET builds
 * it through its only constructor, matching iD, scope and value to the JSON keys by name, and
 * Version is fixed at 1 and left out of the JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UserCalibrationPlateID
    /// </summary>
    [JsonObject("UserCalibrationPlateID")]
    public class UserCalibrationPlateIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUserCalibrationPlateIDDTO
    {
        /// <summary>
        /// Initializes an instance of <see cref="UserCalibrationPlateIDDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UserCalibrationPlateIDDTO_V1(PropertyCode iD, PropertyScope scope, string value) 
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
        /// The constructor does not check this value, so null or empty strings are stored as given,
        /// and a JSON record without Value reads back as null.
        /// </summary>
        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
