/*
 * Version 2 of the search range item, adding a data GUID to the area value and display text and
 * sharing the JsonObject id SearchRangeItem with version 1.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using System;

    [JsonObject("SearchRangeItem")]
    public class SearchRangeItemDTO_V2 : ISearchRangeItemDTO
    {
        /// <summary>
        /// Parameter order differs from version 1, which takes the display string first.
        /// </summary>
        public SearchRangeItemDTO_V2(IDataGUIDDTO guid, SearchRangeAreaEnum area, string disp)
        {
            this.Guid = guid;
            this.ItemValue = area;
            this.DispString = disp;
        }

        [JsonProperty("Guid")]
        public IDataGUIDDTO Guid { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), SearchRangeAreaEnum.AllData)]
        [JsonProperty("ItemValue")]
        public SearchRangeAreaEnum ItemValue { get; set; }
        
        [JsonProperty("DispString")]
        public string DispString { get; set; }

        [JsonIgnore]
        public int Version
        {
            get
            {
                return serialization_version;
            }
        }

        /// <summary>
        /// This 2 is the only value Version reports.
        /// </summary>
        private readonly int serialization_version = 2;
    }
}
