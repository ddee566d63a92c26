/*
 * These plain record classes hold values read from a mes file: user formulas, items, tolerance
 * ranges, supplementary information, signal colours, optional and polygonal tolerances, and sort
 * settings. Each property only stores and returns its backing field, with no checks, so it holds
 * whatever the reader or the caller assigns. Sort.getSort is the only method with logic. It reads
 * a sort block in a fixed field order from a BinaryReader that the caller has already positioned,
 * and it compares the file version against thresholds to decide which fields are present. On any
 * read failure it logs through TheLogger and returns null instead of throwing, so callers must
 * test the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class UserFormula
    {
        /// <summary>
        /// ユーザーフォーミュラーID
        /// </summary>
        private int userFormulaIndexNumber;
        /// <summary>
        /// ユーザーフォーミュラー数式（前）
        /// </summary>
        private string _userFormulaBeforeString;
        /// <summary>
        /// ユーザーフォーミュラー数式（後）
        /// </summary>
        private string _userFormulaAfterString;
        /// <summary>
        /// ユーザーフォーミュラータイトル
        /// </summary>
        private string _userFormulaTitleString;

        /// <summary>
        /// ユーザーフォーミュラーID
        /// </summary>
        public int userFormulaId
        {
            // The setter accepts any int, including zero and negatives, and nothing here checks
            // that ids are unique across a set of formulas.
            get { return userFormulaIndexNumber; }
            set { userFormulaIndexNumber = value; }
        }
        /// <summary>
        /// ユーザーフォーミュラー数式（前）
        /// </summary>
        public string userFormulaBeforeString
        {
            // The before and after formula strings start as null and stay null until assigned, so
            // readers of these properties must handle null.
            get { return _userFormulaBeforeString; }
            set { _userFormulaBeforeString = value; }
        }
        /// <summary>
        /// ユーザーフォーミュラー数式（後）
        /// </summary>
        public string userFormulaAfterString
        {
            get { return _userFormulaAfterString; }
            set { _userFormulaAfterString = value; }
        }
        /// <summary>
        /// ユーザーフォーミュラータイトル
        /// </summary>
        public string userFormulaTitleString
        {
            // The title is stored independently of the two formula strings, and nothing requires
            // all three to be set together.
            get { return _userFormulaTitleString; }
            set { _userFormulaTitleString = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class Item
    {
        /// <summary>
        /// item No
        /// </summary>
        private int itemIndexNumber;
        /// <summary>
        /// アイテム数
        /// </summary>
        private int itemDigit;
        /// <summary>
        /// 統計値のアイテム数
        /// </summary>
        private int statisticsItemDigit;

        /// <summary>
        /// アイテムのID
        /// </summary>
        public int itemId
        {
            // The id defaults to 0 when it is never assigned, so a 0 id cannot be told apart from
            // an item whose id was never set.
            get { return itemIndexNumber; }
            set { itemIndexNumber = value; }
        }

        /// <summary>
        /// アイテム数
        /// </summary>
        public int digit
        {
            // digit and statisticsDigit are independent ints, and nothing here keeps one in step
            // with the other.
            get { return itemDigit; }
            set { itemDigit = value; }
        }

        /// <summary>
        /// 統計値のアイテム数
        /// </summary>
        public int statisticsDigit
        {
            get { return statisticsItemDigit; }
            set { statisticsItemDigit = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class ToleranceCountNMap
    {
        /// <summary>
        /// 許容幅Numaの要素
        /// </summary>
        private int _structTagToleranceIndex;
        /// <summary>
        /// 許容幅（上限値）
        /// </summary>
        private float _toleranceUpperValue;
        /// <summary>
        /// 許容幅（下限値）
        /// </summary>
        private float _toleranceLowerValue;
        /// <summary>
        /// 許容幅 判定フラグ
        /// </summary>
        private ushort _toleranceJudgmentFlag;

        /// <summary>
        /// 許容幅Numaの要素
        /// </summary>
        public int structTagToleranceIndex
        {
            // The index is stored as given and is not checked against the bounds of any collection
            // it may refer to.
            get { return _structTagToleranceIndex; }
            set { _structTagToleranceIndex = value; }
        }
        /// <summary>
        /// 許容幅（上限値）
        /// </summary>
        public float toleranceUpperValue
        {
            // The upper and lower limits are set separately, so nothing keeps the lower value at
            // or below the upper one; code comparing them must handle either order.
            get { return _toleranceUpperValue; }
            set { _toleranceUpperValue = value; }
        }
        /// <summary>
        /// 許容幅（下限値）
        /// </summary>
        public float toleranceLowerValue
        {
            get { return _toleranceLowerValue; }
            set { _toleranceLowerValue = value; }
        }
        /// <summary>
        /// 許容幅 判定フラグ
        /// </summary>
        public ushort toleranceJudgmentFlag
        {
            // As a ushort, the flag holds 0 to 65535, and only the code that reads it gives each
            // value its meaning.
            get { return _toleranceJudgmentFlag; }
            set { _toleranceJudgmentFlag = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class SupplementaryInformation
    {
        /// <summary>
        /// 附属情報のタイトル
        /// </summary>
        private string _supplementaryInformationTitle;
        /// <summary>
        /// 履歴情報文字列
        /// </summary>
        private List<string> _historyList;
        /// <summary>
        /// ７×９配置テーブル表示の数値表示
        /// </summary>
        private byte _numerical;

        /// <summary>
        /// 附属情報のタイトル
        /// </summary>
        public string supplementaryInformationTitle
        {
            get { return _supplementaryInformationTitle; }
            set { _supplementaryInformationTitle = value; }
        }
        /// <summary>
        /// 履歴情報文字列
        /// </summary>
        public List<string> historyList
        {
            // The getter returns the stored list itself, so adding to the returned list changes
            // this object; the list is null until one is assigned.
            get { return _historyList; }
            set { _historyList = value; }
        }
        /// <summary>
        /// ７×９配置テーブル表示の数値表示
        /// </summary>
        public byte numerical
        {
            // As a byte, the value is limited to 0 to 255, so a caller assigning a wider number
            // must convert it first.
            get { return _numerical; }
            set { _numerical = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class SignalColorIndex
    {
        /// <summary>
        /// 信号色NOの番号
        /// </summary>
        private int _signalColorIndexNumber;
        /// <summary>
        /// 附属情報信号色タイトル
        /// </summary>
        private string _signalColorIndexTitle;

        /// <summary>
        /// 信号色NOの番号
        /// </summary>
        public int signalColorIndexNumber
        {
            // The number and the title are set separately, and nothing links a given number to a
            // particular title.
            get { return _signalColorIndexNumber; }
            set { _signalColorIndexNumber = value; }
        }
        /// <summary>
        /// 附属情報信号色タイトル
        /// </summary>
        public string signalColorIndexTitle
        {
            get { return _signalColorIndexTitle; }
            set { _signalColorIndexTitle = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class OptionalTolerance
    {
        /// <summary>
        /// OptionalToleranceの番号
        /// </summary>
        private int _optionalToleranceMappingIndexNumber;
        /// <summary>
        /// optionalToleranceタイトル文字列
        /// </summary>
        private string _optionalToleranceTitle;
        /// <summary>
        /// 任意許容幅数式(solidTolerance or polygonalTolerance ) 選択用フラグ
        /// </summary>
        private ushort _flagForSelectedTolerance;
        /// <summary>
        /// 多角形形状中の1座標情報格納文字列
        /// </summary>
        private List<PolygonalTolerancestruct> _polygonalTolerancestructList;
        /// <summary>
        /// This backing field defaults to 0 and is not set by any code in this file.
        /// </summary>
        private int _observer;

        /// <summary>
        /// OptionalToleranceの番号
        /// </summary>
        public int optionalToleranceMappingIndexNumber
        {
            get { return _optionalToleranceMappingIndexNumber; }
            set { _optionalToleranceMappingIndexNumber = value; }
        }
        /// <summary>
        /// optionalToleranceタイトル文字列
        /// </summary>
        public string optionalToleranceTitle
        {
            get { return _optionalToleranceTitle; }
            set { _optionalToleranceTitle = value; }
        }
        /// <summary>
        /// 任意許容幅数式(solidTolerance or polygonalTolerance ) 選択用フラグ
        /// </summary>
        public ushort flagForSelectedTolerance
        {
            // The flag is not checked against the polygon list, so a flag value and an empty or
            // null list can be stored together.
            get { return _flagForSelectedTolerance; }
            set { _flagForSelectedTolerance = value; }
        }
        /// <summary>
        /// 多角形形状中の1座標情報格納文字列
        /// </summary>
        public List<PolygonalTolerancestruct> polygonalTolerancestructList
        {
            // As with historyList, the getter returns the list itself, and the list stays null
            // until assigned.
            get { return _polygonalTolerancestructList; }
            set { _polygonalTolerancestructList = value; }
        }
        public int observer
        {
            get { return _observer; }
            set { _observer = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class PolygonalTolerancestruct
    {
        /// <summary>
        /// 多角形形状中の1座標のX値
        /// </summary>
        private double _xValueInPolygonalStruct;
        /// <summary>
        /// 多角形形状中の1座標のY値
        /// </summary>
        private double _yValueInPolygonalStruct;
        /// <summary>
        /// 多角形形状中の1座標のZ値
        /// </summary>
        private int _wavelength;

        /// <summary>
        /// 多角形形状中の1座標のX値
        /// </summary>
        public double xValueInPolygonalStruct
        {
            // X and Y are doubles while wavelength is an int, so a fractional value must be
            // converted by the caller before it is assigned to wavelength.
            get { return _xValueInPolygonalStruct; }
            set { _xValueInPolygonalStruct = value; }
        }
        /// <summary>
        /// 多角形形状中の1座標のY値
        /// </summary>
        public double yValueInPolygonalStruct
        {
            get { return _yValueInPolygonalStruct; }
            set { _yValueInPolygonalStruct = value; }
        }
        /// <summary>
        /// 多角形形状中の1座標のZ値
        /// </summary>
        public int wavelength
        {
            get { return _wavelength; }
            set { _wavelength = value; }
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class Sort
    {
        /// <summary>
        /// ユーザーソート条件
        /// </summary>
        private List<SortCondition> _sortConditionList;
        /// <summary>
        /// ソートグループ名
        /// </summary>
        private string _groupName;
        /// <summary>
        /// 閾値条件設定ツリーの数
        /// </summary>
        private int _treeCount;
        /// <summary>
        /// UVCUTテーブルの情報のバージョンアップで従来のutUvCutキーから分離したもの
        /// </summary>
        private int _uVcutValue;

        /// <summary>
        /// ユーザーソート条件
        /// </summary>
        public List<SortCondition> sortConditionList
        {
            // getSort leaves this null for files older than version 2100000, and sets it to an
            // empty list when the stored count is zero or negative.
            get { return _sortConditionList; }
            set { _sortConditionList = value; }
        }
        /// <summary>
        /// ソートグループ名
        /// </summary>
        public string groupName
        {
            // The group name is read only for version 2100000 or later, and stays null otherwise.
            get { return _groupName; }
            set { _groupName = value; }
        }
        /// <summary>
        /// 閾値条件設定ツリーの数
        /// </summary>
        public int treeCount
        {
            // Depending on the version, this comes either from the stream or from the count the
            // caller passes in.
            get { return _treeCount; }
            set { _treeCount = value; }
        }
        /// <summary>
        /// UVCUTテーブルの情報のバージョンアップで従来のutUvCutキーから分離したもの
        /// </summary>
        public int uVcutValue
        {
            // This stays 0 for files below version 2200002, because getSort reads it only for
            // those versions.
            get { return _uVcutValue; }
            set { _uVcutValue = value; }
        }
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="mesFileDataStream">mesファイルデータクラス</param>
        /// <param name="fileVersionNum">ファイルのバージョン</param>
        /// <param name="totalSearchConditionCount">検索条件周りに使うカウント</param>
        /// <param name="encode">encode</param>
        /// <returns>データクラス</returns>
        public Sort getSort(BinaryReader mesFileDataStream, int fileVersionNum, int totalSearchConditionCount, int encode)
        {
            // デシリアライズ結果用
            Sort dataObj = null;
            // ロギング文字列用
            string logStr = string.Empty;
            // ロギング用メソッドの名称取得
            string methodName = MethodBase.GetCurrentMethod().Name;

            // Every read advances the reader, so the fields must be read in exactly this order; a
            // failure part way leaves the reader wherever it stopped.
            try
            {
                // A new object is filled and returned, so the instance on which getSort is called
                // is never changed; the method uses only its parameters.
                dataObj = new Sort();
                // The condition list and group name exist only from version 2100000 on. Below
                // that, the stream is not touched here and both stay null.
                if (fileVersionNum >= 2100000)
                {
                    //sortConditionListのカウント数を取得する
                    int sortConditionCount = mesFileDataStream.ReadInt32();
                    dataObj.sortConditionList = new List<SortCondition>();
                    //sortコンディションのリストをそのカウント数繰り返す
                    for (int j = 0; j < sortConditionCount; j++)
                    {
                        // For each condition, the stream holds a string, four Int32 values and
                        // another string, in that order.
                        SortCondition sortConditionData = new SortCondition();
                        // getStringData consumes the key from the stream using the encode value
                        // that the caller passed in.
                        sortConditionData.sortKey = MesFileData.getStringData(mesFileDataStream, encode);
                        // BinaryReader.ReadInt32 consumes four little-endian bytes, so each of
                        // these four reads moves the position by four.
                        sortConditionData.selectedSortData = mesFileDataStream.ReadInt32();
                        sortConditionData.sortOrder = mesFileDataStream.ReadInt32();
                        sortConditionData.sortDataBankValue = mesFileDataStream.ReadInt32();
                        sortConditionData.sortIndex = mesFileDataStream.ReadInt32();
                        sortConditionData.selectedSortString = MesFileData.getStringData(mesFileDataStream, encode);

                        // Conditions are added in stream order, so list order matches file order.
                        dataObj.sortConditionList.Add(sortConditionData);
                    }

                    // ソートグループ名
                    dataObj.groupName = MesFileData.getStringData(mesFileDataStream, encode);
                }

                // 閾値条件設定ツリーの数
                if (fileVersionNum > 2100004)
                {
                    // The comparison is strictly greater than 2100004, so a file at exactly
                    // 2100004 still takes the count from the parameter.
                    dataObj.treeCount = mesFileDataStream.ReadInt32();
                }
                else
                {
                    // For example, at version 2100003 the condition list and group name are read,
                    // and then treeCount is set to totalSearchConditionCount without reading the
                    // stream.
                    dataObj.treeCount = totalSearchConditionCount;
                }

                // UVCUTテーブルの情報のバージョンアップで従来のutUvCutキーから分離
                if (fileVersionNum >= 2200002)
                {
                    // For example, at version 2200002 the condition block, treeCount and this
                    // value are all read, and this Int32 is the last value consumed.
                    dataObj.uVcutValue = mesFileDataStream.ReadInt32();
                }
            }
            catch (Exception exception)
            {
                // The message is built from resource strings, followed by the exception message
                // and stack trace.
                logStr = Properties.Resources.RESOURCE_ID_FAILED_READ_FILE;
                logStr += Properties.Resources.RESOURCE_ID_FAILED_READ_FILE_DETAIL + exception.Message + Properties.Resources.RESOURCE_ID_STACKTRACE + exception.StackTrace + Properties.Resources.DATA_FILE_PATH;
                // The method name from reflection prefixes the message, and the log folder and
                // file name come from resources; the trailing number is passed through as given.
                TheLogger.Error(Properties.Resources.RESOURCE_ID_METHOD_NAME + methodName + logStr, Properties.Resources.RESOURCE_ID_LOGFOLDER_ERROR_PATH,
                Properties.Resources.RESOURCE_ID_NX_FILEIMPORT_FILENAME, 136);

                // The partly filled object is dropped so that callers never get a half-read Sort.
                // A null result covers every failure, including EndOfStreamException when the
                // stream ends early.
                dataObj = null;
            }
            // The return value is a complete new Sort on success, or null after a logged failure.
            return dataObj;
        }
    }
    /// <summary>
    /// mesファイルのフォーマットに準拠したデータクラス
    /// </summary>
    public class SortCondition
    {
        /// <summary>
        /// 評価キー
        /// </summary>
        private string _sortKey;
        /// <summary>
        /// ソート条件パネルで選択された条件
        /// </summary>
        private int _selectedSortData;
        /// <summary>
        /// 選択された条件の、昇降順の正順、逆順のインデックス
        /// </summary>
        private int _sortOrder;
        /// <summary>
        /// ソートで使用するデータバンク
        /// </summary>
        private int _sortDataBankValue;
        /// <summary>
        /// 項目番号
        /// </summary>
        private int _sortIndex;

        /// <summary>
        /// 選ばれたソート条件の名前
        /// </summary>
        private string _selectedSortString;

        /// <summary>
        /// 評価キー
        /// </summary>
        public string sortKey
        {
            // sortKey is read first and selectedSortString last within each condition, so these
            // properties follow the order of the stream.
            get { return _sortKey; }
            set { _sortKey = value; }
        }
        /// <summary>
        /// ソート条件パネルで選択された条件
        /// </summary>
        public int selectedSortData
        {
            get { return _selectedSortData; }
            set { _selectedSortData = value; }
        }
        /// <summary>
        /// 選択された条件の、昇降順の正順、逆順のインデックス
        /// </summary>
        public int sortOrder
        {
            // The order value is stored as the raw Int32 from the file, and it is not checked
            // against any set of allowed values.
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
        /// <summary>
        /// ソートで使用するデータバンク
        /// </summary>
        public int sortDataBankValue
        {
            // The data bank value is likewise a raw Int32, with no validation.
            get { return _sortDataBankValue; }
            set { _sortDataBankValue = value; }
        }
        /// <summary>
        /// 項目番号
        /// </summary>
        public int sortIndex
        {
            // sortIndex is stored separately from the condition's position in sortConditionList,
            // and nothing requires the two to match.
            get { return _sortIndex; }
            set { _sortIndex = value; }
        }
        /// <summary>
        /// 選ばれたソート条件の名前
        /// </summary>
        public string selectedSortString
        {
            get { return _selectedSortString; }
            set { _selectedSortString = value; }
        }
    }
}
