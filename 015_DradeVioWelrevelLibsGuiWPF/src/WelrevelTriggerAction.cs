using System.Windows;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base of the actions that answer an interaction request: <see cref="Invoke"/> gets the
    /// request's <see cref="DradeVio.Welrevel.Libs.Infrastructure.WelrevelInteractionArgs"/>.
    /// </summary>
    /// <typeparam name="T">The type of the object the action is attached to.</typeparam>
    public abstract class WelrevelTriggerAction<T> : DependencyObject
        where T : DependencyObject
    {
        /// <summary>
        /// Runs the action.
        /// </summary>
        /// <param name="parameter">The interaction arguments.</param>
        protected abstract void Invoke(object parameter);
    }
}
