/*
 * Carries a list of data tags for JSON, written under "DataTags", with a version of 1 that is kept
 * out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DataTagのDTO
    /// </summary>
    [JsonObject("DataTagCollection")]
    public class DataTagCollectionDTO_V1 : IDataTagCollectionDTO
    {
        private List<IDataTagDTO> _DataTags;
        /// <summary>
        /// It has no initializer, so it stays 0 until the constructor sets it to 1.
        /// </summary>
        private int _MyVersion;

        /// <summary>
        /// DataTagReceiveIDとDataTagDTOのコンバート用
        /// </summary>
        /// <param name="dataTagDTOs"></param>
        public DataTagCollectionDTO_V1(List<IDataTagDTO> dataTagDTOs)
        {
            // Both setters are private, so only this constructor can set the list reference and
            // the version. The list's contents can still be changed through the getter.
            this.DataTags = dataTagDTOs;
            this.Version = 1;
        }

        [JsonProperty("DataTags")]
        public List<IDataTagDTO> DataTags
        {
            get
            {
                return this._DataTags;
            }
            private set
            {
                this._DataTags = value;
            }
        }

        [JsonIgnore]
        public int Version
        {
            get
            {
                return this._MyVersion;
            }
            private set
            {
                this._MyVersion = value;
            }
        }

    }
}
