using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Answers a message window request: shows the message window that
    /// <see cref="MessageWindowFactory"/> makes for it, puts the pressed button in the request and
    /// calls the request's callback.
    /// </summary>
    public class MessageWindowAction : WelrevelTriggerAction<DependencyObject>
    {
        protected override void Invoke(object parameter)
        {
            if (parameter is WelrevelInteractionArgs args && args.Request is MessageWindowRequest request)
            {
                MessageWindow window = MessageWindowFactory.CreateMessageWindow(args);
                window.Title = request.WindowTitle;
                window.Owner = Application.Current.MainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.ShowDialog();
                request.ButtonResult = window.PressedButton;
                args.Callback?.Invoke();
            }
        }
    }
}
