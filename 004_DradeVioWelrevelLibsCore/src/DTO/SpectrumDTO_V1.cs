using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// A definition of the SpectrumCollectionDTO
    /// </summary>
    [JsonObject("SpectrumCollection")]
    public class SpectrumCollectionDTO_V1 : ISpectrumCollectionDTO, IWelrevelSerializable
    {
        /// <summary>
        /// A SpectrumCollection definition
        /// </summary>
        [JsonProperty("Spectrum")]
        public List<ISpectrumDTO> Spectrum { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 and ignored by the serializer. It tells the serializer which shape this
            // type represents.
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Create a new instance of SpectrumCollectionDTO
        /// </summary>
        /// <param name="spectrum">A list of spectrum</param>
        public SpectrumCollectionDTO_V1(List<ISpectrumDTO> spectrum)
        {
            // The caller's list is stored by reference, so later changes to that list show up in
            // this collection.
            this.Spectrum = spectrum;
        }
    }

    /// <summary>
    /// A definition of the SpectrumDTO
    /// </summary>
    [JsonObject("Spectrum")]
    public class SpectrumDTO_V2 : IBankDTO, IWelrevelSerializable, IMeasuredDataComponentDTO, ISpectrumDTO
    {
        /// <summary>
        /// A definition of Spectral Color Data Name
        /// </summary>
        [JsonProperty("Data")]
        public double[] Data { get; set; }

        /// <summary>
        /// A definition of Spectral Reflectance Data attribute
        /// </summary>
        [JsonProperty("Attribute")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DataAttribute.Demo)]
        public DataAttribute Attribute { get; set; }

        /// <summary>
        /// A definition of the from property for spectrum
        /// </summary>
        [JsonProperty("From")]
        public IWavelengthDTO From { get; set; }

        /// <summary>
        /// A definition of the to property for spectrum
        /// </summary>
        [JsonProperty("To")]
        public IWavelengthDTO To { get; set; }

        /// <summary>
        /// A definition of the pitch property for spectrum
        /// </summary>
        [JsonProperty("Pitch")]
        public IWavelengthDTO Pitch { get; set; }

        /// <summary>
        /// Additional properties of spectrum like:- metamerism information,
        /// partial reflection information,observer information etc
        /// </summary>
        [JsonProperty("SpectrumProperties")]
        public List<SpectrumPropertiesDTO_V1> Properties { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // This class returns 2 while SpectrumDTO_V1 returns 1, and both are tagged
            // [JsonObject("Spectrum")]. The version number is the thing that tells the two shapes
            // apart when serializing.
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Create a new instance of SpectrumDTO
        /// </summary>
        /// <param name="data">A definition of Spectral Color Data Name</param>
        /// <param name="attribute">A definition of Spectral Reflectance Data attribute</param>
        /// <param name="from">A definition of the from property for spectrum</param>
        /// <param name="to">A definition of the to property for spectrum</param>
        /// <param name="pitch">A definition of the pitch property for spectrum</param>
        /// <param name="properties">Additional properties of spectrumproperties</param>
        public SpectrumDTO_V2(double[] data, DataAttribute attribute, IWavelengthDTO from, IWavelengthDTO to, IWavelengthDTO pitch, List<SpectrumPropertiesDTO_V1> properties)
        {
            // Data, From, To and Pitch are stored without checking that the array length fits the
            // wavelength range. Keeping them consistent is the caller's job.
            Data = data;
            // On reading, StringEnumConverterWithDefault falls back to DataAttribute.Demo for the
            // Attribute value.
            Attribute = attribute;
            From = from;
            To = to;
            Pitch = pitch;
            // V2 holds properties as a list under the JSON name "SpectrumProperties", where V1
            // uses a dictionary keyed by PropertyCode under "Properties". A list allows repeated
            // codes, which a dictionary cannot hold.
            Properties = properties;
        }
    }

    /// <summary>
    /// A definition of the SpectrumDTO
    /// </summary>
    [JsonObject("Spectrum")]
    public class SpectrumDTO_V1 : IBankDTO, IWelrevelSerializable, IMeasuredDataComponentDTO, ISpectrumDTO
    {
        /// <summary>
        /// A definition of Spectral Color Data Name
        /// </summary>
        [JsonProperty("Data")]
        public double[] Data { get; set; }

        /// <summary>
        /// A definition of Spectral Reflectance Data attribute
        /// </summary>
        [JsonProperty("Attribute")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DataAttribute.Demo)]
        public DataAttribute Attribute { get; set; }

        /// <summary>
        /// A definition of the from property for spectrum
        /// </summary>
        [JsonProperty("From")]
        public IWavelengthDTO From { get; set; }

        /// <summary>
        /// A definition of the to property for spectrum
        /// </summary>
        [JsonProperty("To")]
        public IWavelengthDTO To { get; set; }

        /// <summary>
        /// A definition of the pitch property for spectrum
        /// </summary>
        [JsonProperty("Pitch")]
        public IWavelengthDTO Pitch { get; set; }

        /// <summary>
        /// Additional properties of spectrum like:- metamerism information,
        /// partial reflection information,observer information etc
        /// </summary>
        [JsonProperty("Properties")]
        public Dictionary<PropertyCode, IPropertyDTO> Properties { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 to mark the older dictionary-based spectrum layout.
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Create a new instance of SpectrumDTO
        /// </summary>
        /// <param name="data">A definition of Spectral Color Data Name</param>
        /// <param name="attribute">A definition of Spectral Reflectance Data attribute</param>
        /// <param name="from">A definition of the from property for spectrum</param>
        /// <param name="to">A definition of the to property for spectrum</param>
        /// <param name="pitch">A definition of the pitch property for spectrum</param>
        /// <param name="properties">Additional properties of spectrumproperties</param>
        public SpectrumDTO_V1(double[] data, DataAttribute attribute, IWavelengthDTO from, IWavelengthDTO to, IWavelengthDTO pitch, Dictionary<PropertyCode, IPropertyDTO> properties)
        {
            // Arguments are stored as given. A null Properties dictionary is kept as null.
            Data = data;
            Attribute = attribute;
            From = from;
            To = to;
            Pitch = pitch;
            // Dictionary keys are PropertyCode values, so each code can occur at most once in V1.
            Properties = properties;
        }
    }

    /// <summary>
    /// A definition of the SpectrumPropertiesDTO
    /// </summary>
    [JsonObject("SpectrumProperties")]
    public class SpectrumPropertiesDTO_V1
    {
        /// <summary>
        /// Property code value for spectrum
        /// </summary>
        [JsonProperty("Property")]
        [JsonConverter(typeof(PropertiesJsonConverter))]
        public IPropertyDTO Property { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // The class has no IWelrevelSerializable interface, yet it still exposes a fixed,
            // JSON-ignored version of 1.
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The parameterless constructor forwards null, so Property starts as null until it is
        /// deserialized or set.
        /// </summary>
        public SpectrumPropertiesDTO_V1() :this(null)
        {
        }

        /// <summary>
        /// Create a new instance of SpectrumPropertiesDTO
        /// </summary>
        /// <param name="property">Property code value for spectrum</param>
        public SpectrumPropertiesDTO_V1(IPropertyDTO property)
        {
            // On serialization and deserialization, PropertiesJsonConverter handles Property
            // because it is typed as the interface IPropertyDTO.
            this.Property = property;
        }
    }
}
