/*
 * Reads two 4-byte integers, the X and Y size-change values, from a binary stream into a new
 * DrawOleObj, which derives from ObjectSection. A successful read consumes 8 bytes; on any
 * exception, the message and stack trace go to TheLogger.Error and null is returned.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleObj : ObjectSection
	{
		private int _sizeChangeInXPoint;

		private int _sizeChangeInYPoint;

		public int sizeChangeInXPoint
		{
			get
			{
				return _sizeChangeInXPoint;
			}
			set
			{
				_sizeChangeInXPoint = value;
			}
		}

		public int sizeChangeInYPoint
		{
			get
			{
				return _sizeChangeInYPoint;
			}
			set
			{
				_sizeChangeInYPoint = value;
			}
		}

		/// <summary>
		/// Only the two fields declared here are read; the method assigns no ObjectSection members
		/// on the new object.
		/// </summary>
		public DrawOleObj getDrawOleObj(BinaryReader mesFileDataStream)
		{
			DrawOleObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawOleObj();
				result.sizeChangeInXPoint = mesFileDataStream.ReadInt32();
				result.sizeChangeInYPoint = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(49212) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(49286), svIUPp2oSmEbJoULQV.C0g6cNfKm(49316), 76);
				result = null;
				return result;
			}
		}
	}
}
