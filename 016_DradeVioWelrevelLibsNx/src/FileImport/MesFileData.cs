/*
 * Loads a MES, MTP or MEA measurement file from disk into the public structure fields of
 * MesFileData. The constructor turns a culture name into a code page held in FLanguage, and every
 * BinaryReader later built here decodes text through Encoding.GetEncoding with that value.
 * getMesFile checks the file, reads all its bytes, and hands them to setClassMember, which picks
 * setMtpFile, setMesFile or setMeaFile by extension; these read the sections in a fixed order from
 * one shared reader, and the later sections take their version number from the frame read first.
 * The trailing object section is copied by a native importer only on a 64-bit operating system and
 * then parsed by setObjectSection. Failures come back as false, except a missing file, which
 * surfaces as FileNotFoundException.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Nx.FileImport;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// MES/MTPファイル格納クラス
    /// </summary>
    public partial class MesFileData
    {
        /// <summary>
        /// OS環境
        /// </summary>
        public static bool is64Bit = false;

        /// <summary>
        /// フレーム情報構造体
        /// </summary>
        public Frame FFrame;
        /// <summary>
        /// サムネイル情報構造体
        /// </summary>
        public Bitmap FBitmap;
        /// <summary>
        /// ファイルロックデータ構造体
        /// </summary>
        public FileLockData FFileLockData;
        /// <summary>
        /// ドキュメントデータ構造体
        /// </summary>
        public Document FDocument;
        /// <summary>
        /// 設定情報構造体
        /// </summary>
        public Settings FSettings;
        /// <summary>
        /// 検索条件データ構造体
        /// </summary>
        public SearchCondition FSearchCondition;
        /// <summary>
        /// リストファイル管理構造体
        /// </summary>
        public BaseList FBaseList;
        /// <summary>
        /// リスト情報構造体
        /// </summary>
        public ListManager FListManager;
        /// <summary>
        /// ソート順データ構造体
        /// </summary>
        public Sort FSort;
        /// <summary>
        /// オブジェクトデータ構造体
        /// </summary>
        public ObjectSection FObjectSection;
        /// <summary>
        /// アーカイヴテータ構造体
        /// </summary>
        public ArchiveData FArchiveData;
        /// <summary>
        /// ファイルの言語
        /// </summary>
        private int FLanguage = 0;
        /// <summary>
        /// オブジェクトID(図形オブジェクト)
        /// </summary>
        public const int FIfIdDrawRect = -1;
        /// <summary>
        /// オブジェクトID(文字オブジェクト1)
        /// </summary>
        public const int FIfIdLabel1 = 0;
        /// <summary>
        /// オブジェクトID(K&Mグラフ:分光反射率)
        /// </summary>
        public const int FIfIdKMSpecGraph = 1;
        /// <summary>
        /// オブジェクトID(色度グラフ:絶対値)
        /// </summary>
        public const int FIfIdColorAbsGraph = 2;
        /// <summary>
        /// オブジェクトID(色度グラフ:色差)
        /// </summary>
        public const int FIfIdColorDiffGraph = 3;
        /// <summary>
        /// オブジェクトID(トレンドグラフ1)
        /// </summary>
        public const int FIfIdTrendGraph1 = 4;
        /// <summary>
        /// オブジェクトID(OLE)
        /// </summary>
        public const int FIfIdDrawOleImage = 5;
        /// <summary>
        /// オブジェクトID(文字オブジェクト2)
        /// </summary>
        public const int FIfIdLabel2 = 6;
        /// <summary>
        /// オブジェクトID(K&M疑似カラー:マップ)
        /// </summary>
        public const int FIfIdRALLELORPseudoColor = 7;
        /// <summary>
        /// オブジェクトID(K&M折れ線グラフ)
        /// </summary>
        public const int FIfIdKMLineGraph = 8;
        /// <summary>
        /// オブジェクトID(トレンドグラフ2)
        /// </summary>
        public const int FIfIdTrendGraph2 = 9;
        /// <summary>
        /// オブジェクトID(K&Mグラフ:任意スペクトル)
        /// </summary>
        public const int FIfIdKMXYGraph = 10;
        /// <summary>
        /// オブジェクトID(Lab3Dグラフ)
        /// </summary>
        public const int FIfIdLab3DGraph = 11;
        /// <summary>
        /// オブジェクトID(K&M任意分光グラフ)
        /// </summary>
        public const int FIfIdKMNXYGraph = 12;
        /// <summary>
        /// 解析失敗判定(外部プロジェクトが参照するためpublic型とする)
        /// </summary>
        public bool IsParseFailure { get; set; } = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MesFileData(string nxCultureName)
        {
            //OS64bit判定
            is64Bit = Environment.Is64BitOperatingSystem;
            //言語設定
            if (!string.IsNullOrWhiteSpace(nxCultureName))
            {
                // Only names of exactly five characters, such as "ja-JP", are looked at further;
                // any other length, like "ja" or "zh-Hans", falls to the default branch below and
                // gets EuropeCharCode.
                switch (nxCultureName.Length)
                {
                    case 5:
                        // The fourth character (index 3) picks a branch, which is 'J' for "ja-JP".
                        // Inside each branch the whole name is then compared to a constant, so a
                        // five-character name that only shares that character, for example
                        // "xx-JA", still ends up with EuropeCharCode.
                        switch (nxCultureName[3])
                        {
                            case 'J':
                                if (nxCultureName == Constants.CultureNameJaJP)
                                {
                                    //日本語(ja-JP) 
                                    this.FLanguage = Constants.JapaneseCharCode;
                                }
                                else
                                {
                                    // Reached for any five-character name with 'J' at index 3 that
                                    // is not CultureNameJaJP.
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'C':
                                if (nxCultureName == Constants.CultureNameZhCN)
                                {
                                    //簡体字(zh-CN) 
                                    this.FLanguage = Constants.ChineseCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'K':
                                if (nxCultureName == Constants.CultureNameKoKR)
                                {
                                    //韓国語(ko-KR)
                                    this.FLanguage = Constants.KoreanCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'T':
                                if (nxCultureName == Constants.CultureNameZhTW)
                                {
                                    //繁体字(zh-TW) 
                                    this.FLanguage = Constants.TaiwaneseCharCode;
                                }
                                else
                                {
                                    // Two culture constants share the 'T' branch, so the name is
                                    // compared against both before falling back to EuropeCharCode.
                                    if (nxCultureName == Constants.CultureNameTrTR)
                                    {
                                        //トルコ語（tr-TR）
                                        this.FLanguage = Constants.TurkishCharCode;
                                    }
                                    else
                                    {
                                        this.FLanguage = Constants.EuropeCharCode;
                                    }
                                }
                                break;
                            case 'P':
                                if (nxCultureName == Constants.CultureNamePlPL)
                                {
                                    //ポーランド語（pl-PL）
                                    this.FLanguage = Constants.EastEuropeCharCode;
                                }
                                else
                                {
                                    // Both outcomes of this inner test assign EuropeCharCode;
                                    // within the 'P' branch only a match on CultureNamePlPL gives
                                    // a different code page.
                                    if (nxCultureName == Constants.CultureNamePtBR)
                                    {
                                        //ポルトガル語（pt-BR）
                                        this.FLanguage = Constants.EuropeCharCode;
                                    }
                                    else
                                    {
                                        this.FLanguage = Constants.EuropeCharCode;
                                    }
                                }
                                break;
                            case 'R':
                                if (nxCultureName == Constants.CultureNameRuRU)
                                {
                                    //ロシア語（ru-RU）
                                    this.FLanguage = Constants.RussianCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            // In this branch and the four after it ('D', 'F', 'E', 'I') both
                            // outcomes assign EuropeCharCode, so the string comparison does not
                            // change the result.
                            case 'U':
                                if (nxCultureName == Constants.CultureNameFrCA)
                                {
                                    //カナダ（fr-CA）
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'D':
                                if (nxCultureName == Constants.CultureNameDeDE)
                                {
                                    //ドイツ（de-DE）
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'F':
                                if (nxCultureName == Constants.CultureNameFrFR)
                                {
                                    //フランス（fr-FR）
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'E':
                                if (nxCultureName == Constants.CultureNameEsES)
                                {
                                    //スペイン（es-ES）
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            case 'I':
                                if (nxCultureName == Constants.CultureNameItIT)
                                {
                                    //イタリア（it-IT）
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                else
                                {
                                    this.FLanguage = Constants.EuropeCharCode;
                                }
                                break;
                            // A fourth character with no case of its own, such as 'S', gets
                            // EuropeCharCode.
                            default:
                                this.FLanguage = Constants.EuropeCharCode;
                                break;
                        }
                        break;
                    default:
                        this.FLanguage = Constants.EuropeCharCode;
                        break;
                }
            }
            else
            {
                // Null, empty or whitespace-only names also default to EuropeCharCode, so every
                // path through the constructor assigns FLanguage from one of the Constants code
                // values.
                this.FLanguage = Constants.EuropeCharCode;
            }
        }

        /// <summary>
        /// MESファイル読込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>成功(true)/失敗(false)</returns>
        /// <exception cref="FileNotFoundException">ファイルが存在しない場合の例外</exception>
        public bool getMesFile(string filePath)
        {
            // ret stays false until every step has passed; each early return hands that false back
            // to the caller.
            bool ret = false;
            string msg = string.Empty;
            // The reflected method name ("getMesFile") prefixes every log line written from this
            // method.
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                //ファイルの存在を確認
                if (!checkFileExist(filePath))
                {
                    // checkFileExist has already logged the missing path; throwing here lets the
                    // dedicated catch below rethrow it instead of logging it again as a generic
                    // error.
                    throw new FileNotFoundException();
                }

                //ファイルのバイトデータを取得
                byte[] mesFileData = this.getByteData(filePath);
                // getByteData returns null after logging its own read error, so a null ends the
                // load with false without another entry.
                if (mesFileData == null)
                {
                    return ret;
                }

                //クラスメンバへのデータ設定
                if (!this.setClassMember(filePath, mesFileData))
                {
                    // When this returns false the structure fields may already be partly filled
                    // from this file; nothing resets them.
                    return ret;
                }

                // Reached only after the bytes were read and every section for the extension was
                // parsed, and for MEA also saved and converted.
                ret = true;
            }
            catch (FileNotFoundException)
            {
                // Rethrown unchanged; this is the only failure that leaves getMesFile as an
                // exception rather than false.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is logged with the path, message and stack trace and turned
                // into false.
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + filePath + Constants.END_OF_SENTENCE +
                    ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 214);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// ファイルの存在を確認する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool checkFileExist(string filePath)
        {
            // File.Exists returns false rather than throwing for a null, empty, malformed or
            // inaccessible path, so the else branch covers those cases too and logs the path.
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                //ファイルの存在を確認
                if (File.Exists(filePath))
                {
                    ret = true;
                }
                else
                {
                    msg = Constants.MES_READ_ORIGINAL_FILE_DOES_NOT_EXIST + filePath + Constants.LINE;
                    TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 253);
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                // A throw here also yields false, which getMesFile treats exactly like a missing
                // file.
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + filePath +
                          Constants.END_OF_SENTENCE + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 262);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// ファイルデータをバイト形式で取得する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>取得バイトデータ</returns>
        private byte[] getByteData(string filePath)
        {
            byte[] ret;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // The file is opened read-only and its whole content is loaded into one array
                // sized by the stream length; a 2,048-byte file gives a 2,048-element array.
                using (FileStream mesFileStream = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    ret = new byte[mesFileStream.Length];
                    mesFileStream.Read(ret, 0, ret.Length);
                }
            }
            catch (Exception ex)
            {
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + filePath +
                          Constants.END_OF_SENTENCE + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 305);
                // On any open or read failure the error is logged and null is returned, which
                // getMesFile checks for.
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// バイトデータから、クラスメンバへデータを設定する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileData">取得バイトデータ</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setClassMember(string filePath, byte[] mesFileData)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // The byte array is wrapped in one MemoryStream; each set*File method builds its
                // BinaryReader on this stream starting at position 0, and the stream is disposed
                // once parsing ends.
                using (MemoryStream mesFileDataStream = new MemoryStream(mesFileData))
                {
                    // 拡張子により処理を切り替える
                    if (Constants.FILE_EXTENTION_MTP == Path.GetExtension(filePath.ToLower()))
                    {
                        // MtpFile
                        if (!this.setMtpFile(filePath, mesFileDataStream))
                        {
                            return ret;
                        }
                    }
                    else if (Constants.FILE_EXTENTION_MES == Path.GetExtension(filePath.ToLower()))
                    {
                        // MesFile
                        if (!this.setMesFile(filePath, mesFileDataStream))
                        {
                            return ret;
                        }
                    }
                    else if (Constants.FILE_EXTENTION_MEA == Path.GetExtension(filePath.ToLower()))
                    {
                        // MeaFile
                        if (!this.setMeaFile(filePath, mesFileDataStream))
                        {
                            return ret;
                        }
                    }
                    else
                    {
                        // Any other extension, including a path with none, is logged as
                        // unsupported and the load fails before any section is read.
                        msg = Constants.MES_READ_NOT_SUPPORTED_FILE + filePath;
                        TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 368);
                        return ret;
                    }
                }

                // MEAファイルの場合、アーカイヴデータを保存し、ファイル名を変換する
                if (Constants.FILE_EXTENTION_MEA == Path.GetExtension(filePath.ToLower()))
                {
                    List<FileNameConversion> conversionList;
                    if (!FArchiveData.SaveArchiveData(filePath, out conversionList))
                    {
                        return ret;
                    }
                    if (!this.ConvertFilename(conversionList))
                    {
                        return ret;
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                // Unlike getMesFile, this log line carries no file path, only the exception
                // message and stack trace.
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 398);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// MESファイルの情報を、クラスメンバへ設定する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileDataStream">MESファイルのバイトデータからなるメモリストリーム</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setMesFile(string filePath, MemoryStream mesFileDataStream)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                //引数のメモリストリームから、バイナリリーダを作成
                using (BinaryReader mesFileDataReader = new BinaryReader(mesFileDataStream, Encoding.GetEncoding(this.FLanguage)))
                {
                    //バイナリリーダから、MESファイルとして扱えるようクラスメンバにデータを設定
                    if (!this.setMesFileData(filePath, mesFileDataReader))
                    {
                        // setMesFileData has already stopped at the first section that failed,
                        // leaving that field null.
                        return ret;
                    }
                }
                // A MES file has no archive section, so archive data left from an earlier MEA load
                // on this instance is cleared; this only runs when parsing succeeded.
                FArchiveData = null;
                ret = true;
            }
            catch (Exception ex)
            {
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 449);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// MEAファイルの情報を、クラスメンバへ設定する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileDataStream">MEAファイルのバイトデータからなるメモリストリーム</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setMeaFile(string filePath, MemoryStream mesFileDataStream)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            // The MEA layout is an archive section followed by a complete MES layout. Both calls
            // below share one reader, so setMeaFileData must run first; setMesFileData then
            // continues at the offset where the archive data ended.
            try
            {
                //引数のメモリストリームから、バイナリリーダを作成
                using (BinaryReader mesFileDataReader = new BinaryReader(mesFileDataStream, Encoding.GetEncoding(this.FLanguage)))
                {
                    //バイナリリーダから、MEAファイルの一部として扱えるようクラスメンバにデータを設定
                    if (!this.setMeaFileData(filePath, mesFileDataReader))
                    {
                        return ret;
                    }
                    //バイナリリーダから、MEAファイルとして扱えるようクラスメンバにデータを設定
                    if (!this.setMesFileData(filePath, mesFileDataReader))
                    {
                        // If the MES part fails, FArchiveData stays filled from the archive
                        // section, but false stops setClassMember from saving it.
                        return ret;
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 502);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// MTPファイルの情報を、クラスメンバへ設定する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileDataStream">MTPファイルのバイトデータからなるメモリストリーム</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setMtpFile(string filePath, MemoryStream mesFileDataStream)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                //引数のメモリストリームから、バイナリリーダを作成
                using (BinaryReader mesFileDataReader = new BinaryReader(mesFileDataStream, Encoding.GetEncoding(this.FLanguage)))
                {
                    // フレーム情報構造体の取得
                    this.FFrame = new Frame();
                    // GetFrame returns a new Frame or null, replacing the instance created just
                    // before. The frame must come first because its FileVersionNum steers how
                    // Settings and Document are read.
                    this.FFrame = this.FFrame.GetFrame(mesFileDataReader, this.FLanguage);
                    if (this.FFrame == null)
                    {
                        msg = Constants.MES_READ_CREATION_FAILURES_FRAME;
                        return ret;
                    }

                    // サムネイル情報構造体の取得
                    this.FBitmap = new Bitmap();
                    // The thumbnail follows the frame in both the MTP and the MES layout.
                    this.FBitmap = this.FBitmap.GetBitmap(mesFileDataReader);
                    if (this.FBitmap == null)
                    {
                        msg = Constants.MES_READ_CREATION_FAILED_STRUCTURE_THUMBNAIL;
                        return ret;
                    }

                    // 設定情報構造体の取得
                    this.FSettings = new Settings();
                    // An MTP stream has no file lock section and stores Settings before Document,
                    // the reverse of the order in setMesFileData; swapping these calls would make
                    // each reader start at the wrong offset.
                    this.FSettings = this.FSettings.getSettings(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
                    if (this.FSettings == null)
                    {
                        msg = Constants.MES_READ_CREATION_FAILURE_CONFIGURATION_STRUCTURE;
                        return ret;
                    }

                    // ドキュメントデータ構造体の取得
                    this.FDocument = new Document();
                    this.FDocument = this.FDocument.GetDocument(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
                    if (this.FDocument == null)
                    {
                        msg = Constants.MES_READ_CREATION_FAILURE_DOCUMENT_DATA_STRUCTURE;
                        return ret;
                    }

                    // MesFileのデータ長の設定
                    long objectSectionLen = mesFileDataReader.BaseStream.Length - mesFileDataReader.BaseStream.Position;

                    // オブジェクトデータ構造体の変数宣言
                    byte[] objectSectionData = new byte[objectSectionLen];
                    Array.Clear(objectSectionData, 0, (int)objectSectionLen);
                    long objectSectionIndex = 0;

                    // is64Bit is static and reassigned by every constructor from
                    // Environment.Is64BitOperatingSystem. Only on a 64-bit operating system is the
                    // native importer called; otherwise an info line is logged, objectSectionIndex
                    // stays 0, setObjectSection parses nothing, and this load does not assign
                    // FObjectSection.
                    if (is64Bit)
                    {
                        //プラットフォームがx64の場合
                        TheLogger.Info(Constants.BLANK_SPACE + methodName + Constants.MES_READ_OBJECT_SECTION_PATH + filePath + Constants.LINE,
                            Constants.MES_MODULE, Constants.SPLITTER, 584);
                        // Dll_ReadMesFile receives the path, the zeroed buffer that is parsed
                        // afterwards, its length and the current stream offset, plus the frame's
                        // FileVersionNum and CountCanvasWindowTabListSize. Its return value is
                        // passed to setObjectSection as the object section length. This MTP call
                        // passes 1 as the fifth argument where setMesFileData passes 0.
                        objectSectionIndex =
                            GetGraphObj64BitImporter.Dll_ReadMesFile(
                                filePath,
                                objectSectionData,
                                objectSectionLen,
                                mesFileDataReader.BaseStream.Position,
                                1,
                                this.FFrame.FileVersionNum,
                                this.FFrame.CountCanvasWindowTabListSize);
                    }
                    else
                    {
                        TheLogger.Info(Constants.BLANK_SPACE + methodName + Constants.MES_GET_OBJECT_SECTION_PATH + filePath + Constants.LINE,
                            Constants.MES_MODULE, Constants.SPLITTER, 598);
                    }

                    //オブジェクトセクションデータの取得
                    if (!this.setObjectSection(objectSectionData, objectSectionIndex))
                    {
                        msg = Constants.MES_READ_OBJECT_SECTION_DATA_CREATION_FAILURE;
                        // The section fields read before this point keep their values even though
                        // the load reports failure.
                        return ret;
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 630);
                ret = false;
            }

            // アーカイヴセクションは使わないため、nullセット
            this.FArchiveData = null;

            return ret;
        }

        /// <summary>
        /// MEAバイナリリーダから、クラスメンバへアーカイヴテータ構造体を作成する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileDataReader">MEAファイルのメモリストリームから作成したバイナリリーダ</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setMeaFileData(string filePath, BinaryReader mesFileDataReader)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            // アーカイヴテータ構造体の取得
            this.FArchiveData = new ArchiveData();
            // The reader is fresh here, so GetArchiveData starts at offset 0 of the MEA stream.
            // There is no try block: an exception propagates to setMeaFile, which logs it, while a
            // null result leaves FArchiveData null and returns false.
            this.FArchiveData = this.FArchiveData.GetArchiveData(mesFileDataReader, this.FLanguage);
            if (this.FArchiveData == null)
            {
                return ret;
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// MESバイナリリーダから、クラスメンバへデータを設定する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="mesFileDataReader">MESファイルのメモリストリームから作成したバイナリリーダ</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setMesFileData(string filePath, BinaryReader mesFileDataReader)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            // フレーム情報構造体の取得
            this.FFrame = new Frame();
            // No try block here either: an exception from any section reader propagates to
            // setMesFile or setMeaFile, which logs it and returns false.
            this.FFrame = this.FFrame.GetFrame(mesFileDataReader, this.FLanguage);
            if (this.FFrame == null)
            {
                return ret;
            }

            // サムネイル情報構造体の取得
            this.FBitmap = new Bitmap();
            // Each reader continues where the previous one stopped, so the order Frame, Bitmap,
            // FileLockData, Document, Settings, SearchCondition, BaseList, ListManager, Sort must
            // match the file layout. A failed section returns false at once, leaving its own field
            // null and the later fields unchanged.
            this.FBitmap = this.FBitmap.GetBitmap(mesFileDataReader);
            if (this.FBitmap == null)
            {
                return ret;
            }

            // ファイルロックデータ構造体の取得
            this.FFileLockData = new FileLockData();
            // The file lock section exists only in the MES layout, which includes the MES part of
            // an MEA file; setMtpFile skips it.
            this.FFileLockData = this.FFileLockData.GetFileLockData(mesFileDataReader);
            if (this.FFileLockData == null)
            {
                return ret;
            }

            // ドキュメントデータ構造体の取得
            this.FDocument = new Document();
            // FileVersionNum from the frame read above is passed to every later section reader in
            // this method.
            this.FDocument = this.FDocument.GetDocument(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
            if (this.FDocument == null)
            {
                return ret;
            }

            // 設定情報構造体の取得
            this.FSettings = new Settings();
            this.FSettings = this.FSettings.getSettings(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
            if (this.FSettings == null)
            {
                return ret;
            }

            // 検索条件データ構造体の取得
            this.FSearchCondition = new SearchCondition();
            // SearchCondition must be read before Sort, whose reader needs the number of
            // conditions found here.
            this.FSearchCondition = this.FSearchCondition.getSearchCondition(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
            if (this.FSearchCondition == null)
            {
                return ret;
            }

            // リストファイル管理構造体の取得
            this.FBaseList = new BaseList();
            this.FBaseList = this.FBaseList.getBaseList(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
            if (this.FBaseList == null)
            {
                return ret;
            }

            // リスト情報構造体の取得
            this.FListManager = new ListManager();
            this.FListManager = this.FListManager.getListManager(mesFileDataReader, this.FFrame.FileVersionNum, this.FLanguage);
            if (this.FListManager == null)
            {
                return ret;
            }

            // ソート順データ構造体の取得
            int totalSearchConditionCount = 0;

            // A null totalSearchConditionList counts as 0, so getSort is then called with zero
            // conditions; with three conditions in the list, getSort receives 3.
            if (this.FSearchCondition.totalSearchConditionList != null)
            {
                totalSearchConditionCount = this.FSearchCondition.totalSearchConditionList.Count();
            }

            this.FSort = new Sort();
            this.FSort = this.FSort.getSort(mesFileDataReader, this.FFrame.FileVersionNum, totalSearchConditionCount, this.FLanguage);
            if (this.FSort == null)
            {
                return ret;
            }

            // MesFileのデータ長の設定
            long objectSectionLen = mesFileDataReader.BaseStream.Length - mesFileDataReader.BaseStream.Position;

            // オブジェクトデータ構造体の変数宣言
            byte[] objectSectionData = new byte[objectSectionLen];
            Array.Clear(objectSectionData, 0, (int)objectSectionLen);
            long objectSectionIndex = 0;

            if (is64Bit)
            {
                //プラットフォームがx64の場合
                TheLogger.Info(Constants.BLANK_SPACE + methodName + Constants.MES_READ_OBJECT_SECTION_PATH + filePath + Constants.LINE,
                    Constants.MES_MODULE, Constants.SPLITTER, 786);
                // Same native call as in setMtpFile, but with 0 as the fifth argument and with the
                // offset taken after the Sort section.
                objectSectionIndex =
                    GetGraphObj64BitImporter.Dll_ReadMesFile(
                        filePath,
                        objectSectionData,
                        objectSectionLen,
                        mesFileDataReader.BaseStream.Position,
                        0,
                        this.FFrame.FileVersionNum,
                        this.FFrame.CountCanvasWindowTabListSize);
            }
            else
            {
                // On a 32-bit operating system the object section is skipped: objectSectionIndex
                // stays 0 and the load still succeeds.
                TheLogger.Info(Constants.BLANK_SPACE + methodName + Constants.MES_GET_OBJECT_SECTION_PATH + filePath + Constants.LINE,
                    Constants.MES_MODULE, Constants.SPLITTER, 800);
            }

            //オブジェクトセクションデータの取得
            if (!this.setObjectSection(objectSectionData, objectSectionIndex))
            {
                return ret;
            }

            // Reached only when every section, and the object section when it was read, parsed
            // without a null result.
            ret = true;

            return ret;
        }

        /// <summary>
        /// オブジェクトセクションデータから、クラスメンバへオブジェクトデータ構造体を作成する
        /// </summary>
        /// <param name="objectSectionData">オブジェクトセクションデータ</param>
        /// <param name="objectSectionLen">オブジェクトセクション長</param>
        /// <returns>成功(true)/失敗(false)</returns>
        private bool setObjectSection(byte[] objectSectionData, long objectSectionLen)
        {
            bool ret = false;
            string msg = string.Empty;
            string methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // オブジェクトデータ長エラーチェック
                if (objectSectionLen > 0)
                {
                    //オブジェクトセクションデータからメモリストリームを作成
                    using (MemoryStream objectSectionDataStream = new MemoryStream(objectSectionData))
                    {
                        //オブジェクトデータ構造体の取得
                        this.FObjectSection = this.getObjectSection(objectSectionDataStream, objectSectionLen);
                        if (this.FObjectSection == null)
                        {
                            msg = Constants.MES_READ_CREATION_FAILURE_DATA_STRUCTURE_OBJECT_SECTION;
                            return ret;
                        }
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                msg = Constants.MES_APP_GENERIC_ERR_SEQ001;
                msg = msg + Constants.MES_PARSE_ERROR_EXCEPTION + ex.Message + Constants.FORMAT_LINE + ex.StackTrace + Constants.LINE;
                // Exceptions from getObjectSection are logged here, so setMesFileData and
                // setMtpFile only see false.
                TheLogger.Error(Constants.BLANK_SPACE + methodName + msg, Constants.MES_MODULE, Constants.SPLITTER, 874);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// OCXバージョンのチェックメソッド(フルパターン，タブ1，セパレート)
        /// </summary>
        /// <param name="oCXSerialization">OCXバージョン情報構造体</param>
        /// <returns>正常(true)/異常(false)</returns>
        private bool IsValidGraphOCXSerialization(OCXSerialization oCXSerialization)
        {
            //タブ番号チェック
            if (oCXSerialization.tabCountValue < 0 ||
                oCXSerialization.tabCountValue > FIfIdKMXYGraph)
            {
                // Reached when the tab number is outside 0 to FIfIdKMXYGraph, which is 10; a value
                // of 10 passes, while 11 or -1 lands here.
                return false;
            }

            //グルーピング番号チェック
            if (oCXSerialization.groupId < 0 ||
                oCXSerialization.groupId > FIfIdKMXYGraph)
            {
                // The grouping number uses the same 0 to 10 range as the tab number.
                return false;
            }

            //上位バージョンチェック
            if (oCXSerialization.majorVersionNo < 0 ||
                oCXSerialization.majorVersionNo > 0xffff)
            {
                // Both version numbers must fit the unsigned 16-bit range 0 to 0xffff (65535);
                // 65536 or -1 fails.
                return false;
            }

            //下位バージョンチェック
            if (oCXSerialization.minorVersionNo < 0 ||
                oCXSerialization.minorVersionNo > 0xffff)
            {
                return false;
            }

            // The four checks are independent, so the first value out of range decides; only an
            // object with all four values in range is valid.
            return true;
        }
    }
}
