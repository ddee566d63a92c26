using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// When deserialized, a missing "Value" gives a temperature of 0.0. This cannot be told apart
    /// from a real reading of 0.
    /// </summary>
    [JsonObject("SampleTemperature")]
    public class SampleTemperatureDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISampleTemperatureDTO
    {
        #region Serialized Properties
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
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope
        {
            get => _scope;
            set => _scope = value;
        }

        /// <summary>
        /// A double serialized by Json.NET, so NaN or Infinity only round-trips if the serializer
        /// settings allow those values.
        /// </summary>
        private double _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonProperty("Value")]
        public double Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// Marked JsonIgnore and readonly, so the version cannot be changed by JSON input and is
        /// always 1 here.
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
        /// Default constructor for SampleTemperatureDTO_V1
        /// for deserialization
        /// </summary>
        public SampleTemperatureDTO_V1() : this(PropertyCode.SampleTemperature, PropertyScope.Data, 0) { }

        /// <summary>
        /// The constructor for SampleTemperatureDTO_V1
        /// </summary>
        public SampleTemperatureDTO_V1(PropertyCode iD, PropertyScope scope, double value)
        {
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
