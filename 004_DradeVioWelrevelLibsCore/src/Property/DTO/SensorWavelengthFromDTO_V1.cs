using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Properties belonging to 'WaveLengthFrom' for Version 1
    /// </summary>
    [JsonObject("SensorWavelengthFrom")]
    public class SensorWavelengthFromDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorWavelengthFromDTO
    {
        #region Serialized Properties
        /// <summary>
        /// When deserialized, a missing "ID" keeps PropertyCode.WavelengthFrom from the
        /// parameterless constructor.
        /// </summary>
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
        /// This is a plain int with no unit or range check here, so a missing "Value" gives 0.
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
        /// Marked JsonIgnore, so the payload never carries it. It is always 1 for this type.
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
        /// Default constructor for SensorWavelengthFromDTO_V1
        /// for deserialization
        /// </summary>
        public SensorWavelengthFromDTO_V1() : this(PropertyCode.WavelengthFrom, PropertyScope.Component, 0)
        {
        }

        /// <summary>
        /// The constructor for SensorWavelengthFromDTO_V1
        /// </summary>
        public SensorWavelengthFromDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            // The parameterless constructor chains here, so deserialization starts from these
            // assignments and then overwrites them with the JSON fields that are present.
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
