// Stands in for the logging aspect behind [LoggerService.Log]; with no weaver here it logs nothing when a method runs.
using System;

namespace DradeVio.Welrevel.Libs.Core.LoggerService
{
    /// <summary>
    /// How much a logged method writes.
    /// </summary>
    internal enum LogoutputOption
    {
        Trace,
    }

    /// <summary>
    /// Marks a method whose calls are logged at the given output option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class LogAttribute : Attribute
    {
        public LogAttribute(LogoutputOption option)
        {
            Option = option;
        }

        public LogoutputOption Option { get; }
    }
}
