using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// When deserialized, missing fields keep UserCalibrationMode, Component and false.
    /// </summary>
    [JsonObject("SensorUserCalibrationMode")]
    public class SensorUserCalibrationModeDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorUserCalibrationModeDTO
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
        /// A missing "Value" yields false, which is the same as an explicit false in JSON.
        /// </summary>
        private bool _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonProperty("Value")]
        public bool Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// Marked JsonIgnore and readonly, so only the constructor sets it, always to 1.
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
        /// Default constructor for SensorUserCalibrationModeDTO_V1
        /// for deserialization
        /// </summary>
        public SensorUserCalibrationModeDTO_V1() : this(PropertyCode.UserCalibrationMode,PropertyScope.Component, false)
        {
        }

        /// <summary>
        /// The constructor for SensorUserCalibrationModeDTO_V1
        /// </summary>
        public SensorUserCalibrationModeDTO_V1(PropertyCode iD, PropertyScope scope, bool value)
        {
            // All four assignments run for both constructors, because the parameterless
            // constructor chains here.
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
