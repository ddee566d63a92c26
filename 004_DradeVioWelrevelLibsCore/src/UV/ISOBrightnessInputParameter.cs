/*
 * Wraps a value and its tolerance behind the UV input parameter interface and converts them to and
 * from a version-1 DTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
	public class ISOBrightnessInputParameter : IUvInputParameter
	{
		public ISOBrightnessInputParameter(double value, double tolerance)
		{
			Value = value;
			Tolerance = tolerance;
		}

		public double Value { get; }

		public double Tolerance { get; }

		/// <summary>
		/// A null DTO throws the read-data exception, a version other than 1 throws
		/// NotImplementedException, and in version 1 a DTO that is not the concrete V1 type throws
		/// as well.
		/// </summary>
		public static ISOBrightnessInputParameter FromDTO(IISOBrightnessInputParameterDTO dto)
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

		private static ISOBrightnessInputParameter FromDTO_V1(IISOBrightnessInputParameterDTO dto)
		{
			if (!(dto is ISOBrightnessInputParameterDTO_V1 pdto))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}
			return new ISOBrightnessInputParameter(pdto.Value, pdto.Tolerance);
		}

		public IISOBrightnessInputParameterDTO ToDTO()
		{
			return new ISOBrightnessInputParameterDTO_V1(Value, Tolerance);
		}

		/// <summary>
		/// The as cast yields null if the DTO does not implement the UV interface.
		/// </summary>
		public IUvInputParameterDTO ToIUvParameterDTO()
		{
			return this.ToDTO() as IUvInputParameterDTO;
		}
	}
}
