/*
 * Identifies a measured data record by a type tag, an instrument data UUID object and a Guid. It
 * is written to JSON as MeasuredDataUUID, with Version fixed at 1 and left out.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("MeasuredDataUUID")]
	public class MeasuredDataUUIDDTO_V1 : IMeasuredDataUUIDDTO
	{
		public MeasuredDataUUIDDTO_V1(MeasuredDataUuidType type, [DisallowNull] IKmInstrumentDataUuidDTO kmUuid, Guid guid)
		{
			Type = type;
			KmUuid = kmUuid;
			Guid = guid;
			Version = 1;
		}
		[JsonProperty("Type")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), MeasuredDataUuidType.None)]
		public MeasuredDataUuidType Type { get; set; }

		[JsonProperty("KmUuid")]
		public IKmInstrumentDataUuidDTO KmUuid { get; set; }

		[JsonProperty("Guid")]
		public Guid Guid { get; set; }

		[JsonIgnore]
		public int Version { get; }
	}
}
