// Stand-in for Aladdin.HASP.HaspFile and HaspFileId (the key memory of the HASP runtime).
namespace Aladdin.HASP
{
    /// <summary>
    /// Memory files of a protection key.
    /// </summary>
    public enum HaspFileId
    {
        ReadWrite = 0xfff4
    }

    /// <summary>
    /// Key memory. There is never a key, so every access fails with an invalid handle.
    /// </summary>
    public class HaspFile
    {
        internal HaspFile()
        {
        }

        public HaspStatus Read(byte[] data, int offset, int length)
        {
            return HaspStatus.InvalidHandle;
        }

        public HaspStatus Write(byte[] data, int offset, int length)
        {
            return HaspStatus.InvalidHandle;
        }

        public HaspStatus FileSize(ref int size)
        {
            size = 0;
            return HaspStatus.InvalidHandle;
        }
    }
}
