/*
 * Declares a packed capability record, with no padding between fields: a type, a size and an
 * inline list of 100 ints.
 */
#pragma warning disable CS1591

using System.Runtime.InteropServices;

namespace Dradevio.CMMISDK.API
{
	// Structure to indicate device information.
	//
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CMMISDK_Capability
	{
		public int cap_type;
		public int cap_size;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
		public int[] list;
	}
}
