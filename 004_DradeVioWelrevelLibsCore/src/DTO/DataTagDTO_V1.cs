/*
 * Holds a single tag name and a version of 1, and only the name is serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// DataTag情報のDTO
    /// </summary>
    [JsonObject("DataTag")]
    public class DataTagDTO_V1 : IDataTagDTO
    {
        /// <summary>
        /// タグ名
        /// </summary>
        private string _Name;
        /// <summary>
        /// バージョン
        /// </summary>
        private int _MyVersion;

        /// <summary>
        /// The name is stored with no null or empty check. Version is written straight to the field
        /// rather than through its setter.
        /// </summary>
        public DataTagDTO_V1(string name)
        {
            this._MyVersion = 1;
            this.Name = name;
        }

        /// <summary>
        /// Chains to the main constructor with null, so the result has a null Name and Version 1.
        /// </summary>
        public DataTagDTO_V1() : this(null) { }

        /// <summary>
        /// タグ名
        /// </summary>
        [JsonProperty("Name")]
        public string Name { 
            // Because the setter is private, outside code can read Name but cannot replace it
            // after construction.
            get
            {
                return this._Name;
            } 
            private set
            {
                this._Name = value;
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
            private set
            {
                this._MyVersion = value;
            }
        }
    }
}
