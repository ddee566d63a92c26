// Stands in for the [InjectInterceptors] class marker that the weaver reads (019's CM17dDataBuilder carries it); without Fody's weaving it does nothing.
using System;

namespace MethodDecorator.Fody.Interfaces
{
    /// <summary>
    /// Marks a class whose methods the weaver wraps with interceptors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InjectInterceptorsAttribute : Attribute
    {
    }
}
