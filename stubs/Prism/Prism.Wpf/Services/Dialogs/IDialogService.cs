// Stands in for Prism.Services.Dialogs.IDialogService of Prism.Wpf; the parts import the namespace but call none of its members.
namespace Prism.Services.Dialogs
{
    /// <summary>
    /// Shows dialogs.
    /// </summary>
    public interface IDialogService
    {
    }
}
