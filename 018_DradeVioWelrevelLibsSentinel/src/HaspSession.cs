#if !BUILD_V4
using Aladdin.HASP;
using System;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class HaspSession : IDisposable
    {
        private readonly bool _valid;
        internal Hasp _hasp;
        internal HaspRuntime _runtime;
        private bool _disposed;

        public bool Valid => _valid;

        internal HaspSession(HaspRuntime runtime, Hasp hasp)
        {
            _valid = true;
            _hasp = hasp;
            _runtime = runtime;
            _disposed = false;
        }

        public static HaspSession DebugNew(HaspRuntime runtime)
        {
            return new HaspSession(runtime, null);
        }

        public virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing && _runtime.Logout(this))
                _hasp.Dispose();
            _disposed = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
#endif
