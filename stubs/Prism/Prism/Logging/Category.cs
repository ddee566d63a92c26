// Stands in for the Category and Priority enums of Prism.Logging in Prism.Core.
namespace Prism.Logging
{
    /// <summary>
    /// The category of a log entry.
    /// </summary>
    public enum Category
    {
        /// <summary>Debug.</summary>
        Debug,
        /// <summary>Exception.</summary>
        Exception,
        /// <summary>Informational.</summary>
        Info,
        /// <summary>Warning.</summary>
        Warn
    }

    /// <summary>
    /// The priority of a log entry.
    /// </summary>
    public enum Priority
    {
        /// <summary>No priority.</summary>
        None = 0,
        /// <summary>High.</summary>
        High = 1,
        /// <summary>Medium.</summary>
        Medium,
        /// <summary>Low.</summary>
        Low
    }
}
