/*
 * Wraps a whole-number wavelength in nanometres. Implicit conversions to and from int let it mix
 * with plain integers. Ordering and equality compare the nanometre value, and DTO round trips
 * support version 1 only.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
	public struct Wavelength : IComparable<Wavelength>, IEquatable<Wavelength>
	{
		private int _nm;

		public Wavelength(int nm)
		{
			_nm = nm;
		}

		public static implicit operator Wavelength(int w)
		{
			return new Wavelength(w);
		}

		public static implicit operator int(Wavelength w)
		{
			return w._nm;
		}

		public static explicit operator double(Wavelength w)
		{
			return w._nm;
		}

		public int Value_nm
		{
			get
			{
				return _nm;
			}
			set
			{
				_nm = value;
			}
		}

		/// <summary>
		/// Only positive values count, so a default-constructed Wavelength, with 0, is not valid.
		/// </summary>
		public bool Valid
		{
			get
			{
				return _nm > 0;
			}
		}

		/// <summary>
		/// Null input or any version other than 1 throws InvalidReadDataApplicationException.
		/// </summary>
		public static Wavelength FromDTO(IWavelengthDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.HdoXmlReadingFailed, "");
			}
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto);
			}
			throw new InvalidReadDataApplicationException(Resources.HdoXmlReadingFailed, "");
		}

		private static Wavelength FromDTO_V1(IWavelengthDTO dto)
		{
			WavelengthDTO_V1 dtoV = dto as WavelengthDTO_V1;
			if (!(dto is WavelengthDTO_V1))
			{
				throw new InvalidReadDataApplicationException("WavelengthDTO_V1 is null.", "");
			}
			return new Wavelength(dtoV.Value_nm);
		}

		public IWavelengthDTO ToDTO()
		{
			return new WavelengthDTO_V1(_nm);
		}

		public int CompareTo(Wavelength other)
		{
			return Value_nm.CompareTo(other.Value_nm);
		}

		/// <summary>
		/// Equal exactly when CompareTo reports 0, that is when both nanometre values match.
		/// </summary>
		public bool Equals(Wavelength other)
		{
			return CompareTo(other) == 0;
		}

		/// <summary>
		/// Formats the raw integer through the shared TheGlobalization instance.
		/// </summary>
		public string DispString()
		{
			return TheGlobalization.Default.Format(_nm);
		}
	}
}
