/*
 * Holds up to five paired WI and tint values with a count, and converts them to and from a
 * version-1 DTO; FromDTO checks the version and the concrete type, then calls the constructor,
 * which copies the values.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
	public class GGInputParameter : IUvInputParameter
	{
		private readonly int _ggcount;
		private double[] _wi;
		private double[] _tint;

		public GGInputParameter(int count, IReadOnlyList<double> wi, IReadOnlyList<double> tint)
		{
			// Both arrays are always five long whatever the count, so count must be 0 to 5 and wi
			// and tint need at least count entries; for count 2 and wi {0.1, 0.2, 0.3}, _wi
			// becomes {0.1, 0.2, 0, 0, 0}.
			_wi = new double[5];
			_tint = new double[5];
			_ggcount = count;
			for (int i = 0; i < GGCount; i++)
			{
				_wi[i] = wi[i];
				_tint[i] = tint[i];
			}
		}

		public int GGCount
		{
			get { return _ggcount; }
		}

		/// <summary>
		/// Returns the whole five-slot array, so readers should stop at GGCount.
		/// </summary>
		public IReadOnlyList<double> WIValue
		{
			get
			{
				return _wi;
			}
		}

		public IReadOnlyList<double> TintValue
		{
			get
			{
				return _tint;
			}
		}

		public static GGInputParameter FromDTO(IGGInputParameterDTO dto)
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

		private static GGInputParameter FromDTO_V1(IGGInputParameterDTO dto)
		{
			if (!(dto is GGInputParameterDTO_V1 pdto))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}
			return new GGInputParameter(pdto.GGCount, pdto.WIValue, pdto.TintValue);
		}

		public IGGInputParameterDTO ToDTO()
		{
			return new GGInputParameterDTO_V1(GGCount, WIValue, TintValue);
		}

		public IUvInputParameterDTO ToIUvParameterDTO()
		{
			return this.ToDTO() as IUvInputParameterDTO;
		}
	}
}
