/*
 * Holds two file path strings: a source path and a write path.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public struct FileNameConversion
    {
        public string FilePath;

        public string WriteFilePath;
    }
}
