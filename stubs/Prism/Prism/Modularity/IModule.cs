// Stands in for Prism.Modularity.IModule of Prism.Core.
using Prism.Ioc;

namespace Prism.Modularity
{
    /// <summary>
    /// A module that registers its types and initializes itself.
    /// </summary>
    public interface IModule
    {
        /// <summary>Registers the module's types.</summary>
        void RegisterTypes(IContainerRegistry containerRegistry);

        /// <summary>Called once the module's types are registered.</summary>
        void OnInitialized(IContainerProvider containerProvider);
    }
}
