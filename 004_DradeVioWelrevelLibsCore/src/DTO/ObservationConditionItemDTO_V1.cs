/*
 * Describes an observation condition as an observer, an illuminant and an optional user
 * illuminant. It is written to JSON as ObservationConditionItem, and Version is fixed at 1 and not
 * serialized.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("ObservationConditionItem")]
	public class ObservationConditionItemDTO_V1 : IObservationConditionItemDTO
	{
		/// <summary>
		/// The parameterless form uses a 10-degree observer, D65 and no user illuminant. Those
		/// defaults differ from the converter defaults below, which are Unknown and NONE.
		/// </summary>
		public ObservationConditionItemDTO_V1() : this(
		 ObserverEnum.Deg10,
		 IlluminantEnum.D65,
		 null)
		{
		}

		public ObservationConditionItemDTO_V1([DisallowNull] ObserverEnum observer, [DisallowNull] IlluminantEnum illuminant, [AllowNull] UserIlluminantDocumentData userIlluminant)
		{
			Observer = observer;
			Illuminant = illuminant;
			// This may be null, as the AllowNull attribute and the parameterless constructor both
			// show.
			UserIlluminant = userIlluminant;
			Version = 1;
		}

		[JsonProperty("Observer")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), ObserverEnum.Unknown)]
		public ObserverEnum Observer { get; set; }

		[JsonProperty("Illuminant")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), IlluminantEnum.NONE)]
		public IlluminantEnum Illuminant { get; set; }

		[JsonProperty("UserIlluminant")]
		public UserIlluminantDocumentData UserIlluminant { get; set; }

		[JsonIgnore]
		public int Version { get; }
	}
}
