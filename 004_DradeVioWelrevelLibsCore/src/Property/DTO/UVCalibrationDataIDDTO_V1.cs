namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: UVCalibrationDataID
    /// </summary>
    [JsonObject("UVCalibrationDataID")]
    public class UVCalibrationDataIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, IUVCalibrationDataIDDTO
    {
        /// <summary>
        /// Parameterless constructor for deserializing; the seeded code is UVCalibrationDataID,
        /// so a record with no ID field reads back under that code.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UVCalibrationDataIDDTO_V1() : this(PropertyCode.UVCalibrationDataID, PropertyScope.Component, 0) 
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="UVCalibrationDataIDDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public UVCalibrationDataIDDTO_V1(PropertyCode iD, PropertyScope scope, byte value) 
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

        /// <summary>
        /// Range 0 to 255; a JSON number outside it makes the read fail, since no converter catches
        /// it.
        /// </summary>
        [JsonProperty("Value")]
        public byte Value { get; set; }

        /// <summary>
        /// Get-only and ignored by JSON, so it stays 1.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
