/*
 * Reads a single 4-byte integer, the illuminant number, from a binary stream into a new
 * DrawOleCrm2Obj. A successful read consumes exactly 4 bytes; on any exception, the message and
 * stack trace are passed to TheLogger.Error and null comes back instead of an object.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleCrm2Obj
	{
		private int _illuminantNumber;

		public int illuminantNumber
		{
			get
			{
				return _illuminantNumber;
			}
			set
			{
				_illuminantNumber = value;
			}
		}

		public DrawOleCrm2Obj getDrawOleCrm2Obj(BinaryReader mesFileDataStream)
		{
			DrawOleCrm2Obj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawOleCrm2Obj();
				result.illuminantNumber = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(47808) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(47884), svIUPp2oSmEbJoULQV.C0g6cNfKm(47922), 67);
				result = null;
				return result;
			}
		}
	}
}
