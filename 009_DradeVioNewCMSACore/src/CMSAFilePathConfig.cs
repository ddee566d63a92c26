/*
 * Builds paths for system files in a DradeVio\CMSA2 folder under the shared application-data
 * folder, and the document folder on the desktop, making sure each folder exists before its path
 * is returned.
 */
using System;
using System.IO;

namespace DradeVio.NewCMSA.Core
{
    public static class CMSAFilePathConfig
    {
        public static string GetCMSASystemFilePath(string fileName)
        {
            string dirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DradeVio", "CMSA2");

            CreateDirIfNotExist(dirPath);

            return Path.Combine(dirPath, fileName);
        }

        public static string GetCMSADocumentFolderPath()
        {
            string defaultSavePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            CreateDirIfNotExist(defaultSavePath);

            // Path.Combine with a single argument returns that argument unchanged, so this is the
            // desktop path itself.
            return Path.Combine(defaultSavePath);
        }

        public static void CreateDirIfNotExist(string dirpath)
        {
            // Directory.CreateDirectory also succeeds on an existing folder; this check only skips
            // the call.
            if (Directory.Exists(dirpath))
            {
                return;
            }

            Directory.CreateDirectory(dirpath);
        }
    }
}
