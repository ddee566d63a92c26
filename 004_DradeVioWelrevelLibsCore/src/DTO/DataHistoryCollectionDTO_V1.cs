/*
 * Wraps a list of history entries typed as IDataHistoryDTO, so any implementation of that
 * interface can share one list in insertion order. Only the list is written to JSON, under
 * "History". Version is fixed at 1 and ignored by the serializer.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DataGUIDの履歴を格納するクラスのDTO<br></br>
    /// DataGUIDまたはデータ紐付け関係情報のいずれかを継承したクラスを保持できる
    /// </summary>
    [JsonObject("DataHistoryCollection")]
    public class DataHistoryCollectionDTO_V1 : IDataHistoryCollectionDTO
    {
        /// <summary>
        /// 履歴
        /// </summary>
        private List<IDataHistoryDTO> _History;
        private readonly int _MyVersion = 1;
        /// <summary>
        /// The list is kept by reference with no null check, so later edits through the caller's
        /// list show up here.
        /// </summary>
        public DataHistoryCollectionDTO_V1(List<IDataHistoryDTO> history)
        {
            this.History = history;
            this._MyVersion = 1;
        }

        /// <summary>
        /// 履歴
        /// </summary>
        [JsonProperty("History")]
        public List<IDataHistoryDTO> History
        {
            get
            {
                return this._History;
            }
            set
            {
                this._History = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return _MyVersion;
            }
        }
    }
}
