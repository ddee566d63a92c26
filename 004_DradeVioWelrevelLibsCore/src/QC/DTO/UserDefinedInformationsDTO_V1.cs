/*
 * Holds a list of user-defined information items as one JSON object whose only serialized property
 * is Values, with Version fixed at 1 by the constructor and left out of the JSON.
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
    [JsonObject("UserDefinedInfomations")]
    public class UserDefinedInformationsDTO_V1 : IUserDefinedInformationsDTO
    {
        private List<IUserDefinedInfomationDTO> _Values;

        /// <summary>
        /// 各プロパティを指定の値で初期化し、新しいインスタンスを生成します。
        /// </summary>
        public UserDefinedInformationsDTO_V1(List<IUserDefinedInfomationDTO> values)
        {
            // The list reference is stored as given, null included, without copying.
            this.Values = values;
            // Version is a get-only auto-property, so only the constructor can set it.
            this.Version = 1;
        }

        #region IUserDefinedInformationsDTO プロパティ実装部 
        /// <summary>
        /// アイテムリストを取得または設定します。
        /// </summary>
        [JsonProperty]
        public List<IUserDefinedInfomationDTO> Values
        {
            // JsonProperty without a name makes the JSON key the property name, Values.
            get { return this._Values; }
            set { this._Values = value; }
        }
        #endregion IUserDefinedInformationsDTO プロパティ実装部

        #region それ以外のプロパティ実装部

        /// <summary>
        /// クラスのバージョンを取得します。
        /// </summary>
        [JsonIgnore]
        public int Version { get; }

        #endregion それ以外のプロパティ実装部

    }
}
