/*
 * Holds a string user name with its property code and scope. Json.NET has to construct it through
 * the three-argument constructor, since no constructor takes no arguments.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UserName
    /// </summary>
    [JsonObject("UserName")]
    public class UserNameDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUserNameDTO
    {
        /// <summary>
        /// Initializes an instance of <see cref="UserNameDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UserNameDTO_V1(PropertyCode iD, PropertyScope scope, string value) 
        {
            this.ID = iD;
            this.Scope = scope;
            this.Value = value;
            this.Version = 1;
        }

        /// <summary>
        /// A record missing ID is passed the enum's zero value through the constructor, because no
        /// parameterless constructor seeds a code. PropertyCode.Null is only the default handed to
        /// the converter.
        /// </summary>
        [JsonProperty("ID"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }

        [JsonProperty("Scope"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
