// Stands in for Prism.Unity.PrismApplication of Prism.Unity.Wpf.
using System.Windows;
using Prism.Ioc;
using Unity;

namespace Prism.Unity
{
    /// <summary>
    /// A WPF application whose types are registered in a Unity container on start-up.
    /// </summary>
    public abstract class PrismApplication : Application
    {
        /// <summary>
        /// Gets the container, once start-up has created it.
        /// </summary>
        public IContainerProvider Container { get; private set; }

        /// <summary>
        /// Raises Startup, then creates the container, lets the application register its types,
        /// and shows the shell if <see cref="CreateShell"/> returns one.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var containerExtension = new UnityContainerExtension(new UnityContainer());
            containerExtension.RegisterInstance(typeof(IContainerProvider), containerExtension);
            Container = containerExtension;
            ContainerLocator.SetContainerExtension(() => containerExtension);
            RegisterTypes(containerExtension);

            Window shell = CreateShell();
            if (shell != null)
            {
                MainWindow = shell;
                shell.Show();
            }
        }

        /// <summary>
        /// Registers the application's types.
        /// </summary>
        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        /// <summary>
        /// Creates the main window, or returns null when the application shows its own.
        /// </summary>
        protected abstract Window CreateShell();
    }
}
