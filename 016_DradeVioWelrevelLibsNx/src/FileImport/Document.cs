/*
 * Reads one fixed-order record from a binary stream into a new Document: observer ids and texts,
 * three illuminant ids and texts, bank values, then four unsigned words. Integers come from
 * BinaryReader, and each text comes from MesFileData.getStringData with the caller's encode value.
 * The file version decides whether the second and third observer pairs exist. Any exception is
 * caught, reported to TheLogger.Error with its message and stack trace, and turned into null, so
 * callers must test the result.
 */
using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.IO;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
	public class Document
	{
		private int _ObserverId;

		private string _ObserverString;

		/// <summary>
		/// The second and third observer pairs stay at 0 and null when GetDocument reads a stream
		/// whose version is below 9000000.
		/// </summary>
		private int _ObserverId2;

		private string _ObserverString2;

		private int _ObserverId3;

		private string _ObserverString3;

		private int _PrimaryIlluminantId;

		private string _PrimaryIlluminantString;

		private int _SecondaryIlluminantId;

		private string _SecondaryIlluminantString;

		private int _TertiaryIlluminantId;

		private string _TertiaryIlluminantString;

		/// <summary>
		/// Read as a 4-byte int, while BankInformation after it is a single byte; because the
		/// widths differ, changing either type shifts every later field.
		/// </summary>
		private int _BankNumber;

		private byte _BankInformation;

		/// <summary>
		/// The four Dummy values are read as unsigned 4-byte words and kept as read; GetDocument
		/// does nothing else with them.
		/// </summary>
		private uint _Dummy1;

		private uint _Dummy2;

		private uint _Dummy3;

		private uint _Dummy4;

		public int ObserverId
		{
			get
			{
				return _ObserverId;
			}
			set
			{
				_ObserverId = value;
			}
		}

		public string ObserverString
		{
			get
			{
				return _ObserverString;
			}
			set
			{
				_ObserverString = value;
			}
		}

		public int ObserverId2
		{
			get
			{
				return _ObserverId2;
			}
			set
			{
				_ObserverId2 = value;
			}
		}

		public string ObserverString2
		{
			get
			{
				return _ObserverString2;
			}
			set
			{
				_ObserverString2 = value;
			}
		}

		public int ObserverId3
		{
			get
			{
				return _ObserverId3;
			}
			set
			{
				_ObserverId3 = value;
			}
		}

		public string ObserverString3
		{
			get
			{
				return _ObserverString3;
			}
			set
			{
				_ObserverString3 = value;
			}
		}

		public int PrimaryIlluminantId
		{
			get
			{
				return _PrimaryIlluminantId;
			}
			set
			{
				_PrimaryIlluminantId = value;
			}
		}

		public string PrimaryIlluminantString
		{
			get
			{
				return _PrimaryIlluminantString;
			}
			set
			{
				_PrimaryIlluminantString = value;
			}
		}

		public int SecondaryIlluminantId
		{
			get
			{
				return _SecondaryIlluminantId;
			}
			set
			{
				_SecondaryIlluminantId = value;
			}
		}

		public string SecondaryIlluminantString
		{
			get
			{
				return _SecondaryIlluminantString;
			}
			set
			{
				_SecondaryIlluminantString = value;
			}
		}

		public int TertiaryIlluminantId
		{
			get
			{
				return _TertiaryIlluminantId;
			}
			set
			{
				_TertiaryIlluminantId = value;
			}
		}

		public string TertiaryIlluminantString
		{
			get
			{
				return _TertiaryIlluminantString;
			}
			set
			{
				_TertiaryIlluminantString = value;
			}
		}

		public int BankNumber
		{
			get
			{
				return _BankNumber;
			}
			set
			{
				_BankNumber = value;
			}
		}

		public byte BankInformation
		{
			get
			{
				return _BankInformation;
			}
			set
			{
				_BankInformation = value;
			}
		}

		public uint Dummy1
		{
			get
			{
				return _Dummy1;
			}
			set
			{
				_Dummy1 = value;
			}
		}

		public uint Dummy2
		{
			get
			{
				return _Dummy2;
			}
			set
			{
				_Dummy2 = value;
			}
		}

		public uint Dummy3
		{
			get
			{
				return _Dummy3;
			}
			set
			{
				_Dummy3 = value;
			}
		}

		public uint Dummy4
		{
			get
			{
				return _Dummy4;
			}
			set
			{
				_Dummy4 = value;
			}
		}

		/// <summary>
		/// Builds a new Document rather than filling this one, so the instance it is called on
		/// keeps its own values. Fixed-width parts total 37 bytes below version 9000000 and 45
		/// bytes from that version on (two more 4-byte ids). On top of that come the bytes of four
		/// or six strings, whose size getStringData decides.
		/// </summary>
		public Document GetDocument(BinaryReader mesFileDataStream, int fileVersionNum, int encode)
		{
			Document result = null;
			string empty = string.Empty;
			string name = MethodBase.GetCurrentMethod().Name;
			try
			{
				result = new Document();
				result.ObserverId = mesFileDataStream.ReadInt32();
				result.ObserverString = MesFileData.getStringData(mesFileDataStream, encode);
				// Example: fileVersionNum 8999999 skips this block and leaves ObserverId2 and
				// ObserverId3 at 0, while 9000000 reads both extra id-and-string pairs before the
				// primary illuminant. Using the wrong version would misalign every following
				// field.
				if (fileVersionNum >= 9000000)
				{
					result.ObserverId2 = mesFileDataStream.ReadInt32();
					result.ObserverString2 = MesFileData.getStringData(mesFileDataStream, encode);
					result.ObserverId3 = mesFileDataStream.ReadInt32();
					result.ObserverString3 = MesFileData.getStringData(mesFileDataStream, encode);
				}
				result.PrimaryIlluminantId = mesFileDataStream.ReadInt32();
				result.PrimaryIlluminantString = MesFileData.getStringData(mesFileDataStream, encode);
				result.SecondaryIlluminantId = mesFileDataStream.ReadInt32();
				result.SecondaryIlluminantString = MesFileData.getStringData(mesFileDataStream, encode);
				result.TertiaryIlluminantId = mesFileDataStream.ReadInt32();
				result.TertiaryIlluminantString = MesFileData.getStringData(mesFileDataStream, encode);
				result.BankNumber = mesFileDataStream.ReadInt32();
				result.BankInformation = mesFileDataStream.ReadByte();
				result.Dummy1 = mesFileDataStream.ReadUInt32();
				result.Dummy2 = mesFileDataStream.ReadUInt32();
				result.Dummy3 = mesFileDataStream.ReadUInt32();
				result.Dummy4 = mesFileDataStream.ReadUInt32();
				return result;
			}
			catch (Exception ex)
			{
				// Builds the error text around ex.Message and ex.StackTrace; the bytes already
				// consumed are not rewound.
				empty = svIUPp2oSmEbJoULQV.C0g6cNfKm(45628);
				empty = empty + svIUPp2oSmEbJoULQV.C0g6cNfKm(45696) + ex.Message + svIUPp2oSmEbJoULQV.C0g6cNfKm(45726) + ex.StackTrace + svIUPp2oSmEbJoULQV.C0g6cNfKm(1244);
				TheLogger.Error(svIUPp2oSmEbJoULQV.C0g6cNfKm(47396) + name + empty, svIUPp2oSmEbJoULQV.C0g6cNfKm(47460), svIUPp2oSmEbJoULQV.C0g6cNfKm(47486), 217);
				result = null;
				return result;
			}
		}
	}
}
