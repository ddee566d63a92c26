/*
 * Version 1 of the measured data record, written to JSON as MeasuredData. The constructor takes a
 * UUID, a property dictionary keyed by PropertyCode, spectrum and color collections for the sample
 * and for the no-sample-backing case, and physical properties, and stores each one in a settable
 * JSON property. Version is fixed at 1 and is left out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("MeasuredData")]
	public class MeasuredDataDTO_V1 : IMeasuredDataDTO
	{
		public MeasuredDataDTO_V1([DisallowNull] IMeasuredDataUUIDDTO uUID,
			 [DisallowNull] Dictionary<PropertyCode, IPropertyDTO> properties,
			 [DisallowNull] ISpectrumCollectionDTO spectrums,
			 [DisallowNull] IColorBankCollectionDTO colors,
			 [DisallowNull] ISpectrumCollectionDTO noSampleBackingSpectrums,
			 [DisallowNull] IColorBankCollectionDTO noSampleBackingColors,
			 [DisallowNull] IPhysicalPropertiesCollectionDTO physicalProperties)
		{
			UUID = uUID;
			Properties = properties;

			Spectrums = spectrums;
			Colors = colors;

			PhysicalProperties = physicalProperties;

			NoSampleBackingSpectrums = noSampleBackingSpectrums;
			NoSampleBackingColors = noSampleBackingColors;

			// Version has only a getter, so this constructor is the only place it is set; objects
			// built here always report 1.
			Version = 1;
		}
		[JsonProperty("UUID")]
		public IMeasuredDataUUIDDTO UUID { get; set; }

		/// <summary>
		/// Each PropertyCode can appear at most once, because a second entry with the same key
		/// would collide in the dictionary.
		/// </summary>
		[JsonProperty("Properties")]
		public Dictionary<PropertyCode, IPropertyDTO> Properties { get; set; }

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

		[JsonIgnore]
		public int Version { get; }
	}
}
