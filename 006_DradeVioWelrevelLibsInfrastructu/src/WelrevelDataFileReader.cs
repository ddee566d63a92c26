/*
 * Loads data files either as plain text or as encrypted, compressed text. In the encrypted case,
 * the lines are decrypted with WelrevelCipher, joined, Base64-decoded and inflated, which undoes
 * what WelrevelDataFileWriter does. Read validates in a fixed order: the file must exist; its
 * extension must match Extension when one is set; and unless it is opened read-only, no other
 * process may hold a lock on it. Exceptions raised while reading and decrypting, and Base64 format
 * errors, are logged and turned into an empty string. Read then reports that empty string as
 * InvalidReadDataApplicationException, the same exception an empty file produces. ReadBinary
 * returns raw bytes and decodes nothing.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;

    using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;

    public class WelrevelDataFileReader
    {
        private readonly WelrevelCipher htSqliteCipher;

        /// <summary>
        /// 拡張子を問わないリーダを作る
        /// </summary>
        public WelrevelDataFileReader() : this(string.Empty)
        {
        }

        /// <summary>
        /// An empty extension, which the parameterless constructor passes, turns off the extension
        /// check in Read.
        /// </summary>
        public WelrevelDataFileReader(string extension)
        {
            this.Extension = extension;
            this.htSqliteCipher = WelrevelCipher.GetInstance();
        }

        private string extension;

        public string Extension
        {
            get
            {
                return this.extension;
            }

            set
            {
                this.extension = value;
            }
        }

        /// <summary>
        /// 圧縮・暗号化されていないファイルを読む
        /// </summary>
        public string Read(string filePath)
        {
            // This binds to the three-parameter overload with isreadonly false, so the file must
            // be unlocked and is read as plain UTF-8 text.
            return Read(filePath, false);
        }

        /// <summary>
        /// ファイルを読む。このバージョンのファイルはチェックサムを持たないので、checkSumCompatibleは読み方を変えない。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="isCompress">圧縮と暗号がかかっているかどうか</param>
        /// <param name="checkSumCompatible">チェックサム互換で読むかどうか</param>
        /// <param name="isreadonly">読み取り専用で開くかどうか</param>
        public string Read(string filePath, bool isCompress, bool checkSumCompatible, bool isreadonly = false)
        {
            return Read(filePath, isCompress, isreadonly);
        }

        public string Read(string filePath, bool needDecompressAndDecrypt, bool isreadonly = false)
        {
            TheLogger.AnalyseDebug("filePath = " + filePath);

            if (!File.Exists(filePath))
            {
                throw new OpenFileNotFoundApplicationException(VALLANOR.Common.Properties.Resources.SID_ERROR_NOT_EXIST_FILE, string.Empty);
            }

            // Linux環境ではGetExtension メソッドで大文字小文字を区別する。
            // そのため、大文字小文字を無視するために小文字に変換している。
            string fileExtension = Path.GetExtension(filePath);
            // Both sides are lowercased, so an Extension of ".dat" accepts "FILE.DAT".
            // Path.GetExtension includes the leading dot, so Extension needs the dot too. A file
            // with no extension yields "" and is rejected.
            if (!string.IsNullOrEmpty(this.Extension) && (fileExtension.ToLower() != this.Extension.ToLower()))
            {
                throw new FileExtensionDifferentApplicationException(VALLANOR.Common.Properties.Resources.SID_ERROR_CANNOT_LOAD_DIFFERENT_EXTENSION_FILE
                    + @"  " + this.Extension + VALLANOR.Common.Properties.Resources.SID_ERROR_CANNOT_LOAD_DIFFERENT_EXTENSION_FILE2, fileExtension, this.Extension, string.Empty);
            }

            // The lock check is skipped for read-only reads, so a file held open elsewhere can
            // still be read in that mode.
            if (!isreadonly && FileChecker.IsFileLocked(filePath))
            {
                throw new FileLockApplicationException(Path.GetFileName(filePath) + VALLANOR.Common.Properties.Resources.SID_ERROR_FILE_ELSEWHERE, filePath);
            }

            // ファイル読込
            string readData;
            if (needDecompressAndDecrypt)
            {
                // Decryption must come before decompression, which is the reverse of the writer's
                // compress-then-encrypt order.
                readData = ReadFileWithDecrypt(filePath, isreadonly);
                readData = Decompress(readData);
            }
            else
            {
                readData = ReadFile(filePath);
            }

            // An empty file, or an error swallowed in ReadFileWithDecrypt or Decompress, ends up
            // here.
            if (string.IsNullOrEmpty(readData))
            {
                throw new InvalidReadDataApplicationException(Path.GetFileName(filePath) + VALLANOR.Common.Properties.Resources.SID_ERROR_READ_FILE, filePath);
            }

            return readData;
        }
        
        public byte[] ReadBinary(string filePath, bool isreadonly = false)
        {
            if (!File.Exists(filePath))
            {
                throw new OpenFileNotFoundApplicationException(VALLANOR.Common.Properties.Resources.SID_ERROR_NOT_EXIST_FILE, string.Empty);
            }

            byte[] data;
            // The file is opened with read access only, and the buffer is sized to the whole file
            // length.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                data = new byte[fileStream.Length];
                fileStream.Read(data, 0, (int)fileStream.Length);
            }

            if (!isreadonly && FileChecker.IsFileLocked(filePath))
            {
                throw new FileLockApplicationException(Path.GetFileName(filePath) + VALLANOR.Common.Properties.Resources.SID_ERROR_FILE_ELSEWHERE, filePath);
            }
            return data;
        }
        
        private string ReadFile(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        private string ReadFileWithDecrypt(string filePath, bool isreadonly)
        {
            try
            {
                var readDataStringBuilder = new StringBuilder();

                using (StreamReader streamReader = (isreadonly)
                    ? new StreamReader(File.OpenRead(filePath), Encoding.UTF8)
                    : new StreamReader(filePath, Encoding.UTF8))
                {
                    // Each line is decrypted separately and the results are joined with no
                    // separator, so line breaks between ciphertext lines do not appear in the
                    // output.
                    while (!streamReader.EndOfStream)
                    {
                        string line = streamReader.ReadLine();
                        string decryptlLine = this.htSqliteCipher.Decrypt(line);
                        readDataStringBuilder.Append(decryptlLine);
                    }
                }
                return readDataStringBuilder.ToString();
            }
            catch(Exception ex)
            {
                // Any exception is logged and swallowed here. The empty result makes Read throw
                // InvalidReadDataApplicationException.
                TheLogger.Error(ex.Message);

                return String.Empty;
            }
        }

        /// <summary>
        /// 指定された文字列を解凍する
        /// </summary>
        private string Decompress(string content)
        {
            try {
                string ret = "";
                // Expects Base64 text of raw Deflate data with no zlib or gzip header, and decodes
                // the inflated bytes as UTF-8, matching the writer's Compress.
                using (var ms = new MemoryStream(Convert.FromBase64String(content)))
                {
                    using (var ds = new DeflateStream(ms, CompressionMode.Decompress))
                    {
                        using (var ms2 = new MemoryStream())
                        {
                            ds.CopyTo(ms2);
                            var bs = ms2.ToArray();
                            ret = Encoding.UTF8.GetString(bs);
                        }
                    }
                }
                return ret;
            }
            catch (FormatException ex)
            {
                // Only malformed Base64 is caught here. Exceptions from the DeflateStream itself
                // propagate out of Read.
                TheLogger.Error(ex.Message);

                return String.Empty;
            }
        }
    }
}
