/*
 * Wraps a list of user equations for JSON under the key UserEquationList, with a read-only Version
 * that is not written. The list is stored by reference as given, so later changes the caller makes
 * to it show through UserEquationList, and a null list stays null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザ定義数式リスト情報管理クラス V1 の実装クラスです。
    /// </summary>
    [JsonObject("UserEquationCollection")]
    public class UserEquationCollectionDTO_V1 : IUserEquationCollectionDTO
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, so Version cannot change after
        /// construction.
        /// </summary>
        private readonly int _version;
        private List<IUserEquationDTO> _equationList;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="equationList">ユーザ別 数式一覧</param>
        public UserEquationCollectionDTO_V1(List<IUserEquationDTO> equationList)
        {
            UserEquationList = equationList;
            _version = 1; // この実装クラスはV1
        }

        /// <summary>
        /// ユーザ定義数式リスト を取得 / 設定します。
        /// </summary>
        [JsonProperty("UserEquationList")]
        public List<IUserEquationDTO> UserEquationList
        {
            get { return _equationList; }
            set { _equationList = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
