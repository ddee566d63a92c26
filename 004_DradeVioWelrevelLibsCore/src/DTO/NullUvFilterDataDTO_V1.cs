/*
 * Carries no UV filter data, only a Version set to 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("NullUvFilterData")]
	public class NullUvFilterDataDTO_V1 : INullUvFilterDataDTO

	{

		public NullUvFilterDataDTO_V1()
		{
			Version = 1;
		}

		/// <summary>
		/// Unlike most versions here, it is settable and serialized.
		/// </summary>
		public int Version { get; set; }
	}
}
