/*
 * Adds no members to ObservationConditionItemDTO_V1. It passes all three arguments to the base
 * class and gets its own JSON object name, NoObservationConditionItem.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("NoObservationConditionItem")]
	public class NoObservationConditionItemDTO_V1 : ObservationConditionItemDTO_V1, INoObservationConditionItemDTO
	{
		/// <summary>
		/// The base constructor sets Version to 1.
		/// </summary>
		public NoObservationConditionItemDTO_V1(ObserverEnum observer, IlluminantEnum illuminant, UserIlluminantDocumentData userIlluminant) : base(observer, illuminant, userIlluminant)
		{
		}
	}
}
