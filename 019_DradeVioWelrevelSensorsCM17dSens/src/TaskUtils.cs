using System;
using System.Threading;
using System.Threading.Tasks;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Task helpers of the remote-trigger polling.
    /// </summary>
    internal static class TaskUtils
    {
        /// <summary>
        /// Waits for the delay; cancelling the token ends the wait with a cancellation.
        /// </summary>
        internal static Task DelayAsync(TimeSpan delay, CancellationToken token)
        {
            return Task.Delay(delay, token);
        }

        /// <summary>
        /// Waits for the task; its exceptions come back as an AggregateException.
        /// </summary>
        internal static void RunSynchronous(Task task)
        {
            task.Wait();
        }
    }
}
