namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Central gate for the WelrevelFeatures IDs.
	/// </summary>
	public interface IFeatureFilter
	{
		/// <summary>
		/// Callers pass a WelrevelFeatures constant.
		/// </summary>
		bool IsFeatureAvailable(int featureId);
	}
}
