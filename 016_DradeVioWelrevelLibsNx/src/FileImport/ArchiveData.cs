/*
 * Reads a block of embedded images from a binary stream and writes them out as files beside the
 * source file. GetArchiveData reads an adjusted image count and one separator-joined string of
 * file names. It then reads one length-prefixed byte block per image, pairing each block with the
 * name at the same position, and returns null if the names and the count disagree or a read fails.
 * SaveArchiveData creates a folder named after the source file without its extension and writes
 * each image there under its bare file name, returning original-to-written path pairs. Failures in
 * either step are logged and reported as null or false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Hathorファイル内のアーカイブ画像を格納
    /// </summary>
    public class ArchiveData
    {
        /// <summary>
        /// アーカイブ画像情報一覧
        /// </summary>
        private List<ArchiveImageData> _archiveImageList;

        /// <summary>
        /// アーカイブ画像情報一覧
        /// </summary>
        public List<ArchiveImageData> ArchiveImageList
        {
            get
            {
                return _archiveImageList;
            }
            set
            {
                _archiveImageList = value;
            }
        }

        /// <summary>
        /// Starts with an empty list so images can be added without a null check; SaveArchiveData
        /// still guards against the list having been set to null later.
        /// </summary>
        public ArchiveData()
        {
            ArchiveImageList = new List<ArchiveImageData>();
        }

        /// <summary>
        /// アーカイブデータを取得
        /// </summary>
        /// <param name="binaryReader">BinaryReader</param>
        /// <param name="encode">文字コード</param>
        /// <returns>アーカイブデータ</returns>
        public ArchiveData GetArchiveData(BinaryReader binaryReader, int encode)
        {
            try
            {
                // Reads into a new instance rather than this one, so the object the method is
                // called on is left unchanged and the result must be taken from the return value.
                var archiveData = new ArchiveData();
                var archiveImageCount = binaryReader.ReadInt32();   // アーカイブ画像数取得
                // The stored count is reduced by two before use: a stored 5 means 3 images are
                // expected, a stored 2 with no names gives 0 images, and a stored value below 2
                // gives a negative count that can never match the name count, so null is returned.
                archiveImageCount -= 2;
                // The length is a byte count, decoded with the code page given by encode; zero or
                // a negative length leaves the path string empty and no bytes are read.
                var archiveImageFilePathLength = binaryReader.ReadInt32();  // アーカイブ画像ファイルパス文字数取得
                var archiveImageFilePath = string.Empty;
                if (archiveImageFilePathLength > 0)
                {
                    // アーカイブ画像ファイルパス取得
                    archiveImageFilePath = Encoding.GetEncoding(encode).GetString(binaryReader.ReadBytes(archiveImageFilePathLength));
                }
                var archiveImageFileNameList = new List<string>();
                // Empty pieces between doubled separators are dropped, so the name count can be
                // lower than the number of separators plus one.
                if (!string.IsNullOrEmpty(archiveImageFilePath))
                {
                    // アーカイブ画像ファイル名リスト取得
                    archiveImageFileNameList.AddRange(archiveImageFilePath.Split(new string[] { Properties.Resources.ArchiveImageFilePathSeparator }, StringSplitOptions.RemoveEmptyEntries));
                }
                // A mismatch is treated as malformed data and ends the read before any image bytes
                // are consumed, leaving the stream just after the name string.
                if (archiveImageFileNameList.Count != archiveImageCount)
                {
                    return null;
                }

                for (int i = 0; i < archiveImageCount; i++)
                {
                    var archiveImage = new ArchiveImageData();
                    var imageByteDataLength = binaryReader.ReadInt32(); // アーカイブ画像ファイルサイズ取得
                    // A size of zero or less reads no bytes and leaves ImageByteData unset, which
                    // later makes WriteImageFile skip this image.
                    if (imageByteDataLength > 0)
                    {
                        // アーカイブ画像ファイル内容取得
                        archiveImage.ImageByteData = binaryReader.ReadBytes(imageByteDataLength);
                    }
                    // Names are paired by position, so the nth byte block always gets the nth name
                    // from the split string.
                    archiveImage.ImageFilePath = archiveImageFileNameList.ElementAt(i);
                    archiveData.ArchiveImageList.Add(archiveImage);
                }
                // Its value is not checked; the read only moves the stream past the end of the
                // block.
                binaryReader.ReadInt32(); //End SignOKを読み飛ばす
                return archiveData;
            }
            catch (Exception e)
            {
                // Any failure, including a stream that ends early, is logged with the method name
                // and turned into null, the same result as a count mismatch.
                String text = Constants.log;
                text = text + "Message : " + e.Message + " StackTrace : " + e.StackTrace + ")";
                string typeName = MethodBase.GetCurrentMethod().Name;
                TheLogger.Error("Error : " + typeName + text);
                return null;
            }
        }

        /// <summary>
        /// アーカイブデータを保存
        /// </summary>
        /// <param name="filePath">HTHRファイルのパス</param>
        /// <param name="fileNameConversionList">ファイル名変換リスト</param>
        /// <returns>結果</returns>
        public bool SaveArchiveData(String filePath, out List<FileNameConversion> fileNameConversionList)
        {
            // The out list is created first so callers always get a non-null list, even when there
            // is nothing to save or a write fails part way.
            fileNameConversionList = new List<FileNameConversion>();
            if (ArchiveImageList == null || ArchiveImageList.Count <= 0)
            {
                // No images counts as success with an empty list, and no folder is created.
                return true;
            }
            try
            {
                string directoryPath;
                // 画像格納ディレクトリの作成
                CreateImageDirectory(filePath, out directoryPath);

                // Images are written in list order; an exception on one stops the loop, so later
                // images are not written, the list holds only the entries made so far, and false
                // is returned.
                foreach (var archiveImage in ArchiveImageList)
                {
                    string writeFilePath;
                    // 画像ファイルの書き込み
                    WriteImageFile(directoryPath, archiveImage, out writeFilePath);
                    // An image that WriteImageFile skipped still gets an entry, with an empty
                    // WriteFilePath.
                    var fileNameConversion = new FileNameConversion { FilePath = archiveImage.ImageFilePath, WriteFilePath = writeFilePath };
                    fileNameConversionList.Add(fileNameConversion);
                }
            }
            catch (Exception e)
            {
                String text = Constants.log;
                text = text + "Message : " + e.Message + " StackTrace : " + e.StackTrace + ")";
                string typeName = MethodBase.GetCurrentMethod().Name;
                TheLogger.Error("Error : " + typeName + text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 画像格納ディレクトリの作成
        /// </summary>
        /// <param name="filePath">HTHRファイルのパス</param>
        /// <param name="directoryPath">作成したディレクトリのパス(out)</param>
        private void CreateImageDirectory(String filePath, out string directoryPath)
        {
            // For example C:\data\sample.hthr gives C:\data\sample; the two parts are joined with
            // a fixed backslash.
            directoryPath = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath);
            // ディレクトリが存在しない場合のみ作成
            if (!Directory.Exists(directoryPath))
            {
                try
                {
                    Directory.CreateDirectory(directoryPath);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 画像ファイルの書き込み
        /// </summary>
        /// <param name="directoryPath">画像を格納するディレクトリのパス</param>
        /// <param name="imageData">画像データ</param>
        /// <param name="writeFilePath">書き込んだ画像ファイルのパス(out)</param>
        private void WriteImageFile(String directoryPath, ArchiveImageData imageData, out string writeFilePath)
        {
            // Only images with bytes and a non-empty name are written; anything else yields an
            // empty writeFilePath and no file.
            if (imageData.ImageByteData != null && imageData.ImageByteData.Length > 0 && !string.IsNullOrEmpty(imageData.ImageFilePath))
            {
                var filePathPosition = imageData.ImageFilePath.LastIndexOfAny(new[] { '\\', '/', ':' });
                // Any folder or drive part of the stored name is cut off at the last backslash,
                // slash or colon, so img/sub\photo.png becomes photo.png.
                var fileName = filePathPosition < 0 ? imageData.ImageFilePath : imageData.ImageFilePath.Substring(filePathPosition + 1);
                writeFilePath = directoryPath + "\\" + fileName;
                // The result must resolve directly inside the image folder; a name such as ..
                // survives the cut and resolves to the parent folder, so it is rejected with
                // InvalidDataException, which SaveArchiveData catches and reports as false.
                if (!IsInsideDirectory(directoryPath, writeFilePath))
                {
                    throw new InvalidDataException("Invalid archive image file name : " + imageData.ImageFilePath);
                }
                try
                {
                    // 対象ファイルに書き込む
                    using (var fileStream = new FileStream(writeFilePath, FileMode.Create, FileAccess.Write))
                    {
                        fileStream.Write(imageData.ImageByteData, 0, imageData.ImageByteData.Length);
                    }
                }
                catch (IOException e)
                {
                    // An IOException is ignored when a file already exists at the target path; the
                    // image then still gets its path in the conversion list.
                    if (!File.Exists(directoryPath + "\\" + fileName))
                    {
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
            {
                writeFilePath = string.Empty;
            }
        }

        /// <summary>
        /// ファイルのパスが指定ディレクトリ直下を指しているか
        /// </summary>
        /// <param name="directoryPath">ディレクトリのパス</param>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns>直下を指している場合true</returns>
        private static bool IsInsideDirectory(string directoryPath, string filePath)
        {
            // Both paths are made absolute and trailing separators trimmed, so C:\data\sample\ and
            // C:\data\sample compare equal; case is ignored, and a file in a subfolder does not
            // match.
            var fullDirectoryPath = Path.GetFullPath(directoryPath).TrimEnd('\\', '/');
            var parentPath = Path.GetDirectoryName(Path.GetFullPath(filePath));
            return parentPath != null && string.Equals(parentPath.TrimEnd('\\', '/'), fullDirectoryPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
