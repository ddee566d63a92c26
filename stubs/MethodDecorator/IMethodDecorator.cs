// Stands in for MethodDecorator.Fody.Interfaces.IMethodDecorator of MethodDecorator.Fody; without Fody's weaving nothing calls it.
using System;
using System.Reflection;

namespace MethodDecorator.Fody.Interfaces
{
    /// <summary>
    /// An attribute whose members the weaver calls around each decorated method.
    /// </summary>
    public interface IMethodDecorator
    {
        /// <summary>Called first, with the instance, the method and its arguments.</summary>
        void Init(object instance, MethodBase method, object[] args);

        /// <summary>Called before the method body.</summary>
        void OnEntry();

        /// <summary>Called after the method body returns.</summary>
        void OnExit();

        /// <summary>Called when the method body throws.</summary>
        void OnException(Exception exception);
    }
}
