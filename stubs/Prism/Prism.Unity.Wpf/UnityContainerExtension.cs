// Stands in for Prism.Unity.UnityContainerExtension of Prism.Unity.Wpf.
using System;
using Prism.Ioc;
using Unity;

namespace Prism.Unity
{
    /// <summary>
    /// Registers and resolves through a Unity container.
    /// </summary>
    public class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        /// <summary>
        /// Wraps <paramref name="unityContainer"/>.
        /// </summary>
        public UnityContainerExtension(IUnityContainer unityContainer)
        {
            Instance = unityContainer;
        }

        /// <summary>
        /// Gets the Unity container.
        /// </summary>
        public IUnityContainer Instance { get; private set; }

        /// <inheritdoc/>
        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        /// <inheritdoc/>
        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.RegisterType(from, to);
            return this;
        }

        /// <inheritdoc/>
        public object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }
    }
}
