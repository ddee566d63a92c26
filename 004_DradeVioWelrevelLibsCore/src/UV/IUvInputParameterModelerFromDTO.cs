/*
 * Picks the concrete UV input parameter by testing the DTO against each parameter DTO interface in
 * turn, then hands it to that type's FromDTO, which does its own version check.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
	/// <summary>
	/// UV input parameter modeler from DTO.
	/// </summary>
	public static class IUvInputParameterModelerFromDTO
	{
		/// <summary>
		/// The first matching interface wins, so a DTO that implements several goes to the earliest
		/// check; a null DTO throws the read-data exception and an unmatched type throws
		/// NotImplementedException.
		/// </summary>
		public static IUvInputParameter FromDTO(IUvInputParameterDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.InputDtoModeler, "");
			}
			if (dto is IProfileInputParameterDTO)
			{
				return ProfileInputParameter.FromDTO(dto as IProfileInputParameterDTO);
			}
			else if (dto is IWIInputParameterDTO)
			{
				return WIInputParameter.FromDTO(dto as IWIInputParameterDTO);
			}
			else if (dto is ITintInputParameterDTO)
			{
				return TintInputParameter.FromDTO(dto as ITintInputParameterDTO);
			}
			else if (dto is IISOBrightnessInputParameterDTO)
			{
				return ISOBrightnessInputParameter.FromDTO(dto as IISOBrightnessInputParameterDTO);
			}
			else if (dto is IWITintInputParameterDTO)
			{
				return WITintInputParameter.FromDTO(dto as IWITintInputParameterDTO);
			}
			else if (dto is IGGInputParameterDTO)
			{
				return GGInputParameter.FromDTO(dto as IGGInputParameterDTO);
			}
			throw new System.NotImplementedException();
		}
	}
}
