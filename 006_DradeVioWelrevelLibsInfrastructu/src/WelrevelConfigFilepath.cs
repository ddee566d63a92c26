/*
 * Builds absolute paths to the QC application's folders and files, creating each folder the first
 * time it is looked up. There are two roots: a per-user one under LocalApplicationData and a
 * machine-wide one under CommonApplicationData, each followed by AppAssemblyValues.AppName.Company
 * and AppAssemblyValues.AppName.QCApp. Each subfolder getter fetches its root first, so a single
 * lookup creates the whole chain of parent folders. The public file getters join a caller's file
 * name to a folder. When isForcely is true they also create an empty file if none exists. The
 * template and CommonDocuments helpers only build paths and create no folder of their own.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using System;
    using System.IO;

    public class WelrevelConfigFilepath
    {
        /*************************************システムディレクトリ****************************************/
        static WelrevelConfigFilepath()
        {
            // Runs once, before any static member of the class is first used, so the per-user root
            // exists even when a caller asks only for machine-wide paths. The returned path is not
            // kept.
            GetUserBaseDir(); // 先来的ユーザー下面建立QC用配置目录
        }

        private static void CreateDirIfNotExist(string dirpath)
        {
            // Returning early makes this a no-op for existing folders. Directory.CreateDirectory
            // also creates any missing parents, so one call builds the full Company/QCApp chain.
            if(Directory.Exists(dirpath))
            {
                return;
            }

            Directory.CreateDirectory(dirpath);
        }

        private static void CreateFileIfNotExist(string filepath)
        {
            // Checking first keeps File.Create from truncating a file that already has content.
            if (File.Exists(filepath))
            {
                return;
            }

            // File.Create returns an open FileStream. Disposing it at once releases the handle, so
            // the reader and writer can open the new zero-length file.
            File.Create(filepath).Dispose();
        }

        private static string GetSystemBaseDir()
        {
            // For example, this resolves to <CommonApplicationData>\<Company>\<QCApp>. The Apps,
            // Database and UvAdjust folders are created beneath it.
            string baseDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                AppAssemblyValues.AppName.Company,
                AppAssemblyValues.AppName.QCApp);

            CreateDirIfNotExist(baseDir);

            return baseDir;
        }

        private static string GetUserBaseDir()
        {
            string baseDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                AppAssemblyValues.AppName.Company,
                AppAssemblyValues.AppName.QCApp);

            CreateDirIfNotExist(baseDir);

            return baseDir;
        }

        private static string GetQcAppDir()
        {
            string qcDir = Path.Combine(GetUserBaseDir(), "Apps");

            CreateDirIfNotExist(qcDir);

            return qcDir;
        }

        private static string GetQcAppSystemDir()
        {
            string qcDir = Path.Combine(GetSystemBaseDir(), "Apps");

            CreateDirIfNotExist(qcDir);

            return qcDir;
        }

        private static string GetQcDatabaseDir()
        {
            string qcDir = Path.Combine(GetSystemBaseDir(), "Database");

            CreateDirIfNotExist(qcDir);

            return qcDir;
        }

        private static string GetInspectionbaseDir()
        {
            // This uses the same "Database" subfolder as GetQcDatabaseDir, so inspection and QC
            // database files land in one folder.
            string inspectionDir = Path.Combine(GetSystemBaseDir(), "Database");

            CreateDirIfNotExist(inspectionDir);

            return inspectionDir;
        }

        public static string GetQcAppSystemFilepath(string filename, bool isForcely = false)
        {
            // For example, GetQcAppSystemFilepath("a.xml", true) creates the machine-wide Apps
            // folder and an empty a.xml if they are missing, then returns the full path.
            string path = Path.Combine(GetQcAppSystemDir(), filename);

            // 強制的にファイル作成
            if(isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        /*************************************ユーザーディレクトリ****************************************/
        public static string GetQcAppFilepath(string filename, bool isForcely = false)
        {
            string path = Path.Combine(GetQcAppDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        public static string GetQcAppTemplateFolderpath()
        {
            // The Apps folder above it is created through GetQcAppSystemDir, but the Template
            // folder itself is not created here.
            return Path.Combine(GetQcAppSystemDir(), "Template");
        }

        public static string GetQcAppDisplayTemplateImageFolderPath()
        {
            return Path.Combine(GetQcAppTemplateFolderpath(), "DisplayImage");
        }
        
        /// <summary>
        /// 取得共通用户且QC专属的文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetPublicUserQcAppFolderpath()
        {
            // Unlike both roots, this path has no Company segment, and nothing is created on disk.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), AppAssemblyValues.AppName.QCApp);
        }

        public static string GetQCAppTemplateInitialFolderPath()
        {
            return Path.Combine(GetPublicUserQcAppFolderpath(), "Template");
        }

        /*************************************データベース****************************************/
        public static string GetQcDatabaseFilepath(string filename, bool isForcely = false)
        {
            string path = Path.Combine(GetQcDatabaseDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        /// <summary>
        /// Unlike the other file getters, isForcely has no default value here, so every caller must
        /// pass it.
        /// </summary>
        public static string GetInspectionAppDatabaseFilepath(string filename, bool isForcely)
        {
            string path = Path.Combine(GetInspectionbaseDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        /*************************************UV灯調整フォルダ****************************************/
        public static string GetUvAdjustmenFilepath(string filename, bool isForcely = false)
        {
            string path = Path.Combine(GetUvAdjustmentDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        private static string GetUvAdjustmentDir()
        {
            string qcDir = Path.Combine(GetSystemBaseDir(), "UvAdjust");

            CreateDirIfNotExist(qcDir);

            return qcDir;
        }
 public static string GetAppFilePath(string filename, bool isForcely = false)
        {
            // Places the file directly in the machine-wide root rather than in a subfolder.
            string path = Path.Combine(GetSystemBaseDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }

        public static string GetFilePath(string filename, bool isForcely = false)
        {
            // Places the file directly in the per-user root. WelrevelDataFileWriter uses this to
            // locate its no-encryption marker file.
            string path = Path.Combine(GetUserBaseDir(), filename);

            // 強制的にファイル作成
            if (isForcely)
            {
                CreateFileIfNotExist(path);
            }

            return path;
        }
    }
}
