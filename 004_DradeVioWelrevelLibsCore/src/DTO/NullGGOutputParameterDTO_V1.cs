/*
 * Adds a public Version property to the NullGGOutputParameterDTO base and sets it to 1 in the
 * constructor.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("InstrumentCollection")]
	public class NullGGOutputParameterDTO_V1 : NullGGOutputParameterDTO
	{
		public NullGGOutputParameterDTO_V1() : base()
		{
			Version = 1;
		}

		/// <summary>
		/// This property has a setter and no JsonIgnore, so it is serialized.
		/// </summary>
		public int Version { get; set; }
	}
}
