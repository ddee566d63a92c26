using System.Diagnostics;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// The assembly, class and method of the code that reads these properties, for the log.
    /// </summary>
    internal static class ReflectionInfo
    {
        internal static string CurrentAssemblyName => new StackFrame(1).GetMethod()?.DeclaringType?.Assembly.GetName().Name ?? string.Empty;

        internal static string CurrentClassName => new StackFrame(1).GetMethod()?.DeclaringType?.Name ?? string.Empty;

        internal static string CurrentMethodName => new StackFrame(1).GetMethod()?.Name ?? string.Empty;
    }
}
