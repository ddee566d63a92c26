using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// When deserialized, a missing "ID" keeps the constructor default PropertyCode.SensorCategory.
    /// </summary>
    [JsonObject("SensorCategory")]
    public class SensorCategoryDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorCategoryDTO
    {
        #region Serialized Properties
        private PropertyCode _iD;
        /// <summary>
        /// The Property ID [JSON: "ID"]
        /// </summary>
        [JsonProperty("ID")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID
        {
            get => _iD;
            set => _iD = value;
        }

        private PropertyScope _scope;
        /// <summary>
        /// The scope to which the property belongs to [JSON: "Scope"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        [JsonProperty("Scope")]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        /// <summary>
        /// A raw int with no range check, so a JSON object without "Value" gives 0.
        /// </summary>
        private int _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonProperty("Value")]
        public int Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// Excluded from JSON and fixed at 1 by the constructor, so readers must know the version
        /// from the type itself.
        /// </summary>
        private readonly int _version;
        /// <summary>
        /// The version of the DTO [JSON: "Version"]
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #region Constructors
        /// <summary>
        /// Default constructor for SensorCategoryDTO_V1
        /// for deserialization
        /// </summary>
        public SensorCategoryDTO_V1() : this(PropertyCode.SensorCategory, PropertyScope.Component, 0)
        {
        }

        /// <summary>
        /// The constructor for SensorCategoryDTO_V1
        /// </summary>
        public SensorCategoryDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
