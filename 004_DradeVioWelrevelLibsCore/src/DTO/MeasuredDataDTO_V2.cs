/*
 * Version 2 of the measured data record. It holds every member of the version 1 record plus a
 * colorimetric collection. It keeps the same JSON object name, MeasuredData, and its Version is
 * not serialized. As a result, the JSON name and the version field cannot tell a version 1 record
 * from a version 2 record; only the presence of Colorimetrics can.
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
	public class MeasuredDataDTO_V2 : IMeasuredDataDTO
	{
		public MeasuredDataDTO_V2([DisallowNull] IMeasuredDataUUIDDTO uUID,
			 [DisallowNull] Dictionary<PropertyCode, IPropertyDTO> properties,
			 [DisallowNull] ISpectrumCollectionDTO spectrums,
			 [DisallowNull] IColorBankCollectionDTO colors,
			 [DisallowNull] ISpectrumCollectionDTO noSampleBackingSpectrums,
			 [DisallowNull] IColorBankCollectionDTO noSampleBackingColors,
			 [DisallowNull] IPhysicalPropertiesCollectionDTO physicalProperties,
			 [DisallowNull] IColorimetricCollectionDTO colorimetrics)
		{
			UUID = uUID;
			Properties = properties;

			Spectrums = spectrums;
			Colors = colors;

			PhysicalProperties = physicalProperties;

			NoSampleBackingSpectrums = noSampleBackingSpectrums;

			NoSampleBackingColors = noSampleBackingColors;

			Colorimetrics = colorimetrics;

			// Version is get-only and kept out of the JSON by JsonIgnore, so this constructor is
			// the only place that gives it the value 2.
			Version = 2;
		}
		[JsonProperty("UUID")]
		public IMeasuredDataUUIDDTO UUID { get; set; }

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

		/// <summary>
		/// This is the one member that versions 1 and 2 do not share. It is written under the
		/// Colorimetrics key.
		/// </summary>
		[JsonProperty("Colorimetrics")]
		public IColorimetricCollectionDTO Colorimetrics { get; set; }

		[JsonIgnore]
		public int Version { get; }
	}
}
