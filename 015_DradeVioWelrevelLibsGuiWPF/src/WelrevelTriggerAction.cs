using Microsoft.Xaml.Behaviors;
using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base of the actions that answer an interaction request: attached in XAML to an event
    /// trigger on the request's <c>Raised</c>, so <see cref="TriggerAction.Invoke"/> gets the
    /// request's <see cref="DradeVio.Welrevel.Libs.Infrastructure.WelrevelInteractionArgs"/>.
    /// </summary>
    /// <typeparam name="T">The type of the object the action is attached to.</typeparam>
    public abstract class WelrevelTriggerAction<T> : TriggerAction<T>
        where T : DependencyObject
    {
    }
}
