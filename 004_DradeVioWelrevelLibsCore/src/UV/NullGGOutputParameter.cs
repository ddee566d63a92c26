/*
 * Implements the GG output interface with no values of its own: its DTO is an empty version-1
 * object, and one shared instance is made once by the static constructor.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
	public class NullGGOutputParameter : IGGOutputParameter
	{
		public static readonly NullGGOutputParameter GetNullGGOutput;

		public static NullGGOutputParameter FromDTO(NullGGOutputParameterDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.InputDtoModeler, "");
			}
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto);
			}
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Returns a new instance, not GetNullGGOutput, so a loaded object is not reference-equal
		/// to the shared one.
		/// </summary>
		private static NullGGOutputParameter FromDTO_V1(NullGGOutputParameterDTO dto)
		{
			if (!(dto is NullGGOutputParameterDTO_V1 pdto))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}

			return new NullGGOutputParameter();
		}

		public NullGGOutputParameterDTO ToDTO()
		{
			return new NullGGOutputParameterDTO_V1();
		}

		public IGGOutputParameterDTO ToIGGOutputParameterDTO()
		{
			return this.ToDTO() as IGGOutputParameterDTO;
		}

		static NullGGOutputParameter()
		{
			GetNullGGOutput = new NullGGOutputParameter();
		}
	}
} 
