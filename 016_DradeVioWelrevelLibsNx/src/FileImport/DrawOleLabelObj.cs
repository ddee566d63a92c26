/*
 * Reads six consecutive 4-byte integers into a new DrawOleLabelObj: the format, sample, master and
 * information flags, then the information number, then the fit list flag. A successful read
 * consumes 24 bytes and leaves the stream just past fitListFlag. Exceptions, including running out
 * of data partway, are caught and sent to TheLogger.Error with message and stack trace, and null
 * is returned.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleLabelObj
	{
		private int _formatFlag;

		private int _sampleFlag;

		private int _masterFlag;

		private int _informationFlag;

		private int _informationUumber;

		private int _fitListFlag;

		public int formatFlag
		{
			get
			{
				return _formatFlag;
			}
			set
			{
				_formatFlag = value;
			}
		}

		public int sampleFlag
		{
			get
			{
				return _sampleFlag;
			}
			set
			{
				_sampleFlag = value;
			}
		}

		public int masterFlag
		{
			get
			{
				return _masterFlag;
			}
			set
			{
				_masterFlag = value;
			}
		}

		public int informationFlag
		{
			get
			{
				return _informationFlag;
			}
			set
			{
				_informationFlag = value;
			}
		}

		public int informationUumber
		{
			get
			{
				return _informationUumber;
			}
			set
			{
				_informationUumber = value;
			}
		}

		public int fitListFlag
		{
			get
			{
				return _fitListFlag;
			}
			set
			{
				_fitListFlag = value;
			}
		}

		public DrawOleLabelObj getDrawOleLabelObj(BinaryReader mesFileDataStream)
		{
			DrawOleLabelObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				// The assignment order mirrors the stream layout. Here sampleFlag and masterFlag
				// sit at byte offsets 4 and 8, whereas DrawOleImageObj has them at 0 and 4, so the
				// two readers are not interchangeable.
				result = new DrawOleLabelObj();
				result.formatFlag = mesFileDataStream.ReadInt32();
				result.sampleFlag = mesFileDataStream.ReadInt32();
				result.masterFlag = mesFileDataStream.ReadInt32();
				result.informationFlag = mesFileDataStream.ReadInt32();
				result.informationUumber = mesFileDataStream.ReadInt32();
				result.fitListFlag = mesFileDataStream.ReadInt32();
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(48976) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(49054), svIUPp2oSmEbJoULQV.C0g6cNfKm(49094), 112);
				result = null;
				return result;
			}
		}
	}
}
