/*
 * Carries a list of physical property measurements as one JSON object under the key "Items", plus
 * a Version that the constructor sets to 1 and that is never serialized.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("PhysicalPropertiesCollection")]
    public class PhysicalPropertiesCollectionDTO_V1 : IPhysicalPropertiesCollectionDTO
    {
        #region Ver. 1
        [JsonProperty("Items")]
        public List<IPhysicalPropertyMeasurementDTO> Items
        {
            get => _items;
            set => _items = value;
        }
        private List<IPhysicalPropertyMeasurementDTO> _items;

        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Json.NET can call this constructor when reading, because the parameter name items
        /// matches the Items key ignoring case; the list is stored as given, null included, with no
        /// copy or check.
        /// </summary>
        public PhysicalPropertiesCollectionDTO_V1(List<IPhysicalPropertyMeasurementDTO> items)
        {
            // プロパティ格納
            Items = items;
            // デフォルトのバージョンを設定
            _version = 1;
        }
        #endregion

    }
}
