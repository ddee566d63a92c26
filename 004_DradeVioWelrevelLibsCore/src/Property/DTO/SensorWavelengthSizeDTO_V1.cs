using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Properties belonging to 'WavelengthSize' for Version 1
    /// </summary>
    [JsonObject("SensorWavelengthSize")]
    public class SensorWavelengthSizeDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorWavelengthSizeDTO
    {
        #region Serialized Properties
        /// <summary>
        /// When deserialized, a missing "ID" keeps PropertyCode.WavelengthSize from the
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
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        /// <summary>
        /// This is an unchecked int that defaults to 0 when "Value" is absent. Nothing here ties it
        /// to the From or Pitch values.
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
        /// Marked JsonIgnore and readonly, so it is not round-tripped and stays 1.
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
        /// Default constructor for SensorWavelengthSizeDTO_V1
        /// for deserialization
        /// </summary>
        public SensorWavelengthSizeDTO_V1() : this(PropertyCode.WavelengthSize, PropertyScope.Component, 0)
        {
        }

        /// <summary>
        /// The constructor for SensorWavelengthSizeDTO_V1
        /// </summary>
        public SensorWavelengthSizeDTO_V1(PropertyCode iD, PropertyScope scope, int value)
        {
            // The parameterless constructor chains here, so the defaults are set before Json.NET
            // applies the fields present in the payload.
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
