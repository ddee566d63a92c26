/*
 * Enumerates activation states, stored as 32-bit integers.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sentinel
{
	public enum ActivationDisableReason: Int32
	{
		/// <summary>
		/// Zero, so a default-initialized value of this type reads as ENABLE.
		/// </summary>
		ENABLE,
		DUPLICATION,
		DOUBLEFREESMP,
		ALIGINMENT,
		DOWNGRADE,
		ONLYUPDATELICENSE,
		OTHER
	}
}
