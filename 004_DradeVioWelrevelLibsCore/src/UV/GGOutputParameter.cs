/*
 * Stores fitted values D, P, Q, C, m, n, k and dWdS plus Phi and BW, and moves them to and from a
 * version-1 DTO or a seven-value array. Fields are set only in the constructors, so an instance
 * never changes after it is built.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
	public class GGOutputParameter : IGGOutputParameter
	{
		private readonly double _d;
		private readonly double _p;
		private readonly double _q;
		private readonly double _c;
		private readonly double _m;
		private readonly double _n;
		private readonly double _k;
		private readonly double _phi;
		private readonly double _bw;
		private readonly double _dWdS;

		/// <summary>
		/// Without D this overload sets D to 1.0; like the eight-argument one, it always fixes Phi
		/// at 15 and BW at 0.0008.
		/// </summary>
		public GGOutputParameter(double P, double Q, double C, double m, double n, double k, double dWdS)
		{
			_p = P;
			_q = Q;
			_c = C;
			_m = m;
			_n = n;
			_k = k;
			_dWdS = dWdS;

			_d = 1.0d;
			_phi = 15.0d;
			_bw = 0.0008f;
		}

		public GGOutputParameter(double D, double P, double Q, double C, double m, double n, double k,double dWdS)
		{
			_d = D;
			_p = P;
			_q = Q;
			_c = C;
			_m = m;
			_n = n;
			_k = k;
			_dWdS = dWdS;

			_phi = 15.0d;
			_bw = 0.0008f;
		}

		/// <summary>
		/// Unlike the other constructors, this one copies Phi and BW from the source.
		/// </summary>
		public GGOutputParameter(GGOutputParameter param)
		{
			_d = param.D;
			_p = param.P;
			_q = param.Q;
			_c = param.C;
			_m = param.m;
			_n = param.n;
			_k = param.k;
			_dWdS = param.dWdS;

			_phi = param.Phi;
			_bw = param.BW;
		}

		public double D
		{
			get
			{
				return _d;
			}
		}

		public double P
		{
			get
			{
				return _p;
			}
		}

		public double Q
		{
			get
			{
				return _q;
			}
		}

		public double C
		{
			get
			{
				return _c;
			}
		}

		public double m
		{
			get
			{
				return _m;
			}
		}

		public double n
		{
			get
			{
				return _n;
			}
		}

		public double k
		{
			get
			{
				return _k;
			}
		}

		public double Phi
		{
			get
			{
				return _phi;
			}
		}

		public double BW
		{
			get
			{
				return _bw;
			}
		}

		public double dWdS
		{
			get
			{
				return _dWdS;
			}
		}

		public static GGOutputParameter FromDTO(GGOutputParameterDTO dto)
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
		/// Phi and BW are written by ToDTO but not read here, so a loaded object takes the
		/// constructor's fixed 15 and 0.0008.
		/// </summary>
		private static GGOutputParameter FromDTO_V1(GGOutputParameterDTO dto)
		{
			if (!(dto is GGOutputParameterDTO_V1 pdto))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}
			return new GGOutputParameter(pdto.D, pdto.P, pdto.Q, pdto.C, pdto.m, pdto.n, pdto.k,pdto.dWdS);
		}

		/// <summary>
		/// The order is P, Q, C, m, n, k, dWdS; D, Phi and BW are left out.
		/// </summary>
		public double[] GetArrayForCMMISDK()
		{
			return new double[7] { P, Q, C, m, n, k, dWdS };
		}

		public GGOutputParameterDTO ToDTO()
		{
			return new GGOutputParameterDTO_V1(D, P, Q, C, m, n, k, Phi, BW, dWdS);
		}

		/// <summary>
		/// The as cast yields null if the DTO type does not implement the interface.
		/// </summary>
		public IGGOutputParameterDTO ToIGGOutputParameterDTO()
		{
			return this.ToDTO() as IGGOutputParameterDTO;
		}
	}
}
