using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Makes the wait cursor for the models that only know <see cref="IWaiterFactory"/>.
    /// </summary>
    public class WaitCursorFactoryWPF : IWaiterFactory
    {
        /// <summary>
        /// Shows the wait cursor until the returned object is disposed.
        /// </summary>
        public IDisposable CreateInstance()
        {
            return new WaitCursor();
        }
    }
}
