/*
 * Runs a caller-supplied measurement action a fixed number of times on a thread-pool task. The
 * runs happen either back to back, or spaced so that each run starts a set interval after the
 * previous one started. RunAsync reports progress by passing one shared
 * IntervalMeasurementEventInfo as sender: once before the first run, after every run, and
 * repeatedly while waiting. RequestCancel sets a volatile flag that the loop checks before each
 * run and during each wait.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DradeVio.Welrevel.Libs.Sensor.Model
{
    /// <summary>
    /// 連続測定 (インターバル測定 / 最速での連続測定) を実行するモデル
    /// </summary>
    public class IntervalMeasurementModel
    {
        /// <summary>
        /// 連続測定の進捗情報 (ハンドラには sender として渡されます)
        /// </summary>
        public class IntervalMeasurementEventInfo
        {
            /// <summary>
            /// 完了した測定回数
            /// </summary>
            public int CompleteTimes { get; set; }

            /// <summary>
            /// 測定回数
            /// </summary>
            public int IntervalTimes { get; set; }

            /// <summary>
            /// 測定間隔 (ミリ秒)
            /// </summary>
            public long IntervalSpanMilliseconds { get; set; }

            /// <summary>
            /// 次の測定までの残り時間 (ミリ秒)
            /// </summary>
            public long RemainIntervalSpanMilliseconds { get; set; }

            /// <summary>
            /// インターバル測定の場合 true、最速での連続測定の場合 false
            /// </summary>
            public bool IntervalMode { get; set; }
        }

        private readonly Action _measure;

        private readonly int _intervalTimes;

        private readonly long _intervalSpanMilliseconds;

        private readonly bool _intervalMode;

        /// <summary>
        /// Volatile so that a write from RequestCancel on another thread is seen by the loop
        /// running inside the task.
        /// </summary>
        private volatile bool _isCancelRequested;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="measure">1回の測定</param>
        /// <param name="intervalTimes">測定回数</param>
        /// <param name="intervalSpanMilliseconds">測定間隔 (ミリ秒)。最速での連続測定では使いません</param>
        /// <param name="intervalMode">インターバル測定の場合 true</param>
        public IntervalMeasurementModel(Action measure, int intervalTimes, long intervalSpanMilliseconds, bool intervalMode)
        {
            _measure = measure;
            _intervalTimes = intervalTimes;
            _intervalSpanMilliseconds = intervalSpanMilliseconds;
            _intervalMode = intervalMode;
        }

        /// <summary>
        /// 連続測定を別スレッドで開始します。測定の前後と待ち時間中の tickMilliseconds ごとに
        /// 進捗情報を sender としてハンドラを呼びます。
        /// </summary>
        /// <param name="handler">進捗ハンドラ</param>
        /// <param name="tickMilliseconds">待ち時間中の通知間隔 (ミリ秒)</param>
        /// <returns>連続測定のタスク</returns>
        public Task RunAsync(EventHandler handler, long tickMilliseconds)
        {
            // The flag is cleared before starting, so a cancelled model can run again; a cancel
            // requested before RunAsync is therefore lost.
            _isCancelRequested = false;
            return Task.Run(() =>
            {
                // This single instance is mutated and reused for every notification, so a handler
                // that keeps the sender will see later values.
                var info = new IntervalMeasurementEventInfo
                {
                    IntervalTimes = _intervalTimes,
                    IntervalSpanMilliseconds = _intervalSpanMilliseconds,
                    IntervalMode = _intervalMode,
                };
                handler?.Invoke(info, EventArgs.Empty);

                // If intervalTimes is 0 or negative, the body never runs and only the initial
                // notification is sent.
                for (int i = 0; i < _intervalTimes && !_isCancelRequested; i++)
                {
                    // The start time is taken before measuring, so the spacing is start-to-start.
                    // With a 1000 ms span and a 300 ms measurement, the wait is about 700 ms; a
                    // measurement longer than the span gets no wait.
                    var started = DateTime.Now;
                    // If this throws, the task faults and no further runs happen.
                    _measure();
                    info.CompleteTimes = i + 1;
                    info.RemainIntervalSpanMilliseconds = 0;
                    handler?.Invoke(info, EventArgs.Empty);

                    // No wait follows the last run, or any run in back-to-back mode.
                    if (!_intervalMode || info.CompleteTimes == _intervalTimes)
                    {
                        continue;
                    }

                    // インターバル測定では、前の測定の開始から測定間隔が経つまで待ちます
                    long remain;
                    while (!_isCancelRequested && (remain = _intervalSpanMilliseconds - (long)(DateTime.Now - started).TotalMilliseconds) > 0)
                    {
                        info.RemainIntervalSpanMilliseconds = remain;
                        handler?.Invoke(info, EventArgs.Empty);
                        // Each sleep lasts one tick, but never longer than the remaining time; a
                        // tick of 0 or less becomes 1 ms. With 2500 ms left and a 1000 ms tick,
                        // the thread sleeps 1000 ms; with 400 ms left, it sleeps 400 ms.
                        Thread.Sleep((int)Math.Min(remain, Math.Max(1L, tickMilliseconds)));
                    }
                }
            });
        }

        /// <summary>
        /// 連続測定の中止を要求します。実行中の測定が終わってから止まります。
        /// </summary>
        public void RequestCancel()
        {
            _isCancelRequested = true;
        }
    }
}
