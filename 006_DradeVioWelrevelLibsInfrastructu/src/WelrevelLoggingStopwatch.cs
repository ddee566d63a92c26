/*
 * Measures the time between construction and Dispose and writes it as one log line through
 * TheLogger, at the level chosen when the object is made. The clock starts in the constructor, so
 * the object is meant to wrap the timed work in a using block. There is no finalizer, so the time
 * is logged only when Dispose() is called explicitly.
 */
using System;
using System.Diagnostics;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Process time measurement class
    /// </summary>
    public class WelrevelLoggingStopwatch : IDisposable
    {
        /// <summary>
        /// measurement time tool
        /// </summary>
        private Stopwatch _stopwatch;

        /// <summary>
        /// logging level
        /// </summary>
        private LogLevel _loglevel;

        /// <summary>
        /// message body
        /// </summary>
        private string _messageBody;

        /// <summary>
        /// for IDisposable
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// WelrevelLoggingStopwatch
        /// </summary>
        /// <param name="message">message body</param>
        /// <param name="loglevel">logging level</param>
        public WelrevelLoggingStopwatch(string message, LogLevel loglevel = LogLevel.Info)
        {
            _stopwatch = new Stopwatch();
            _messageBody = message;
            _loglevel = loglevel;

            // Timing starts only after the fields are set. Everything from here until Dispose() is
            // counted, including any logging done inside the timed block.
            _stopwatch.Start();
        }

        /// <summary>
        /// export log : do not call! use IDisposable.Dispose
        /// </summary>
        /// <param name="disposing">true:disposing  false:GC</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call to Dispose() finds disposedValue already set and logs nothing more, so
            // each instance writes at most one line.
            if (!disposedValue)
            {
                // A false argument skips the stop and the log but still marks the object disposed.
                if (disposing)
                {
                    _stopwatch.Stop();

                    // Example: with message "Load" and 42 ms elapsed, the line reads
                    // "Load:[42]ms". ElapsedMilliseconds is a whole number, so anything under one
                    // millisecond shows as 0.
                    string message = string.Format("{0}:[{1}]ms", _messageBody, _stopwatch.ElapsedMilliseconds);
                    switch (_loglevel)
                    {
                        // For Debug and Trace the clock is stopped but nothing is written. Any
                        // level not listed also falls to the silent default.
                        case LogLevel.Debug:
                        case LogLevel.Trace:
                            break;
                        case LogLevel.Fatal:
                            TheLogger.Fatal(message, Category.Finish, Priority.Low);
                            break;
                        case LogLevel.Error:
                            TheLogger.Error(message, Category.Finish, Priority.Low);
                            break;
                        case LogLevel.Warning:
                            TheLogger.Warning(message, Category.Finish, Priority.Low);
                            break;
                        case LogLevel.Info:
                            TheLogger.Info(message, Category.Finish, Priority.Low);
                            break;
                        default:
                            break;
                    }
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
