#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Judge condition【Judge method】
    /// </summary>
    public enum ToleranceJudgeMethodEnum
	{
		/// <summary>
		/// Only Elliptical is set explicitly; None comes last, with value 4.
		/// </summary>
		Elliptical = 0,
		Box,
		DeltaE,
		BoxAndDeltaE,
        None,
	}
}
