/*
 * Reads four consecutive 4-byte integers (multi mode, illuminant number, secondary illuminant and
 * tertiary illuminant) from a binary stream into a new DrawOleCrmObj. A successful read consumes
 * 16 bytes; DrawOleCrmDiffObj reads the same four values plus one more. Exceptions are caught,
 * reported to TheLogger.Error with message and stack trace, and turned into a null result.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleCrmObj
	{
		private int _multiMode;

		private int _illuminantNo;

		private int _secondaryIlluminant;

		private int _tertiaryIlluminant;

		public int multiMode
		{
			get
			{
				return _multiMode;
			}
			set
			{
				_multiMode = value;
			}
		}

		public int illuminantNo
		{
			get
			{
				return _illuminantNo;
			}
			set
			{
				_illuminantNo = value;
			}
		}

		public int secondaryIlluminant
		{
			get
			{
				return _secondaryIlluminant;
			}
			set
			{
				_secondaryIlluminant = value;
			}
		}

		public int tertiaryIlluminant
		{
			get
			{
				return _tertiaryIlluminant;
			}
			set
			{
				_tertiaryIlluminant = value;
			}
		}

		/// <summary>
		/// The receiver is only used to reach this method; its own fields are neither read nor
		/// changed, and the caller gets the new object.
		/// </summary>
		public DrawOleCrmObj getDrawOleCrmObj(BinaryReader mesFileDataStream)
		{
			DrawOleCrmObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawOleCrmObj();
				result.multiMode = mesFileDataStream.ReadInt32();
				result.illuminantNo = mesFileDataStream.ReadInt32();
				result.secondaryIlluminant = mesFileDataStream.ReadInt32();
				result.tertiaryIlluminant = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(48516) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(48590), svIUPp2oSmEbJoULQV.C0g6cNfKm(48626), 94);
				result = null;
				return result;
			}
		}
	}
}
