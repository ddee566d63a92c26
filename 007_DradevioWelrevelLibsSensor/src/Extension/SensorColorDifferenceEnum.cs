#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
	/// <summary>
	/// Color difference formula for Process Tolerance
	/// </summary>
	public enum SensorColorDifferenceEnum
	{
        /// <summary>
        /// -1 marks undefined so that 0 stays DE1976.
        /// </summary>
        NONE = -1,                   // Undefined
		DE1976 = 0,                  // DE (1976)
		CMC = 1,                     // CMC (1:c) : To set both l and c at 1
		DE1994 = 2,                  // DE (1994)
		DE2000 = 3,                  // DE (2000)
		DEH = 4,                     // DEH
		DEP = 5,                     // DEP (DIN6175)
		DEC = 6,                     // DEC (DIN6175)
        DE99o = 7,                   // DE 99 with OB
        /// <summary>
        /// Values 8 and 9 repeat the CMC and DE1994 formulas as separate codes.
        /// </summary>
        CMC_Disabled = 8,            // CMC even if disabled
        DE1994_Disabled = 9,         // DE (1994) even if disabled
    }
}
