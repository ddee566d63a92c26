/*
 * Version 3 of the measured data record. It has the same members as version 2, except that
 * Properties is a list of spectrum property entries instead of a dictionary keyed by PropertyCode.
 * The JSON object name stays MeasuredData and Version is fixed at 3 without being serialized.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("MeasuredData")]
	public class MeasuredDataDTO_V3 : IMeasuredDataDTO
	{
		public MeasuredDataDTO_V3([DisallowNull] IMeasuredDataUUIDDTO uUID,
			 [DisallowNull] List<SpectrumPropertiesDTO_V1> properties,
			 [DisallowNull] ISpectrumCollectionDTO spectrums,
			 [DisallowNull] IColorBankCollectionDTO colors,
			 [DisallowNull] ISpectrumCollectionDTO noSampleBackingSpectrums,
			 [DisallowNull] IColorBankCollectionDTO noSampleBackingColors,
			 [DisallowNull] IPhysicalPropertiesCollectionDTO physicalProperties,
			 [DisallowNull] IColorimetricCollectionDTO colorimetrics)
		{
			UUID = uUID;
			// The list allows repeated or unordered entries, which the dictionary used in versions
			// 1 and 2 could not hold. The JSON under the same Properties key is therefore an array
			// here rather than an object.
			Properties = properties;

			Spectrums = spectrums;
			Colors = colors;

			PhysicalProperties = physicalProperties;

			NoSampleBackingSpectrums = noSampleBackingSpectrums;

			NoSampleBackingColors = noSampleBackingColors;

			Colorimetrics = colorimetrics;

			// Set here only, because the property has no setter.
			Version = 3;
		}
		[JsonProperty("UUID")]
		public IMeasuredDataUUIDDTO UUID { get; set; }

		[JsonProperty("Properties")]
		public List<SpectrumPropertiesDTO_V1> Properties { get; set; }

		[JsonProperty("Spectrums")]
		public ISpectrumCollectionDTO Spectrums { get; set; }

		[JsonProperty("Colors")]
		public IColorBankCollectionDTO Colors { get; set; }

		[JsonProperty("NoSampleBackingSpectrums")]
		public ISpectrumCollectionDTO NoSampleBackingSpectrums { get; set; }

		[JsonProperty("NoSampleBackingColors")]
		public IColorBankCollectionDTO NoSampleBackingColors { get; set; }

		[JsonProperty("PhysicalProperties")]
		public IPhysicalPropertiesCollectionDTO PhysicalProperties { get; set; }

		[JsonProperty("Colorimetrics")]
		public IColorimetricCollectionDTO Colorimetrics { get; set; }

		[JsonIgnore]
		public int Version { get; }
	}
}
