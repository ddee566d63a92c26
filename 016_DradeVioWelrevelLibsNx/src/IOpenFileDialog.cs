/*
 * Declares one method, OpenDialog, which returns a string result.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IOpenFileDialog
    {
        string OpenDialog();
    }
}
