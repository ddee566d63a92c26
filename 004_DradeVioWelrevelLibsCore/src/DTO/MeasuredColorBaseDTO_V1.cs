using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// All color measurement conditions and properties obtained as a result of measured color base class : MeasuredColorBaseDTO_V1
    /// </summary>
    [JsonObject("MeasuredColorBase")]
    public abstract class MeasuredColorBaseDTO_V1 : IMeasuredColorBaseDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Backing field of Properties
        /// </summary>
        private Dictionary<PropertyCode, IPropertyDTO> _properties;

        /// <summary>
        /// Backing field of Attribute
        /// </summary>
        private DataAttribute _attribute;

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public abstract int Version { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="properties"> class/struct member </param>
        /// <param name="attribute"> class/struct member </param>
        public MeasuredColorBaseDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute)
        {
            // A null dictionary is rejected. The dictionary is kept as passed, not copied, so the
            // caller and this object share the same entries.
            Properties = properties == null ? throw new ArgumentNullException(nameof(properties)) : properties;
            // The enum value is stored without range checking. Values that are not defined in
            // DataAttribute are kept as given.
            Attribute = attribute;
        }

        /// <summary>
        /// Property of Measured Data
        /// </summary>
        [JsonProperty("Properties")]
        public Dictionary<PropertyCode, IPropertyDTO> Properties
        {
            // Returns the shared dictionary itself. Keys are PropertyCode values, so each code
            // holds at most one property.
            get { return _properties; }
            // The setter has no null check, unlike the constructor. Deserialization or later
            // assignment can leave Properties null.
            set { _properties = value; }
        }

        /// <summary>
        /// Variety of measurement data
        /// </summary>
        [JsonProperty("Attribute"), JsonConverter(typeof(StringEnumConverterWithDefault), DataAttribute.Demo)]
        public DataAttribute Attribute
        {
            // Attribute is written as its enum name. The converter is given DataAttribute.Demo as
            // the value to use when the stored text does not match a known name.
            get { return _attribute; }
            // No validation is done on assignment.
            set { _attribute = value; }
        }
    }
}
