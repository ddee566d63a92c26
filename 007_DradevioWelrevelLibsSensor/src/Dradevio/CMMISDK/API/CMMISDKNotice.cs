#pragma warning disable CS1591

using System.Runtime.InteropServices;

namespace Dradevio.CMMISDK.API
{
	// Structure that indicates device information.
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_DeviceInfo
	{
		/// <summary>
		/// Pack = 1 removes padding, so the native side must use the same byte packing; four ints
		/// hold the address parts.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] IpAddress;

		public int SerialNo;

		/// <summary>
		/// Fixed 32-byte buffer; any text must fit inside it.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] InstrumentName;
	}

	// Structure that indicates date information.
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_DateTime
	{
		/// <summary>
		/// Plain integer fields marshaled in declaration order; do not reorder them.
		/// </summary>
		public int year;
		public int month;
		public int day;
		public int hour;
		public int minute;
		public int second;
	}

	// The address information structure in the ad hock.
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_AdHocInfo
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] IpAddress;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public int[] SubnetMask;

		public int SecurityType;

		/// <summary>
		/// Fixed 64-byte buffer, marshaled inline.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] PassKey;
	}

	// The Bluetooth information structure.
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_BluetoothInfo
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
		public byte[] addr;     // Bluetooth Address(MAC ADDR) : nul terminate

		/// <summary>
		/// The 9 bytes include the terminating null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
		public byte[] pin;      // PIN code : nul terminate
	}

	// Maintenance mode password structure
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_AdminPass
	{
		/// <summary>
		/// Fixed 8 bytes, with no terminator room stated.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] password;
	}

	//
	// Utility billing information Structure
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_Count
	{
		/// <summary>
		/// 40 counters each; uint, so values never go negative.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
		public uint[] sample;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
		public uint[] reference;
	}

	// Measurement data Structure
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_Data
	{
		/// <summary>
		/// 39 doubles, the same length as the UV structures' arrays.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
		public double[] data;
	}

	// Measurement data Structure(Float)
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_Data32
	{
		/// <summary>
		/// Single-precision form of the data structure; the layout differs, so the two are not
		/// interchangeable in native calls.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
		public float[] data;
	}

	// Color condition
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_ColorCond
	{
		/// <summary>
		/// Integer codes passed to native code, not the managed enums directly.
		/// </summary>
		public int obs;         
		public int ill;         
		public int colorSpace;
	}

	// Emission condition
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_CondSMC
	{
		/// <summary>
		/// With Pack = 1 the double sits right after the int, with no alignment padding.
		/// </summary>
		public int enable;      // 0:disable, 1:enable
		public double threshold;  // threshold to stop light emission
		public int times;       // threshold of number of input 
	}

	// ISP(~G3) Ad hoc connection information (extended version)
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_AdHocInfoPlus
	{
		/// <summary>
		/// Channels are limited to 1-14.
		/// </summary>
		public int OperationCh;     // Operation Channel (1-14) [int]
		public int BeaconInterval;  // Beacon Interval [int]
		public int DtimPeriod;      // DTIM cycle [int]
		public int HighThroughputCapa;  // Ap HighThroughput Capability [int]
		/// <summary>
		/// 33 bytes allow 32 UTF-8 bytes plus the null terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
		public byte[] Ssid;         // SSID[UTF-8 null terminated]
	}
}
