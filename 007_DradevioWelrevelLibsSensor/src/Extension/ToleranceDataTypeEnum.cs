#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
	/// <summary>
	/// Tolerance type【Patch difference】
	/// </summary>
	public enum ToleranceDataTypeEnum
	{
        /// <summary>
        /// Implicit values from 0; the order is part of the stored value.
        /// </summary>
        Normal,         // Radius
        UpperLower,     // Upper and lower limit values
		Elliptical      // Elliptic
	}
}
