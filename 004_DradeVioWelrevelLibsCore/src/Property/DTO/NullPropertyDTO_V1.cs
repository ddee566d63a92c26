using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// This type has no explicit constructor defaults, so a JSON object without "ID" or "Scope"
    /// leaves both at the enum's zero value. "Value" then stays null.
    /// </summary>
    [JsonObject("NullProperty")]
    public class NullPropertyDTO_V1 : IPropertyDTO, IWelrevelSerializable, INullPropertyDTO
    {
        #region Serialized Properties
        private PropertyCode _id;
        /// <summary>
        /// The Property ID [JSON: "ID"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID
        {
            get => _id;
            set => _id = value;
        }

        private PropertyScope _scope;
        /// <summary>
        /// The scope to which the property belongs to [JSON: "Scope"]
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        /// <summary>
        /// Declared as object, so Json.NET fills it with whatever token shape the JSON holds, such
        /// as a primitive or a JToken, rather than a typed value.
        /// </summary>
        private object _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonProperty("Value")]
        public object Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// The version of the DTO [JSON: "Version"]
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Returns a constant with no backing field, unlike the sibling DTOs, but the result is
            // the same 1.
            get { return 1; }
        }

        #region Constructors
        /// <summary>
        /// Default constructor for NullPropertyDTO_V1
        /// for deserialization
        /// </summary>
        public NullPropertyDTO_V1()
        {
        }
        #endregion
    }
}
