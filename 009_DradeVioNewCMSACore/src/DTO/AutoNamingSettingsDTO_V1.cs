/*
 * Groups five auto-naming schemes with the name of the selected one and a free comment; the five
 * are index, date and three user-defined schemes. The selection is kept as a string holding a
 * property name rather than as a reference to a scheme object. Its meaning therefore depends on
 * the property names staying unchanged, and those names are also the JSON keys through nameof.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.NewCMSA.Core.DTO {

    /// <summary>
    /// オートネームの設定情報に対するデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("AutoNamingSettings")]
    public class AutoNamingSettingsDTO_V1 : IAutoNamingSettingsDTO {

        /// <summary>
        /// インデックスの自動インクリメント方式の命名の設定情報
        /// </summary>
        [JsonProperty(nameof(IndexFormat))]
        public IAutoNamingDataDTO IndexFormat { get; set; }

        /// <summary>
        /// 測定日時の自動インクリメント方式の命名の設定情報
        /// </summary>
        [JsonProperty(nameof(DateFormat))]
        public IAutoNamingDataDTO DateFormat { get; set; }

        /// <summary>
        /// ユーザー定義１の自動インクリメント方式の命名の設定情報
        /// </summary>
        [JsonProperty(nameof(UserFormat1))]
        public IAutoNamingDataDTO UserFormat1 { get; set; }

        /// <summary>
        /// ユーザー定義２の自動インクリメント方式の命名の設定情報
        /// </summary>
        [JsonProperty(nameof(UserFormat2))]
        public IAutoNamingDataDTO UserFormat2 { get; set; }

        /// <summary>
        /// ユーザー定義３の自動インクリメント方式の命名の設定情報
        /// </summary>
        [JsonProperty(nameof(UserFormat3))]
        public IAutoNamingDataDTO UserFormat3 { get; set; }

        /// <summary>
        /// 選択された自動インクリメント方式のプロパティ名
        /// </summary>
        [JsonProperty(nameof(SelectedFormatPropertyName))]
        public string SelectedFormatPropertyName { get; set; }

        /// <summary>
        /// 説明書き
        /// </summary>
        [JsonProperty(nameof(Comment))]
        public string Comment { get; set; }

        /// <summary>
        /// There is no JsonIgnore here, so Json.NET writes Version as a key. Without a setter it is
        /// skipped on reading and always reports 1.
        /// </summary>
        public int Version => 1;

        /// <summary>
        /// 初期値のAutoNamingSettingsDTO_V1を作成する
        /// </summary>
        public AutoNamingSettingsDTO_V1()
            : this(null, null, null, null, null, string.Empty, string.Empty) {
        }

        /// <summary>
        /// AutoNamingSettingsDTO_V1を新しく作成する
        /// </summary>
        /// <param name="indexFormat">インデックスの自動インクリメント方式の命名の設定情報</param>
        /// <param name="dateFormat">測定日時の自動インクリメント方式の命名の設定情報</param>
        /// <param name="userFormat1">ユーザー定義１の自動インクリメント方式の命名の設定情報</param>
        /// <param name="userFormat2">ユーザー定義２の自動インクリメント方式の命名の設定情報</param>
        /// <param name="userFormat3">ユーザー定義３の自動インクリメント方式の命名の設定情報</param>
        /// <param name="selectedPropName">選択された自動インクリメント方式のプロパティ名</param>
        /// <param name="comment">説明欄</param>
        public AutoNamingSettingsDTO_V1(IAutoNamingDataDTO indexFormat, IAutoNamingDataDTO dateFormat, IAutoNamingDataDTO userFormat1, IAutoNamingDataDTO userFormat2, IAutoNamingDataDTO userFormat3, string selectedPropName, string comment) {
            // The parameterless constructor passes null for all five schemes, so code reading a
            // default instance must expect null formats until one is assigned.
            IndexFormat = indexFormat;
            DateFormat = dateFormat;
            UserFormat1 = userFormat1;
            UserFormat2 = userFormat2;
            UserFormat3 = userFormat3;
            // Stored as given; nothing here checks that the string names one of the five format
            // properties.
            SelectedFormatPropertyName = selectedPropName;
            // The parameterless constructor sets both the comment and the selected name to empty
            // strings rather than null.
            Comment = comment;
        }
    }
}
