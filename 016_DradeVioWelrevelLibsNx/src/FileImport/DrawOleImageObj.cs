/*
 * Reads three 4-byte flags (sample, master and image) and then an image path string from a binary
 * stream into a new DrawOleImageObj. The path is the only variable-length part; its size and text
 * decoding are left to MesFileData.getStringData with the caller's encode value. Any exception
 * produces a TheLogger.Error report and a null result.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class DrawOleImageObj
	{
		private int _sampleFlag;

		private int _masterFlag;

		private int _imageFlag;

		private string _imagePath;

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

		public int imageFlag
		{
			get
			{
				return _imageFlag;
			}
			set
			{
				_imageFlag = value;
			}
		}

		public string imagePath
		{
			get
			{
				return _imagePath;
			}
			set
			{
				_imagePath = value;
			}
		}

		public DrawOleImageObj getDrawOleImageObj(BinaryReader mesFileDataStream, int encode)
		{
			DrawOleImageObj result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new DrawOleImageObj();
				result.sampleFlag = mesFileDataStream.ReadInt32();
				result.masterFlag = mesFileDataStream.ReadInt32();
				result.imageFlag = mesFileDataStream.ReadInt32();
				// The path is read last, so the 12 flag bytes must already be consumed; if this
				// string read throws, the three flags already read are lost along with the null
				// return.
				result.imagePath = MesFileData.getStringData(mesFileDataStream, encode);
				return result;
			}
			catch (Exception ex)
			{
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(48740) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(48818), svIUPp2oSmEbJoULQV.C0g6cNfKm(48858), 95);
				result = null;
				return result;
			}
		}
	}
}
