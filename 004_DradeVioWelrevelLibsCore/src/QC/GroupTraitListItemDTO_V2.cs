/*
 * Represents the group-trait entry of a list as a Json.NET-serializable DTO with an id, a scope, a
 * judgeable flag and three display strings. Only the parameterless constructor is public, and it
 * fills every value with a fixed default through the private constructor. Code therefore creates
 * the item with no arguments and changes values afterwards through the setters.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("GroupTraitListItem")]
    public class GroupTraitListItemDTO_V2 : IGroupTraitListItemDTO, IWelrevelSerializable, IListItemDTO
    {
        private int internalId;
        private ListItemScope internalScope;
        private bool internalIsJudgeable;
        private string internalDispstr;
        private string internalDispstrSelected;
        private string internalDispstrSerialPrint;
        /// <summary>
        /// Readonly and set only in the private constructor, which every instance passes through,
        /// so Version is always 2.
        /// </summary>
        private readonly int internalVersion;

        [JsonProperty("Id")]
        public int Id
        {
            get => internalId;
            set => internalId = value;
        }

        /// <summary>
        /// Json.NET builds StringEnumConverterWithDefault with ListItemScope.EachBank for this
        /// property, the same setup the color list DTOs use.
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope
        {
            get => internalScope;
            set => internalScope = value;
        }

        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable
        {
            get => internalIsJudgeable;
            set => internalIsJudgeable = value;
        }

        [JsonProperty("Dispstr")]
        public string Dispstr
        {
            get => internalDispstr;
            set => internalDispstr = value;
        }

        [JsonProperty("DispstrSelected")]
        public string DispstrSelected
        {
            get => internalDispstrSelected;
            set => internalDispstrSelected = value;
        }

        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint
        {
            get => internalDispstrSerialPrint;
            set => internalDispstrSerialPrint = value;
        }

        #region Constructor
        /// <summary>
        /// The group-trait item's DTO with its fixed values (the item itself is a constant).
        /// </summary>
        public GroupTraitListItemDTO_V2() : this((int)ListItemCode.GroupTraits, ListItemScope.EachBank, false, "", "", "Group")
        {
        }


        /// <summary>
        /// 引数付コンストラクタ
        /// </summary>
        /// <param name="id">リストID</param>
        /// <param name="scope">リストアイテムスコープ</param>
        /// <param name="isJudgeable">判定可能フラグ</param>
        /// <param name="dispstr">表示名</param>
        /// <param name="dispstrSelected">表示名 選択時</param>
        /// <param name="dispstrSerialPrint">表示名 連続印刷</param>
        private GroupTraitListItemDTO_V2(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected, string dispstrSerialPrint)
        {
            // Values go through the setters. With the public constructor's defaults, Id comes from
            // ListItemCode.GroupTraits, the scope is EachBank, the item is not judgeable, Dispstr
            // and DispstrSelected are empty strings and DispstrSerialPrint is Group.
            Id = id;
            Scope = scope;
            IsJudgeable = isJudgeable;
            Dispstr = dispstr;
            DispstrSelected = dispstrSelected;
            DispstrSerialPrint = dispstrSerialPrint;
            internalVersion = 2;
        }
        #endregion

        /// <summary>
        /// Not serialized. Json.NET can call the public parameterless constructor and then
        /// overwrite the defaults from JSON, while Version stays 2.
        /// </summary>
        [JsonIgnore]
        public int Version => internalVersion;
    }
}
