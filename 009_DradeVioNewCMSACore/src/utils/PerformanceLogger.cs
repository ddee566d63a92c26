/*
 * Times named sections. Start stores a running stopwatch under a name; End stops it, logs the
 * elapsed milliseconds and removes the entry; Reset drops every pending timer without logging.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Diagnostics;
namespace DradeVio.NewCMSA.Core.utils
{

    public static class PerformanceLogger
    {
        private static Dictionary<string, Stopwatch> _watches = new Dictionary<string, Stopwatch>();

        public static void Start(string methodName)
        {
            var watch = new Stopwatch();
            watch.Start();
            // Starting a name that is already running replaces its stopwatch, so timing restarts
            // from this call.
            _watches[methodName] = watch;
        }

        public static void End(string methodName)
        {
            // End for a name that was never started, or was already ended, does nothing.
            if (_watches.TryGetValue(methodName, out var watch))
            {
                watch.Stop();
                var span = watch.Elapsed;
                TheLogger.Info($"{methodName} 処理時間: {span.TotalMilliseconds}ms");
                _watches.Remove(methodName);
            }
        }

        public static void Reset()
        {
            _watches.Clear();
        }
    }
}
