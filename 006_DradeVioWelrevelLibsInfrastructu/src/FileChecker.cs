/*
 * Checks whether a file is locked by opening it and reading the error code of any failure, and
 * whether a path has one of four image extensions.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class FileChecker
    {
        private static readonly string[] _supportedExtensions =
        {
            ".bmp",
            ".png",
            ".jpg",
            ".jpeg"
        };

        public static bool IsFileLocked(string filePath)
        {
            try
            {
                // Read-only files are opened for reading only, because a read-write open would
                // fail with an access error instead.
                if ((File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
                {
                    using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read)) { }
                }
                else
                {
                    using (var stream = File.Open(filePath, FileMode.Open)) { }
                }
            }
            catch (IOException exception)
            {
                // The 0xFFFF mask keeps the low word of the HRESULT: 0x80070020 gives 32, which
                // counts as locked, and any other IO error gives false.
                int errorCode = Marshal.GetHRForException(exception) & ((1 << 16) - 1);
                return errorCode == 32 || errorCode == 33;
            }
            catch
            {
                // Non-IO failures are rethrown as FileLockApplicationException.
                throw new FileLockApplicationException(filePath, "");
            }

            return false;
        }

        public static bool IsSupportedImageFile(string filePath)
        {
            var extension = Path.GetExtension(filePath);
            extension = extension.ToLower();
            return _supportedExtensions.Any(x => x == extension);
        }
    }
}
