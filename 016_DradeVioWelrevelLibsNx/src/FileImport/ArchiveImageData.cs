using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Image data of archive.
    /// </summary>
    public struct ArchiveImageData
    {
        /// <summary>
        /// Path of image.
        /// </summary>
        public string ImageFilePath;

        /// <summary>
        /// Byte data of image.
        /// </summary>
        public byte[] ImageByteData;
    }
}
