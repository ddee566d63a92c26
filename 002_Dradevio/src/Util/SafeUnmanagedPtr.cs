/*
 * Owns one block of COM task memory. A constructor allocates the block, FromStructure fills it
 * from a managed value, ToStructure reads it back, and Free or Dispose releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace Dradevio.Util
{
    /// <summary>非管理メモリの管理クラス</summary>
    public class SafeUnmanagedPtr : IDisposable
    {
        /// <summary>非管理メモリポインタ</summary>
        public IntPtr Ptr { get; protected set; }

        /// <summary>デフォルトコンストラクタ</summary>
        public SafeUnmanagedPtr()
        {
            Ptr = IntPtr.Zero;
        }
        /// <summary>指定バイトでのコンストラクタ</summary>
        public SafeUnmanagedPtr(int size)
        {
            Ptr = Marshal.AllocCoTaskMem(size);
        }
        /// <summary>指定形式でのコンストラクタ</summary>
        public SafeUnmanagedPtr(Type refType)
        {
            Ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(refType));
        }

        /// <summary>Freeメソッド</summary>
        public void Free()
        {
            // The zero check and the reset below let Free or Dispose be called more than once
            // without freeing the same block twice.
            if (Ptr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(Ptr);
                Ptr = IntPtr.Zero;
            }
        }
        /// <summary>Toストラクチャメソッド</summary>
        public T ToStructure<T>()
        {
            // Reads whatever bytes Ptr points to, so the block must be at least the size of T,
            // such as one from the Type constructor or from FromStructure.
            return (T)Marshal.PtrToStructure(Ptr, typeof(T));
        }
        /// <summary>Fromストラクチャメソッド</summary>
        public static SafeUnmanagedPtr FromStructure<T>(T data)
        {
            SafeUnmanagedPtr ptr = new SafeUnmanagedPtr(typeof(T));
            // fDeleteOld is false because the newly allocated block holds no earlier structure
            // whose owned memory would need freeing.
            Marshal.StructureToPtr(data, ptr.Ptr, false);

            return ptr;
        }

        #region IDispose の実装
        /// <summary>Disposeメソッド</summary>
        public void Dispose()
        {
            Free();
        }
        #endregion
    }
}
