using System;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Shows the wait cursor until disposed, then restores the previous cursor.
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor _previousCursor;

        /// <summary> コンストラクタ </summary>
        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        /// <summary> 元のカーソルに戻す </summary>
        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
