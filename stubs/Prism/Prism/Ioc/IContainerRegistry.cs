// Stands in for Prism.Ioc.IContainerRegistry, IContainerProvider and their generic extensions of Prism.Core.
using System;

namespace Prism.Ioc
{
    /// <summary>
    /// Registers types and instances in the container.
    /// </summary>
    public interface IContainerRegistry
    {
        /// <summary>Registers <paramref name="instance"/> as the single instance of <paramref name="type"/>.</summary>
        IContainerRegistry RegisterInstance(Type type, object instance);

        /// <summary>Registers <paramref name="to"/> as the type created for <paramref name="from"/>.</summary>
        IContainerRegistry Register(Type from, Type to);
    }

    /// <summary>
    /// Resolves types from the container.
    /// </summary>
    public interface IContainerProvider
    {
        /// <summary>Resolves an instance of <paramref name="type"/>.</summary>
        object Resolve(Type type);
    }

    /// <summary>
    /// Generic forms of the <see cref="IContainerRegistry"/> members.
    /// </summary>
    public static class IContainerRegistryExtensions
    {
        /// <summary>Registers <paramref name="instance"/> as the single instance of <typeparamref name="TInterface"/>.</summary>
        public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry containerRegistry, TInterface instance)
        {
            return containerRegistry.RegisterInstance(typeof(TInterface), instance);
        }

        /// <summary>Registers <typeparamref name="TTo"/> as the type created for <typeparamref name="TFrom"/>.</summary>
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
        {
            return containerRegistry.Register(typeof(TFrom), typeof(TTo));
        }
    }
}
