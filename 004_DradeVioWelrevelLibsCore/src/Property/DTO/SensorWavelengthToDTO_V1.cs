/*
 * Holds one integer property value with its property code and scope, in the form Json.NET reads
 * and writes under the keys ID, Scope and Value. ID and Scope are passed through
 * StringEnumConverterWithDefault, while Version is fixed at 1 and kept out of the JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: WavelengthTo
    /// </summary>
    [JsonObject("SensorWavelengthTo")]
    public class SensorWavelengthToDTO_V1 : IPropertyDTO, IWelrevelSerializable, ISensorWavelengthToDTO
    {
        /// <summary>
        /// Json.NET calls this constructor and then assigns only the fields present in the JSON, so
        /// an empty object reads back as WavelengthTo, Component scope and value 0.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public SensorWavelengthToDTO_V1() : this(PropertyCode.WavelengthTo, PropertyScope.Component, 0) 
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="SensorWavelengthToDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public SensorWavelengthToDTO_V1(PropertyCode iD, PropertyScope scope, int value) 
        {
            this.ID = iD;
            this.Scope = scope;
            this.Value = value;
            this.Version = 1;
        }

        [JsonProperty("ID"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }

        [JsonProperty("Scope"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }

        [JsonProperty("Value")]
        public int Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
