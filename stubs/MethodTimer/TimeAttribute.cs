// Stands in for the [Time] attribute of MethodTimer.Fody; without Fody's weaving it times nothing.
using System;

namespace MethodTimer
{
    /// <summary>
    /// Marks a method, constructor, class or assembly whose methods the weaver times.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor)]
    public class TimeAttribute : Attribute
    {
    }
}
