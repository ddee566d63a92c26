/*
 * Holds one default tolerance collection per GroupTraitType, converting each
 * BankToleranceCollection to its DTO form when built. Json.NET writes the map under
 * "DefaultToleranceSet" and leaves Version, fixed at 1, out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// デフォルト合否判定情報のDTO
    /// </summary>
    [JsonObject("ToleranceSetCollection")]
    public class DefaultToleranceCollectionDTO_V1 : IDefaultToleranceCollectionDTO
    {
        /// <summary>
        /// デフォルトToleranceCollection
        /// </summary>
        private Dictionary<GroupTraitType, IBankToleranceCollectionDTO> _Tolerances;
        /// <summary>
        /// バージョン
        /// </summary>
        private readonly int _MyVersion = 1;
        public DefaultToleranceCollectionDTO_V1(Dictionary<GroupTraitType, BankToleranceCollection> defaultcollection)
        {
            // ToDictionary builds a new dictionary with the same keys and each value's ToDTO()
            // result, so later changes to the input map do not reach this one. For example, an
            // input with two trait keys gives a result with exactly those two keys. Keys cannot
            // repeat because the source is itself a dictionary. A null defaultcollection makes
            // ToDictionary throw ArgumentNullException.
            this.DefalutTolerances = defaultcollection.ToDictionary(item => item.Key, item => item.Value.ToDTO());
            this._MyVersion = 1;
        }

        /// <summary>
        /// デフォルトToleranceCollection
        /// </summary>
        [JsonProperty("DefaultToleranceSet")]
        public Dictionary<GroupTraitType, IBankToleranceCollectionDTO> DefalutTolerances 
        {
            // The setter replaces the whole map without converting or checking it, unlike the
            // constructor.
            get { return this._Tolerances; }
            set { this._Tolerances = value; }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _MyVersion; }
        }

        

    }
}
