/*
 * Wraps an ObservationConditionItem together with an IsObservationCondition flag and writes both
 * to JSON. Version is fixed at 1 and is not serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("MultiObservationConditionItem")]
	public class MultiObservationConditionItemDTO_V1 : IMultiObservationConditionItemDTO
	{
		public MultiObservationConditionItemDTO_V1([DisallowNull] ObservationConditionItem observationConditionItem, bool isObservationCondition)
		{
			ObservationConditionItem = observationConditionItem;
			// The flag is stored as given, independent of the wrapped item; the constructor makes
			// no check between them.
			IsObservationCondition = isObservationCondition;
			Version = 1;
		}

		[JsonProperty("ObservationConditionItem")]
		public ObservationConditionItem ObservationConditionItem { get; set; }

		[JsonProperty("IsObservationCondition")]
		public bool IsObservationCondition { get; set; }

		[JsonIgnore]
		public int Version { get; }
	}
}
