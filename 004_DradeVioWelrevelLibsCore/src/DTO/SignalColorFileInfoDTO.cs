/*
 * Two versions of a DTO that describe a signal color file: its name, observer, illuminant,
 * parameter count and the collection of signal color parameters, with V2 adding a DBID string.
 * Both carry the JsonObject id SignalColorFileInfo, and their keys match their property names
 * except Dbid, whose key is DBID. Each class has a single constructor whose parameter names match
 * the JSON keys ignoring case, so Json.NET builds the object through it; Version is set there to 1
 * or 2 and is never serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{

    [JsonObject("SignalColorFileInfo")]
    public class SignalColorFileInfoDTO_V1 : ISignalColorFileInfoDTO
    {
        #region Ver.1

        /// <summary>
        /// 信号値パラメータ一覧
        /// </summary>
        [JsonProperty("SignalColorParameterCollection")]
        public ISignalColorParameterCollectionDTO SignalColorParameterCollection
        {
            get => _signalColorParameterCollection;
            set => _signalColorParameterCollection = value;
        }
        private ISignalColorParameterCollectionDTO _signalColorParameterCollection;

        /// <summary>
        /// ファイル名
        /// </summary>
        [JsonProperty("FileName")]
        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }
        private string _fileName;

        /// <summary>
        /// 視野
        /// </summary>
        [JsonProperty("Observer")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ObserverEnum.Unknown)]
        public ObserverEnum Observer
        {
            // The converter receives ObserverEnum.Unknown as a constructor argument from the
            // attribute; Illuminant below receives IlluminantEnum.NONE the same way.
            get => _observer;
            set => _observer = value;
        }
        private ObserverEnum _observer;

        /// <summary>
        /// 光源
        /// </summary>
        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), IlluminantEnum.NONE)]
        public IlluminantEnum Illuminant
        {
            get => _illuminant;
            set => _illuminant = value;
        }
        private IlluminantEnum _illuminant;

        /// <summary>
        /// インクチャンネル数
        /// </summary>
        [JsonProperty("NumOfParameter")]
        public int NumOfParameter
        {
            get => _numOfParameter;
            set => _numOfParameter = value;
        }
        /// <summary>
        /// The count is stored apart from SignalColorParameterCollection; neither the constructor
        /// nor the setters compare it with the number of entries in that collection.
        /// </summary>
        private int _numOfParameter;
        #endregion

        #region Ver.共通

        /// <summary>
        /// DTO.Versionプロパティ
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Parameter order differs from the property order: file name and count come first and the
        /// collection comes last, so positional callers must follow this signature, not the class
        /// layout.
        /// </summary>
        public SignalColorFileInfoDTO_V1(string fileName, int numOfParameter, ObserverEnum observer, IlluminantEnum illuminant, ISignalColorParameterCollectionDTO signalColorParameterCollection)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            SignalColorParameterCollection = signalColorParameterCollection;
            FileName = fileName;
            Observer = observer;
            Illuminant = illuminant;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 1;

            // Assigned after the version; these assignments do not depend on one another, so their
            // order carries no meaning.
            NumOfParameter = numOfParameter;
        }


        #endregion
    }

    /// <summary>
    /// Shares the JsonObject id with SignalColorFileInfoDTO_V1; in the data, the added DBID key is
    /// the only difference, so a V1 document read into this class leaves Dbid null.
    /// </summary>
    [JsonObject("SignalColorFileInfo")]
    public class SignalColorFileInfoDTO_V2 : ISignalColorFileInfoDTO
    {
        #region Ver.2

        /// <summary>
        /// 信号値パラメータ一覧
        /// </summary>
        [JsonProperty("SignalColorParameterCollection")]
        public ISignalColorParameterCollectionDTO SignalColorParameterCollection
        {
            get => _signalColorParameterCollection;
            set => _signalColorParameterCollection = value;
        }
        private ISignalColorParameterCollectionDTO _signalColorParameterCollection;

        /// <summary>
        /// ファイル名
        /// </summary>
        [JsonProperty("FileName")]
        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }
        private string _fileName;

        /// <summary>
        /// 視野
        /// </summary>
        [JsonProperty("Observer")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ObserverEnum.Unknown)]
        public ObserverEnum Observer
        {
            get => _observer;
            set => _observer = value;
        }
        private ObserverEnum _observer;

        /// <summary>
        /// 光源
        /// </summary>
        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), IlluminantEnum.NONE)]
        public IlluminantEnum Illuminant
        {
            get => _illuminant;
            set => _illuminant = value;
        }
        private IlluminantEnum _illuminant;
        /// <summary>
        /// DBID(v2で追加)
        /// </summary>
        [JsonProperty("DBID")]
        public string Dbid
        {
            get => _dbid;
            set => _dbid = value;
        }
        /// <summary>
        /// Json.NET matches the key DBID to the constructor parameter dbid ignoring case; no format
        /// is checked, so any string, or null, is kept.
        /// </summary>
        private string _dbid;

        /// <summary>
        /// インクチャンネル数
        /// </summary>
        [JsonProperty("NumOfParameter")]
        public int NumOfParameter
        {
            get => _numOfParameter;
            set => _numOfParameter = value;
        }
        private int _numOfParameter;
        #endregion

        #region Ver.共通

        /// <summary>
        /// DTO.Versionプロパティ
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Takes the same arguments as the V1 constructor with dbid inserted just before the
        /// collection, so a call moved from V1 to V2 gains one argument in that position.
        /// </summary>
        public SignalColorFileInfoDTO_V2(string fileName, int numOfParameter, ObserverEnum observer, IlluminantEnum illuminant, string dbid, ISignalColorParameterCollectionDTO signalColorParameterCollection)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            SignalColorParameterCollection = signalColorParameterCollection;
            FileName = fileName;
            Observer = observer;
            Illuminant = illuminant;
            Dbid = dbid;
            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 2;

            NumOfParameter = numOfParameter;
        }


        #endregion
    }


}
