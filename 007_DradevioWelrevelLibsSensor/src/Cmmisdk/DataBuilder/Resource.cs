/*
 * Holds a log message format string that takes a measurement area value, and a helper that returns
 * the name of whichever method reads NameOf.Method, found by looking one frame up the call stack.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder
{
    /// <summary>
    /// ログメッセージ
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// 測定径を変換できなかった ({0}: 測定径)
        /// </summary>
        public const string FailedToConvertMeasurementArea = "Failed to convert the measurement area {0}.";
    }

    /// <summary>
    /// 呼び出し元の名前
    /// </summary>
    internal static class NameOf
    {
        /// <summary>
        /// このプロパティを読んだメソッドの名前
        /// </summary>
        public static string Method
        {
            // Inlining is blocked so the getter keeps its own stack frame and StackFrame(1) is the
            // method that read the property; if that method cannot be resolved, an empty string is
            // returned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new StackFrame(1).GetMethod()?.Name ?? string.Empty; }
        }
    }
}
