/*
 * Saves text to data files. With isCompress set, the text is Deflate-compressed, Base64-encoded
 * and then encrypted with WelrevelCipher, the format WelrevelDataFileReader reads back. If the
 * marker file NO_ENCRYPT_MODE_FILENAME exists in the per-user root, every write is plain text
 * whatever isCompress says. The marker's path is fixed at construction, but its existence is
 * checked on each write. After a write, the file is given full control for everyone, and a failure
 * there is only logged. A missing target folder is reported as
 * SaveDirectoryNotFoundApplicationException.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO.Compression;
    using System.IO;
    using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;

    public class WelrevelDataFileWriter
    {
        private readonly WelrevelCipher htSqliteCipher;
        /// <summary>
        /// データ暗号化を行わないように指定するファイル名。
        /// </summary>
        public const string NO_ENCRYPT_MODE_FILENAME = "NoEncryptMode.conf";

        /// <summary>
        /// データ暗号化を行わないように指定するファイルのパス。
        /// </summary>
        private readonly string noEncryptModeFile;

        /// <summary>
        /// テキスト書き込み管理クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WelrevelDataFileWriter()
        {
            htSqliteCipher = WelrevelCipher.GetInstance();

            // GetFilePath without isForcely only builds the path, so the marker is never created
            // by this class. The call does create the per-user root folder.
            this.noEncryptModeFile = WelrevelConfigFilepath.GetFilePath(NO_ENCRYPT_MODE_FILENAME);
        }

        /// <summary>
        /// ファイルにデータを書き込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="writeData">書き込みデータ</param>
        /// <param name="isCompress">圧縮と暗号をかけるかどうか</param>
        public void Write(string filePath, string writeData, bool isCompress = false)
        {
            try
            {
                //ファイルがロックされているとき
                if (FileChecker.IsFileLocked(filePath))
                {
                    throw new FileLockApplicationException(System.IO.Path.GetFileName(filePath) + VALLANOR.Common.Properties.Resources.SID_ERROR_FILE_ELSEWHERE, filePath);
                }

                // The marker takes precedence: with it present, even isCompress true writes plain
                // text, which must then be read with needDecompressAndDecrypt false.
                if (File.Exists(this.noEncryptModeFile))
                {
                    this.WriteFile(filePath, writeData);
                }
                else
                {
                    if (isCompress)
                    {
                        // Compression comes before encryption; the reader undoes them in reverse
                        // order.
                        writeData = Compress(writeData);
                        WriteFileWithEncrypt(filePath, writeData);
                    }
                    else
                    {
                        this.WriteFile(filePath, writeData);
                    }
                }

                // Runs after every write, plain or encrypted. SetFilePermission swallows its own
                // errors, so the saved data stays even when the permission change fails.
                SetFilePermission(filePath);
            }
            // 存在しないディレクトリを指定して、保存処理した時に、例外を取っていた処理に関して、ファイル書き込み時のディレクトリ存在チェックを行わないこととした。
            // ファイルを書くときに、存在しないディレクトリを作ることは無い為。
            catch (DirectoryNotFoundException)
            {
                throw new SaveDirectoryNotFoundApplicationException(VALLANOR.Common.Properties.Resources.SID_ERROR_FOLDER_NOT_EXIST, filePath);
            }
        }

        /// <summary>
        /// 全ユーザーのアクセス権限を付与する
        /// </summary>
        private void SetFilePermission(string filePath)
        {
            try
            {
                WelrevelFilePermission welrevelFilePermission = new WelrevelFilePermission();
                welrevelFilePermission.SetAllUserSystemFilePermission(filePath);
            }
            catch(Exception e)
            {
                TheLogger.Warning("Faild set file permission. : " + filePath);
                TheLogger.Warning(e.Message);
            }           
        }

        /// <summary>
        /// ファイルにテキストを書き込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="writeData">テキスト</param>
        private void WriteFile(string filePath, string writeData)
        {
            // Passing false for append truncates any existing file. Encoding.UTF8 writes a byte
            // order mark, which File.ReadAllText in the reader recognizes.
            using (StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                streamWriter.Write(writeData);
            }
        }

        /// <summary>
        /// ファイルにテキストを書き込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="writeData">テキスト</param>
        private void WriteFileWithEncrypt(string filePath, string writeData)
        {
            using (StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                // The whole Base64 string is encrypted in one call and written without a trailing
                // newline.
                string encryptString = htSqliteCipher.Encrypt(writeData);
                streamWriter.Write(encryptString);
            }
        }

        /// <summary>
        /// 指定された文字列を圧縮する。
        /// </summary>
        private string Compress(string content )
        {
            string ret = "";
            byte[] data = System.Text.Encoding.UTF8.GetBytes(content);
            using (var ms = new MemoryStream())
            {
                // The DeflateStream must be disposed before ms.ToArray so that its final block is
                // flushed into ms. That is why ToArray sits outside this using block.
                using (var ds = new DeflateStream(ms, CompressionMode.Compress))
                {
                    using (var ms2 = new MemoryStream(data))
                    {
                        ms2.CopyTo(ds);
                    }
                }
                ret = Convert.ToBase64String(ms.ToArray());
            }
            return ret;
        }
    }
}
