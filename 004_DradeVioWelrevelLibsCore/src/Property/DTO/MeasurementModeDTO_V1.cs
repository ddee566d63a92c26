using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Properties belonging to 'MeasurementMode' for Version 1
    /// </summary>
    [JsonObject("MeasurementMode")]
    public class MeasurementModeDTO_V1 : IPropertyDTO, IWelrevelSerializable, IMeasurementModeDTO
    {
        #region Serialized Properties
        /// <summary>
        /// Deserialization first sets this to PropertyCode.MeasurementMode in the parameterless
        /// constructor, so a JSON object without "ID" keeps that code.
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

        /// <summary>
        /// The parameterless constructor sets Data here, while the converter is given Component as
        /// its default argument, so the two defaults differ.
        /// </summary>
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

        private MeasurementModeEnum _value;
        /// <summary>
        /// The value of the setting [JSON: "Value"]
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), MeasurementModeEnum.Unknown)]
        [JsonProperty("Value")]
        public MeasurementModeEnum Value
        {
            get => _value;
            set => _value = value;
        }
        #endregion

        /// <summary>
        /// Readonly and marked JsonIgnore, so it is never read from or written to JSON; every
        /// instance reports 1.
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
        /// Default constructor for MeasurementModeDTO_V1
        /// for deserialization
        /// </summary>
        public MeasurementModeDTO_V1() : this(PropertyCode.MeasurementMode, PropertyScope.Data, MeasurementModeEnum.COLOR_AND_GLOSS)
        {
        }

        /// <summary>
        /// The constructor for MeasurementModeDTO_V1
        /// </summary>
        public MeasurementModeDTO_V1(PropertyCode iD, PropertyScope scope, MeasurementModeEnum value)
        {
            // The values are assigned through the property setters, so any later logic added to a
            // setter also runs at construction.
            ID = iD;
            Scope = scope;
            Value = value;
            _version = 1;
        }
        #endregion
    }
}
