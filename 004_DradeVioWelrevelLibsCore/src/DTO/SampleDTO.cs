/*
 * Two versions of a sample DTO that bundle a measured sample's identifier, creation date, creating
 * user, history, measured values, name, tags, additional information and visual judgement into one
 * JSON object. Both use the same JSON keys; the only difference in shape is CreatedUserID, which
 * V1 holds as a plain string and V2 as a user-name DTO. Each class has a parameterless constructor
 * that chains to the full one with nine nulls, so Json.NET creates an empty instance and then sets
 * each property. Version is set only by the constructor, is excluded from JSON, and is 2 or 1
 * depending on the class.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Shares the JsonObject id "Sample" with SampleDTO_V1, so the id alone does not tell the
    /// versions apart; the class chosen for deserializing decides which Version the object reports.
    /// </summary>
    [JsonObject("Sample")]
    public class SampleDTO_V2 : ISampleDTO
    {

        #region Ver.1

        /// <summary>
        /// Data ID
        /// </summary>
        [JsonProperty("DataID")]
        public IDataGUIDDTO DataID
        {
            get => _dataID;
            set => _dataID = value;
        }
        private IDataGUIDDTO _dataID;

        /// <summary>
        /// Create Date
        /// </summary>
        [JsonProperty("CreatedDate")]
        public ICreatedDateDTO CreatedDate
        {
            get => _CreatedDate;
            set => _CreatedDate = value;
        }
        private ICreatedDateDTO _CreatedDate;

        /// <summary>
        /// 測定者(ユーザ)ID
        /// </summary>
        [JsonProperty("CreatedUserID")]
        public IUserNameDTO CreatedUserID
        {
            get => _createdUserID;
            set => _createdUserID = value;
        }
        /// <summary>
        /// V2 keeps the creating user as an IUserNameDTO object under the same key CreatedUserID
        /// that V1 uses for a bare string, so documents of the two versions differ in the value
        /// type under this key.
        /// </summary>
        private IUserNameDTO _createdUserID;

        /// <summary>
        /// History
        /// </summary>
        [JsonProperty("History")]
        public IDataHistoryCollectionDTO History
        {
            get => _history;
            set => _history = value;
        }
        private IDataHistoryCollectionDTO _history;

        /// <summary>
        /// Measurement values
        /// </summary>
        [JsonProperty("Data")]
        public IMeasuredDataDTO Data
        {
            get => _data;
            set => _data = value;
        }
        /// <summary>
        /// The measured values are typed as the interface IMeasuredDataDTO; this class adds no
        /// converter or type hint of its own, so reading this property depends on how the
        /// serializer is set up to pick a concrete type.
        /// </summary>
        private IMeasuredDataDTO _data;


        /// <summary>
        /// Sample Name
        /// </summary>
        [JsonProperty("Name")]
        public IDataNameDTO Name
        {
            get => _Name;
            set => _Name = value;
        }
        private IDataNameDTO _Name;

        /// <summary>
        /// Data Tag
        /// </summary>
        [JsonProperty("DataTags")]
        public IDataTagCollectionDTO DataTags
        {
            get => _dataTags;
            set => _dataTags = value;
        }
        private IDataTagCollectionDTO _dataTags;

        /// <summary>
        /// Additional Info
        /// </summary>
        [JsonProperty("AdditionalInfomation")]
        public IAdditionalInformationDTO AdditionalInfomation
        {
            // The JSON key is spelled exactly as in the attribute, and both versions use it;
            // changing the attribute changes the key that is written and the one that is matched
            // when reading.
            get => _AdditionalInfomation;
            set => _AdditionalInfomation = value;
        }
        private IAdditionalInformationDTO _AdditionalInfomation;

        /// <summary>
        /// Visual Judgement Value
        /// </summary>
        [JsonProperty("VisualJudgement")]
        public IVisualJudgementDTO VisualJudgement
        {
            get => _visualJudgement;
            set => _visualJudgement = value;
        }
        private IVisualJudgementDTO _visualJudgement;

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
        /// 引数なしのシリアライザ用のコンストラクタ
        /// </summary>
        public SampleDTO_V2()
            : this(null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// 基本Ver2.

        /// </summary>
        public SampleDTO_V2(IDataGUIDDTO dataId, ICreatedDateDTO date, IUserNameDTO userID, IDataHistoryCollectionDTO history, IMeasuredDataDTO data, IDataNameDTO name, IDataTagCollectionDTO tags, IAdditionalInformationDTO additionalInformation, IVisualJudgementDTO visualJudgement)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            DataID = dataId;
            // Every argument is stored as given with no null check; the parameterless constructor
            // relies on this to yield an instance whose properties are all null until the
            // serializer sets them.
            CreatedDate = date;
            CreatedUserID = userID;
            History = history;
            Data = data;
            Name = name;
            DataTags = tags;
            AdditionalInfomation = additionalInformation;
            // VisualJudgement is the last of nine arguments; the chained call from the
            // parameterless constructor passes nine nulls in this same order, so adding a
            // parameter means updating that call too.
            VisualJudgement = visualJudgement;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 2;
        }

        #endregion
    }

    /// <summary>
    /// Same layout and keys as SampleDTO_V2, except that CreatedUserID is a string, and the
    /// constructor sets Version to 1.
    /// </summary>
    [JsonObject("Sample")]
    public class SampleDTO_V1 : ISampleDTO
    {
        #region Ver.1

        /// <summary>
        /// Data ID
        /// </summary>
        [JsonProperty("DataID")]
        public IDataGUIDDTO DataID
        {
            get => _dataID;
            set => _dataID = value;
        }
        private IDataGUIDDTO _dataID;

        /// <summary>
        /// Create Date
        /// </summary>
        [JsonProperty("CreatedDate")]
        public ICreatedDateDTO CreatedDate
        {
            get => _CreatedDate;
            set => _CreatedDate = value;
        }
        private ICreatedDateDTO _CreatedDate;

        /// <summary>
        /// 測定者(ユーザ)名
        /// </summary>
        [JsonProperty("CreatedUserID")]
        public string CreatedUserID
        {
            get => _createdUserID;
            set => _createdUserID = value;
        }
        /// <summary>
        /// As a string, this property carries the user as a bare JSON string; the nine-null chained
        /// call still resolves to the full constructor because null converts to string just as it
        /// does to the interface types.
        /// </summary>
        private string _createdUserID;

        /// <summary>
        /// History
        /// </summary>
        [JsonProperty("History")]
        public IDataHistoryCollectionDTO History
        {
            get => _history;
            set => _history = value;
        }
        private IDataHistoryCollectionDTO _history;

        /// <summary>
        /// Measurement values
        /// </summary>
        [JsonProperty("Data")]
        public IMeasuredDataDTO Data
        {
            get => _data;
            set => _data = value;
        }
        private IMeasuredDataDTO _data;


        /// <summary>
        /// Sample Name
        /// </summary>
        [JsonProperty("Name")]
        public IDataNameDTO Name
        {
            get => _Name;
            set => _Name = value;
        }
        private IDataNameDTO _Name;

        /// <summary>
        /// Data Tag
        /// </summary>
        [JsonProperty("DataTags")]
        public IDataTagCollectionDTO DataTags
        {
            get => _dataTags;
            set => _dataTags = value;
        }
        private IDataTagCollectionDTO _dataTags;

        /// <summary>
        /// Additional Info
        /// </summary>
        [JsonProperty("AdditionalInfomation")]
        public IAdditionalInformationDTO AdditionalInfomation
        {
            get => _AdditionalInfomation;
            set => _AdditionalInfomation = value;
        }
        private IAdditionalInformationDTO _AdditionalInfomation;

        /// <summary>
        /// Visual Judgement Value
        /// </summary>
        [JsonProperty("VisualJudgement")]
        public IVisualJudgementDTO VisualJudgement
        {
            get => _visualJudgement;
            set => _visualJudgement = value;
        }
        private IVisualJudgementDTO _visualJudgement;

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
        /// 引数なしのシリアライザ用のコンストラクタ
        /// </summary>
        public SampleDTO_V1()
            : this(null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// 基本Ver1.

        /// </summary>
        public SampleDTO_V1(IDataGUIDDTO dataId, ICreatedDateDTO date, string userID, IDataHistoryCollectionDTO history, IMeasuredDataDTO data, IDataNameDTO name, IDataTagCollectionDTO tags, IAdditionalInformationDTO additionalInformation, IVisualJudgementDTO visualJudgement)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            DataID = dataId;
            // Same order and handling as in SampleDTO_V2; only the third argument's type differs,
            // so callers switching between versions must change what they pass for the user.
            CreatedDate = date;
            CreatedUserID = userID;
            History = history;
            Data = data;
            Name = name;
            DataTags = tags;
            AdditionalInfomation = additionalInformation;
            VisualJudgement = visualJudgement;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 1;
        }

        #endregion
    }

}
