/*
 * Lists the product license tiers reported by ILicenseService.ProductState.
 */
namespace DradeVio.Welrevel.Libs.Runtime
{
	public enum WelrevelProductState
	{
		Pro,
		Lite,
		Trial,
		TrialExpired,
		Viewer,
		Invalid
	}
}
