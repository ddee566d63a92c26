/*
 * Declares the return codes, color-space selectors and fixed-layout structs exchanged with a
 * native library. Fields without an access modifier are private, so those structs carry native
 * bytes but cannot be read by name from managed code.
 */
using System.Runtime.InteropServices;

namespace DradeVio.CLSDK.API
{
	public enum ReturnCd : int
	{
		Success = 0,
		ErHandleNull = 10,
		ErOpendevice = 13,
	};

	public enum CL_COLORSPACE : int
	{
		CL_COLORSPACE_EVXY = 0,
		CL_COLORSPACE_EVUV = 1,
		CL_COLORSPACE_EVTCPJISDUV = 2,
		CL_COLORSPACE_EVTCPDUV = 3,
		CL_COLORSPACE_EVDWPE = 4,
		CL_COLORSPACE_XYZ = 5,
		CL_COLORSPACE_RENDERING = 6,
		CL_COLORSPACE_PW = 7,
		CL_COLORSPACE_SPC = 8,
		CL_COLORSPACE_SCOTOPIC = 9,
	};

	public struct VERSION
	{
		uint Major;
		uint Minor;
		uint Free;
	}

	public struct CL_PRODUCT_CODE
	{
		sbyte Product;
		sbyte Product1;
		sbyte Product2;
		sbyte Product3;
	}

	public struct CL_FACTORY_CODE
	{
		sbyte Factoy;
	}

	public struct CL_SERIAL_CODE
	{
		public uint Serial;
	}

	public struct CL_VARIATION_CODE
	{
		uint Variation;
	}

	public struct CL_DATETIME
	{
		uint Year;
		uint Month;
		uint Day;
		uint Hour;
		uint Minute;
		uint Second;
	}

	/// <summary>
	/// Offsets are set by hand: FactoryDate's six uints span bytes 60 to 83, so Variation starts at
	/// 84 and the struct ends at 88.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct CL_DEVID
	{
		[FieldOffset(0)] public CL_PRODUCT_CODE Product;
		[FieldOffset(4)] public CL_FACTORY_CODE Factory;
		[FieldOffset(8)] public CL_SERIAL_CODE Serial;
		[FieldOffset(12)] public VERSION Firmware;
		[FieldOffset(60)] public CL_DATETIME FactoryDate;
		[FieldOffset(84)] public CL_VARIATION_CODE Variation;
	}

	/// <summary>
	/// All members sit at offset 0, so the struct acts as a union sized by its largest member, the
	/// 1684-byte spectral block of 421 floats, and writing any view overwrites the others.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct CL_MEASDATA
	{
		[FieldOffset(0)] public CL_EvxyDATA Evxy;
		[FieldOffset(0)] public CL_EvuvDATA Evuv;
		[FieldOffset(0)] public CL_EvTduvDATA EvTduv;
		[FieldOffset(0)] public CL_EvMWPeDATA EvMWPe;
		[FieldOffset(0)] public CL_XYZDATA XYZ;
		[FieldOffset(0)] public CL_RaDATA Ra;
		[FieldOffset(0)] public CL_PWHWDATA PwHw;
		[FieldOffset(0)] public CL_SPCDATA Spc;
	}

	unsafe public struct CL_RaDATA
	{
		fixed float Data[16];
	}

	unsafe public struct CL_SPCDATA
	{
		public fixed float Data[421];
	}
}
