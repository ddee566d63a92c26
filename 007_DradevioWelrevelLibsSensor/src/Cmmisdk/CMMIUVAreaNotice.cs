/*
 * Defines sequential-layout structs and result codes exchanged with native UV adjustment code. The
 * ByValArray fields marshal inline, with no pointers, so each SizeConst fixes part of the native
 * layout.
 */
#pragma warning disable CS1591
using System.Runtime.InteropServices;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
	// Set Cut 400/420 nm.
	public enum CMMIUV_CutType
	{		
		/// <summary>
		/// The explicit 0 anchors the numbering, so the 420 cut follows as 1.
		/// </summary>
		UVADJTYPE_400CUT				= 0,			
		UVADJTYPE_420CUT				,
	};

	[StructLayout(LayoutKind.Sequential)]
	public struct CMMIUV_Info
	{
		/// <summary>
		/// Each of these arrays must hold 39 elements when marshaled, to fill its inline slot.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
		public double[] Coefficient;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
		public double[] Correction;	

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
		public double[] GgParam;		
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct CMMIUV_RefData
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
		public double[] Data;		
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct CMMIUV_RefDataGG
	{
		/// <summary>
		/// Five nested records of 39 doubles each, laid out inline one after another.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.Struct)]
		public CMMIUV_RefData[] Ganzref;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct CMMIUV_InfoGG
	{
	  /// <summary>
	  /// Count is laid out ahead of the two five-element arrays.
	  /// </summary>
	  public int Count;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public double[] Wi;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public double[] Tint;        
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct CMMIUV_InfoIndex
	{
		public double Value;
		public double Tolerance;
	};

	public enum CMMIUV_ResultCode
	{
		KmuvSuccess					= 0,
		/// <summary>
		/// Each code is an offset from KmuvSuccess, giving 10, 20, 25, 26 and 200.
		/// </summary>
		KmuvNonUv                   = KmuvSuccess + 10,
		KmuvErCalculation			= KmuvSuccess + 20,
		KmuvErInvalidParameter		= KmuvSuccess + 25,
		KmuvErInput					= KmuvSuccess + 26,
		KmuvEr						= KmuvSuccess + 200,
	};	
}
