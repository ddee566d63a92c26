// Stands in for ModuleBaseLight's [LogOperation] attribute; without its weaver it logs nothing.
using System;

namespace ModuleBaseLight
{
    /// <summary>The level an operation is logged at.</summary>
    public enum LogType
    {
        Debug
    }

    /// <summary>Which of the inherited log settings the attribute overrides.</summary>
    public enum LogOverride
    {
        All
    }
}

namespace ModuleBaseLight.LOGGING
{
    /// <summary>Marks a method whose calls the weaver logs at the given level.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class)]
    public class LogOperationAttribute : Attribute
    {
        public LogOperationAttribute(LogType logType)
        {
            LogType = logType;
        }

        public LogType LogType { get; }

        public LogOverride LogOverride { get; set; }
    }
}
