namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Window factory of a user administration plugin (<see cref="IWelrevelUserAdminPlugin.WindowFactory"/>).
	/// </summary>
	public interface IWelrevelUserAdminWindowFactory
	{
	}
}
