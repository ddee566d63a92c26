using System;
using System.Runtime.InteropServices;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// GetGraphObj
    /// </summary>
    public static class GetGraphObj64BitImporter
    {
        /// <summary>
        /// 64bit Dll name.
        /// </summary>
        public const string DllPath = @"x64\GetGraphObj.dll";

        /// <summary>
        /// Load GetGraphObj.
        /// </summary>
        /// <param name="str">String of file path.</param>
        /// <param name="pMes">Data of byte</param>
        /// <param name="len">Length of array</param>
        /// <param name="pos">Position</param>
        /// <param name="pFileKbn">File kind</param>
        /// <param name="pFileVersionNum">File version</param>
        /// <param name="pTabNoListCount">Count of tab</param>
        /// <returns>The function return 0 at success or error number.</returns>
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern long Dll_ReadMesFile(string str, byte[] pMes, long len, long pos, int pFileKbn, int pFileVersionNum, int pTabNoListCount);
    }
}
