namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Window factory of an application plugin (<see cref="IApplicationPlugin.WindowFactory"/>).
	/// </summary>
	public interface IAppWindowFactory
	{
	}
}
