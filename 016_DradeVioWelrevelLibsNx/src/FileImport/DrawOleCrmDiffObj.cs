/*
 * Reads five consecutive 4-byte integers from a binary stream into a new DrawOleCrmDiffObj: multi
 * mode, illuminant number, secondary and tertiary illuminant, then layout master center. Its first
 * four fields match the DrawOleCrmObj layout, and layoutMasterCenter is a fifth, so a successful
 * read consumes 20 bytes rather than 16. On any exception, the message and stack trace go to
 * TheLogger.Error and null is returned.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleCrmDiffObj
	{
		private int _multiMode;

		private int _illuminantNo;

		private int _secondaryIlluminant;

		private int _tertiaryIlluminant;

		private int _layoutMasterCenter;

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

		public int layoutMasterCenter
		{
			get
			{
				return _layoutMasterCenter;
			}
			set
			{
				_layoutMasterCenter = value;
			}
		}

		public DrawOleCrmDiffObj getDrawOleCrmDiffObj(BinaryReader mesFileDataStream)
		{
			DrawOleCrmDiffObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				// The assignment order here is the byte order in the stream; reordering these
				// lines would silently swap values rather than fail.
				result = new DrawOleCrmDiffObj();
				result.multiMode = mesFileDataStream.ReadInt32();
				result.illuminantNo = mesFileDataStream.ReadInt32();
				result.secondaryIlluminant = mesFileDataStream.ReadInt32();
				result.tertiaryIlluminant = mesFileDataStream.ReadInt32();
				result.layoutMasterCenter = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(48038) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(48120), svIUPp2oSmEbJoULQV.C0g6cNfKm(48164), 103);
				result = null;
				return result;
			}
		}
	}
}
