/*
 * Declares OpenDialog returning a string, the same shape as IOpenFileDialog.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public interface ISaveFileDialog
    {
        string OpenDialog();
    }
}
