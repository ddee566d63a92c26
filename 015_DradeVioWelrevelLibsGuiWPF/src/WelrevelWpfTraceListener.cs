using System.Diagnostics;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Writes WPF's trace output (binding errors and the like) to the application log.
    /// </summary>
    public class WelrevelWpfTraceListener : TraceListener
    {
        /// <summary>
        /// Forwards WPF's data binding trace at <paramref name="level"/> and above to the log.
        /// </summary>
        public static void Initialize(SourceLevels level)
        {
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Listeners.Add(new WelrevelWpfTraceListener());
            PresentationTraceSources.DataBindingSource.Switch.Level = level;
        }

        /// <inheritdoc/>
        public override void Write(string message)
        {
            TheLogger.Warning(message);
        }

        /// <inheritdoc/>
        public override void WriteLine(string message)
        {
            TheLogger.Warning(message);
        }
    }
}
