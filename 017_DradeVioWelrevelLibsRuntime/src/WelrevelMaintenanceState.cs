namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Maintenance contract state, independent of the product tier in WelrevelProductState.
	/// </summary>
	public enum WelrevelMaintenanceState
	{
		/// <summary>
		/// メンテナンス契約中
		/// </summary>
		Valid, 

		/// <summary>
		/// メンテナンス契約切れ
		/// </summary>
		Expired, 

		/// <summary>
		/// 無償
		/// </summary>
		Uncontracted
	}
}
