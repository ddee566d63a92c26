// Stands in for Prism.Logging.ILoggerFacade of Prism.Core; the parts import the namespace but call none of its members (they log through 006's TheLogger).
namespace Prism.Logging
{
    /// <summary>
    /// Writes log entries.
    /// </summary>
    public interface ILoggerFacade
    {
    }
}
