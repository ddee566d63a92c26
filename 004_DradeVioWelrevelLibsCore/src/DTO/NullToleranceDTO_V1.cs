/*
 * A tolerance object that carries no data; it exposes only Version 1, which is not serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("NullTolerance")]
	public class NullToleranceDTO_V1 : INullToleranceDTO
	{
		private readonly int version;

		public NullToleranceDTO_V1()
		{
			version = 1;
		}
		[JsonIgnore]
		public int Version => version;
	}
}
