/*
 * Reads two consecutive 4-byte integers, allData then fitRect, from a binary stream into a new
 * DrawDataList, the type DataListGraph holds. On any exception, the message and stack trace go to
 * TheLogger.Error and null is returned, leaving the stream wherever the failed read stopped.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawDataList
	{
		private int _allData;

		private int _fitRect;

		public int allData
		{
			get
			{
				return _allData;
			}
			set
			{
				_allData = value;
			}
		}

		public int fitRect
		{
			get
			{
				return _fitRect;
			}
			set
			{
				_fitRect = value;
			}
		}

		/// <summary>
		/// Consumes exactly 8 bytes on success; the returned object is new and the receiver is
		/// unchanged.
		/// </summary>
		public DrawDataList getDrawDataList(BinaryReader mesFileDataStream)
		{
			DrawDataList result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawDataList();
				result.allData = mesFileDataStream.ReadInt32();
				result.fitRect = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(47590) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(47662), svIUPp2oSmEbJoULQV.C0g6cNfKm(47696), 76);
				result = null;
				return result;
			}
		}
	}
}
