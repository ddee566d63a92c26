namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Selects which caller is running calibration, QC or UV adjustment.
	/// </summary>
	public enum CalibrationUser
	{
		QC,
		UvAdjustment,
		/// <summary>
		/// The measurement screen.
		/// </summary>
		Measurement,
	}
}
