using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// When deserialized, fields missing from the JSON keep the constructor defaults:
    /// OpacityBacking, Component and WhiteBack.
    /// </summary>
    [JsonObject("OpacityBacking")]
    public class OpacityBackingDTO_V1 : IPropertyDTO, IWelrevelSerializable, IOpacityBackingDTO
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
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        /// <summary>
        /// WhiteBack is both the constructor default and the converter's default argument.
        /// </summary>
        private OpacityBackingEnum _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), OpacityBackingEnum.WhiteBack)]
        [JsonProperty("Value")]
        public OpacityBackingEnum Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// Excluded from JSON and fixed at 1 in the constructor, so a serialized payload carries no
        /// version.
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
        /// Default constructor for OpacityBackingDTO_V1
        /// for deserialization
        /// </summary>
        public OpacityBackingDTO_V1() : this(PropertyCode.OpacityBacking, PropertyScope.Component, OpacityBackingEnum.WhiteBack)
        {
        }

        /// <summary>
        /// The constructor for OpacityBackingDTO_V1
        /// </summary>
        public OpacityBackingDTO_V1(PropertyCode id, PropertyScope scope, OpacityBackingEnum value)
        {
            ID = id;
            Scope = scope;
            Value = value;
            _version = 1;
        }

        #endregion
    }
}
