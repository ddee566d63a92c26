/*
 * Wraps a list of user-defined illuminant entries for JSON, writing it under the key Records even
 * though the property is named UserIlluminant. The constructor stores the list reference as given
 * and sets Version to 1. Version is excluded from JSON and, unlike the read-only Version of
 * several other DTOs here, has a public setter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザ定義イルミナント管理テーブル情報の管理クラス V1 実装クラスです。
    /// </summary>
    [JsonObject("UserIlluminantCollection")]
    public class UserIlluminantCollectionDTO_V1 : IUserIlluminantCollectionDTO
    {
        private List<IUserIlluminantDocumentDataDTO> _userIlluminant;
        private int _version;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="userIlluminant">ユーザ定義イルミナントリスト</param>
        public UserIlluminantCollectionDTO_V1(List<IUserIlluminantDocumentDataDTO> userIlluminant)
        {
            UserIlluminant = userIlluminant;
            Version = 1;
        }

        /// <summary>
        /// ユーザ定義イルミナントリスト を取得 / 設定します。
        /// </summary>
        [JsonProperty("Records")]
        public List<IUserIlluminantDocumentDataDTO> UserIlluminant
        {
            get { return _userIlluminant; }
            set { _userIlluminant = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
