/*
 * Base contract for plugins: numeric ID, name, availability and a write-only license service.
 */
namespace DradeVio.Welrevel.Libs.Runtime
{
	public interface IPlugin
	{
		int PluginId { get; }
		string PluginName { get; }
		bool Available { get; }
		ILicenseService LicenceService { set; }
	}
}
