/*
 * Names numeric error codes; each value is set explicitly, so declaration order carries no
 * meaning.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sentinel
{
	/// <summary>
	/// SentinelのEMS/Danteに対しライセンスアクセス時返却するエラーコード定義である。
	/// </summary>
	public enum EmsApplicationError: Int32
	{
		PRODUCT_EMPTY = 831,
		LICENSE_BEFORE_STARTDATE = 656,
		LICENSE_EXPIRED = 657
	}
}
