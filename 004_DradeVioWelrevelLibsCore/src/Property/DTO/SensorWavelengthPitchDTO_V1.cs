using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Properties belonging to 'WavelengthPitch' for Version 1
    /// </summary>
    [JsonObject("SensorWavelengthPitch")]
    public class SensorWavelengthPitchDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorWavelengthPitchDTO
    {
        #region Serialized Properties
        /// <summary>
        /// When deserialized, a missing "ID" keeps PropertyCode.WavelengthPitch from the
        /// parameterless constructor.
        /// </summary>
        private PropertyCode _iD;
        /// <summary>
        /// The Property ID [JSON: "ID"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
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
        /// This is an unchecked int that defaults to 0 when "Value" is absent. Any division by this
        /// pitch must handle the 0 case.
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
        /// Marked JsonIgnore and readonly, so the version is fixed at 1 by the constructor.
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
        /// Default constructor for SensorWavelengthPitchDTO_V1
        /// for deserialization
        /// </summary>
        public SensorWavelengthPitchDTO_V1() : this(PropertyCode.WavelengthPitch, PropertyScope.Component, 0)
        {
        }

        /// <summary>
        /// The constructor for SensorWavelengthPitchDTO_V1
        /// </summary>
        public SensorWavelengthPitchDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            // The parameterless constructor chains here, so every instance passes through these
            // assignments before any JSON values are applied.
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
