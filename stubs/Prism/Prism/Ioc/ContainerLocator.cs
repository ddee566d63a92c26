// Stands in for Prism.Ioc.ContainerLocator of Prism.Core.
using System;

namespace Prism.Ioc
{
    /// <summary>
    /// Gives the application's container to code that has no other way to reach it.
    /// </summary>
    public static class ContainerLocator
    {
        private static Func<IContainerProvider> _factory;
        private static IContainerProvider _container;

        /// <summary>
        /// Gets the container, or null before the application has set it.
        /// </summary>
        public static IContainerProvider Container => _container ?? (_container = _factory?.Invoke());

        /// <summary>
        /// Sets how the container is made; it is made on first use.
        /// </summary>
        public static void SetContainerExtension(Func<IContainerProvider> factory)
        {
            _factory = factory;
            _container = null;
        }
    }
}
