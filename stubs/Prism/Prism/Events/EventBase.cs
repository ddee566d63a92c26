// Stands in for Prism.Events of Prism.Core: parts import the namespace but call nothing in it.
namespace Prism.Events
{
    /// <summary>
    /// Base of Prism's events.
    /// </summary>
    public abstract class EventBase
    {
    }
}
