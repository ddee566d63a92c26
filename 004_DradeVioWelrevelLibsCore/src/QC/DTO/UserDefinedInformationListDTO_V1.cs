/*
 * Wraps a list of user-defined information records in one JSON object with a single "Records"
 * property, plus a settable Version that is not serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報Listを表すDTOクラスを表します。
    /// </summary>
    [JsonObject("UserDefinedInformationList")]
    public class UserDefinedInformationListDTO_V1 : IUserDefinedInformationListDTO
    {
        private List<IUserDefinedInformationRecordDTO> _Records;
        private int _version;

        /// <summary>
        /// 各プロパティを指定の値で初期化し、新しいインスタンスを生成します。
        /// </summary>
        public UserDefinedInformationListDTO_V1(List<IUserDefinedInformationRecordDTO> records)
        {
            // The list is kept by reference and may be null; nothing is copied or checked.
            this.Records = records;
            // Version has a public setter and JsonIgnore, so its value comes from this constructor
            // or from later assignments in code, never from JSON.
            this.Version = 1;
        }

        #region IUserDefinedInformationListDTO プロパティ実装部 
        /// <summary>
        /// レコードリストを取得または設定します。
        /// </summary>
        [JsonProperty("Records")]
        public List<IUserDefinedInformationRecordDTO> Records
        {
            get { return this._Records; }
            set { this._Records = value; }
        }
        #endregion IUserDefinedInformationListDTO プロパティ実装部

        #region それ以外のプロパティ実装部

        /// <summary>
        /// クラスのバージョンを取得します。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        #endregion それ以外のプロパティ実装部

    }
}
