/*
 * Reads one 4-byte integer color id from a binary stream into a new DrawOleCrmNObj, consuming
 * exactly 4 bytes on success. Running out of data, or any other exception, is caught: its message
 * and stack trace are passed to TheLogger.Error and null is returned, so callers must check the
 * result before use.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleCrmNObj
	{
		private int _colorId;

		public int colorId
		{
			get
			{
				return _colorId;
			}
			set
			{
				_colorId = value;
			}
		}

		public DrawOleCrmNObj getDrawOleCrmNObj(BinaryReader mesFileDataStream)
		{
			DrawOleCrmNObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawOleCrmNObj();
				result.colorId = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(48286) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(48362), svIUPp2oSmEbJoULQV.C0g6cNfKm(48400), 67);
				result = null;
				return result;
			}
		}
	}
}
