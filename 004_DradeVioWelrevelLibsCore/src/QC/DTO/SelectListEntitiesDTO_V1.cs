using Newtonsoft.Json;
using System.Collections.Generic;


namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// 選択リスト値 DTO V1 の実装クラスです。
    /// </summary>
    [JsonObject("SelectListEntities")]
    public class SelectListEntitiesDTO_V1 : ISelectListEntitiesDTO
    {
        /// <summary>
        /// The list reference is kept as passed, so later changes made through the caller's list
        /// show up here.
        /// </summary>
        private List<ISelectListEntityDTO> _selectList;
        private int _version;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="selectList"> 名称値ペアのリスト </param>
        public SelectListEntitiesDTO_V1(List<ISelectListEntityDTO> selectList)
        {
            // A null or empty list is accepted and stored as is.
            SelectList = selectList;
            // Unlike the sibling DTOs, Version has no JsonIgnore here, so Newtonsoft writes it out
            // as "Version".
            Version = 1;
        }

        /// <summary>
        /// 名称値ペアのリスト を取得 / 設定します。
        /// </summary>
        [JsonProperty("SelectList")]
        public List<ISelectListEntityDTO> SelectList
        {
            get { return _selectList; }
            set { _selectList = value; }
        }
        /// <summary>
        /// バージョン情報。V1実装クラスでは1。
        /// </summary>
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
