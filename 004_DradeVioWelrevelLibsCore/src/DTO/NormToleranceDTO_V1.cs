/*
 * Holds a distance tolerance and a warning tolerance in readonly fields and exposes them through
 * get-only JSON properties. Version is fixed at 1 and omitted from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("NormTolerance")]
	public class NormToleranceDTO_V1 : INormToleranceDTO
	{
		/// <summary>
		/// These fields are assigned only in the constructor, so the values cannot change after the
		/// object is built.
		/// </summary>
		private readonly IToleranceWarningItemDTO warning;
		private readonly IToleranceItemDTO distance;
		private readonly int version;

		public NormToleranceDTO_V1([DisallowNull] IToleranceItemDTO distance, [DisallowNull] IToleranceWarningItemDTO warning)
		{
			version = 1;
			this.distance = distance;
			this.warning = warning;
		}
		[JsonProperty("Warning")]
		public IToleranceWarningItemDTO Warning => warning;

		[JsonProperty("Distance")]
		public IToleranceItemDTO Distance => distance;
		[JsonIgnore]
		public int Version => version;
	}
}
